/*
 * Picks this object's MeshRenderer material from the player's currShoes value. -1 maps to
 * material1, and 0 through 3 map to material2 through material5. Any other value leaves the
 * current material unchanged.
 */
using UnityEngine;

public class HairTextureHandler : MonoBehaviour {

	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;
	
	public void setHairTexture(int indexOfPlayer){
		
		MeshRenderer mesh = GetComponent<MeshRenderer>();
		if(UserPrefs.catData[indexOfPlayer].currShoes == -1)
		{
			mesh.material = material1;
		}
		else if(UserPrefs.catData[indexOfPlayer].currShoes == 0){
			mesh.material = material2;
		}
		else if(UserPrefs.catData[indexOfPlayer].currShoes == 1){
			mesh.material = material3;
		}
		else if(UserPrefs.catData[indexOfPlayer].currShoes == 2){
			mesh.material = material4;
		}else if(UserPrefs.catData[indexOfPlayer].currShoes == 3){
			mesh.material = material5;
		}
	}
}
