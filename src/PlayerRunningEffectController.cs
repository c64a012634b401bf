/*
 * Offers run and skid effect methods; every body is empty, so calls have no effect.
 */
using UnityEngine;

public class PlayerRunningEffectController : MonoBehaviour {

	public PlayerRunningEffectController(){

	}

	public void playRunEffect(){
	}

	public void stopRunEffect(){
	
	}

	public void playSkidEffect(){
	}

	public void stopSkidEffect(){
	}
}
