/*
 * Drives the main-menu character. Each frame it moves while MainMenuSeqeunce.move is set, and its
 * Animator runs only in the MAINMENU or PLAYERSELECTIONMENU states. Entering a
 * MainMenuPlayerTrigger stops the movement and sets the attack parameters on the Animator. The
 * public attack methods play sounds and spawn effects, then call OverlapSphere, which pushes
 * nearby lights and cars by tag or name and starts delayed car explosions.
 */
using UnityEngine;
using System.Collections;

public class MainMenuPlayer : MonoBehaviour {
	
	private Animator anim;
	
	private MainMenuSeqeunce sequence;
	
	/// <summary>
	/// Translate uses local space by default, so this is a per-second velocity along the
	/// character's own axes.
	/// </summary>
	public Vector3 speed;
	
	public GameObject Lightning;
	
	public ObjectShake camera;
	
	public Transform carHitPosition;

	/// <summary>
	/// Each OverlapSphere call overwrites this with a new result array.
	/// </summary>
	private Collider[] all_colliders;

	// Use this for initialization
	void Start () {

		// Both components are read from this GameObject, so an Animator and a MainMenuSeqeunce
		// must be attached here.
		anim = GetComponent<Animator>();
		sequence = GetComponent<MainMenuSeqeunce> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (sequence.move){
			
			// Scaling by deltaTime makes the speed per second: with speed (0,0,5), the character
			// moves 5 units each second along its local z axis.
			transform.Translate(speed*Time.deltaTime);
		}
		
	}
	
	void LateUpdate(){

		// The state is checked on every LateUpdate, so the animation freezes in other states and
		// resumes on return.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.MAINMENU) || 
		    SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.PLAYERSELECTIONMENU)) {
						anim.enabled = true;

				} else {
						anim.enabled = false;
				}
	}
	
	void OnTriggerEnter( Collider collide)
	{
		
		
		
		if (collide.CompareTag ("MainMenuPlayerTrigger")) {
			
			FindObjectOfType<MainMenuSeqeunce> ().move = false;
			
			FindObjectOfType<MainMenuSeqeunce> ().isAttacked = true;
			
			
			// These parameter names must match the Animator controller exactly.
			anim.SetFloat ("AttackFactor", 1f);
			anim.SetBool ("isAttack", true);

		}
	}
	
	public void  LightningEffect(){
		
		// The bolt spawns above the player's x and z at a fixed height of 21.54 and keeps the
		// prefab's rotation.
		Instantiate (Lightning,new Vector3(this.transform.position.x,21.54f,this.transform.position.z),Lightning.transform.rotation);
		
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERSOUND);
	}

	public void  AdvancedStomp(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);

		GameObject bigimpact = null;

		// LightningEffect also plays the thunder sound, so a stomp plays both the punch and
		// thunder sounds.
		LightningEffect ();
		
		bigimpact= (GameObject)Instantiate(Resources.Load("Effects/Electric-Crack"), this.transform.position, Quaternion.identity);
		
		Destroy(bigimpact, 10f);
		
		
		// A radius of 20 makes the stomp reach much farther than the car hits, which use 1.1 and
		// 1.2.
		OverlapSphere(
			this.transform.position, 20f
			);
		
		
	}
	
	
	
	
	
	public void CameraShakeOnStompAttack(){
		
		// Disabling and re-enabling fires the component's OnDisable and OnEnable callbacks, if it
		// defines any, before the 0.7-second duration is set.
		camera.enabled = false;
		camera.enabled = true;
		
		camera.shakeDuration = 0.7f;
		
	}
	
	
	
	public void  hitRightCar(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);

		OverlapSphere(
			carHitPosition.position 
			, 1.1f
			);
		
	}
	
	public void  hitLeftCar(){
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);

		OverlapSphere(
			carHitPosition.position           
			,1.2f
			);
		
	}
	
	void playLaughSound(){
		
		SingeltonBase<SoundManager>.Instance.playOtherSound(13);
	}
	
	void OverlapSphere(Vector3 spherePosition, float radius){
		
		all_colliders = Physics.OverlapSphere(spherePosition, radius);
		
		
		// The four checks are independent ifs, so a collider that matches both a tag and a name
		// gets both sets of impulses. Each matched collider needs a Rigidbody on the same object,
		// or GetComponent returns null and AddForce throws.
		foreach(Collider collivar in all_colliders){
			
			if (collivar.CompareTag("Lights")){
				
				// The sparks spawn at the player's position, not at the light, and are destroyed
				// after 2 seconds.
				Destroy(Instantiate (Resources.Load("Effects/Sparks"), this.transform.position,Quaternion.identity),2);
				
				SingeltonBase<SoundManager>.Instance.playOtherSound(9);
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.forward * 2,ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddTorque(collivar.transform.right*10, ForceMode.Impulse);  
				
			}
			
			if (collivar.CompareTag("TrafficCar")){

				// One coroutine runs per matched car, so several cars explode at different random
				// times.
				StartCoroutine(ExplodeCar(collivar));
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.forward * 2, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.up * 4, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddTorque(collivar.transform.right*10, ForceMode.Impulse);  
				
				
				
			}
			
			if (collivar.name.Equals("RightCar")){
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.right * 2, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.up * 6, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddTorque(collivar.transform.right*10, ForceMode.Impulse);  
				
				
				
			}
			
			if (collivar.name.Equals("LeftCar")){
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.forward * 2, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddForce(collivar.transform.up * 6, ForceMode.Impulse);
				
				collivar.GetComponent<Rigidbody>().AddTorque(collivar.transform.right*10, ForceMode.Impulse);  
				
				
				
			}
			
			
			
		}
		
	}
	
	void Still(){
		
		// Invoke counts in scaled time, so at a timeScale of 0.2 the one-second delay before Move
		// lasts about 5 real seconds.
		Time.timeScale = 0.2f;
		Invoke ("Move", 1);
	}
	
	void Move(){
		
		Time.timeScale = 1f;
		
	}
	
	IEnumerator ExplodeCar(Collider col){
		
		// The float overload of Random.Range gives a wait between 1 and 5 seconds, which also
		// counts in scaled time.
		yield return new WaitForSeconds(Random.Range(1f,5f));
		
		Instantiate(Resources.Load("Effects/Explosion"), col.transform.position, Quaternion.identity);
		
		// Only direct children are processed. Each one missing a Rigidbody or a BoxCollider gets
		// it added, so physics then moves the parts separately.
		for (int i=0;i< col.gameObject.transform.childCount;i++ ){
			
			if (!col.transform.GetChild(i).gameObject.GetComponent<Rigidbody>()){
				
				col.transform.GetChild(i).gameObject.AddComponent<Rigidbody>();
			}
			
			if (!col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>()){
				
				col.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
				
			}
			
		}
		
	}
	
	
	public void KillEnemy(){

	}

	public void RoarSound(){

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERMAN_COMPLETION_SOUND);

	}

	
	public void LeaveRightFootPrint(){
		
	
	}
	
	
	

	
	public void LeaveLeftFootPrint(){
		
	}

	
}
