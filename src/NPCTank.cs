/*
 * Controls a tank enemy. When the player is within movementEyeRange, the NavMesh agent heads for
 * the target while the wheels spin. Closer than firingEyeRange, and only in the GAMEPLAY state, it
 * fires from every firing point every 3 seconds and eases the turret toward the player. Collisions
 * with tagged props knock them over, adding a Rigidbody where needed and spawning effects. Each
 * prop is then untagged so it reacts only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCTank : MonoBehaviour {
    

  public GameObject bulletEffect;
  public Transform tankTurret;
  public Transform[] firingTransform;
  public Transform[] wheels;
  public float wheelsRotationSpeed = 10.0f;
  public float tankTurretRotationSpeed = 7.0f;
  public float movementEyeRange = 20.0f;
  public float firingEyeRange = 15.0f;
  NavMeshAgent navmeshAgent;
  
  Rigidbody rigidbody;
  
  Transform player;
  [HideInInspector]public Transform target;
  /*Required object for Firing eye*/
  Vector3 difference;
  Quaternion lookAt;
  float firingTime = 0.0f;

 
  static Dictionary<string,int> hc;

  
  void Start () {
    navmeshAgent = GetComponent<NavMeshAgent>();
	player = GameObject.FindWithTag ("Player").transform;
  }
  void Update () {
    MovingEye();
  }
  
  void MovingEye() {
    // FiringEye is reached only from inside this check, so firing also needs the player within
    // movementEyeRange. With the defaults of 20 and 15, the tank keeps driving while it fires.
    if(Vector3.Distance(transform.position,player.position) < movementEyeRange){
      if (target == null)
        target = player;
      Movement();
      FiringEye();
      

    }
  }
  
  
  
  void Movement() {
    // DestinationReached compares against the destination set on an earlier frame, because
    // SetDestination runs after it.
    if (!DestinationReached())
      WheelsRotation();
    navmeshAgent.SetDestination(target.position);
  }
  
  
  bool DestinationReached() {
    if (Vector3.Distance(navmeshAgent.destination, transform.position) < 1)
    {
      return true;
    }
    return false;
  }
  
  void WheelsRotation() {
    if (wheels.Length < 1)
      return;
    for (int i = 0; i < wheels.Length; i++) {
      // Rotates about local X by wheelsRotationSpeed degrees per frame with no deltaTime, so 10 at
      // 60 fps is 600 degrees per second.
      wheels[i].Rotate(wheelsRotationSpeed, 0, 0);
    }
  }
  
  void FiringEye()
  {        
    if(Vector3.Distance(transform.position,player.position) < firingEyeRange)
	{
		/*Fire only on gameplay state*/
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
		{
			Fire();
			// The turret only turns while firing is allowed, so outside GAMEPLAY it keeps its last
			// heading.
			TurretRotation();
		}
		else
		{
			Debug.Log("Tanks stopped firing");
		}
      
    }
  }
  
  void TurretRotation() {
    // Each frame Slerp covers deltaTime times tankTurretRotationSpeed of the remaining angle. At
    // 60 fps with 7, that is about 0.117 of the gap, so the turn eases in.
    difference = player.position - tankTurret.position;
    lookAt = Quaternion.LookRotation(difference);
    lookAt.x = lookAt.z = 0;
    //Change Rotation only on y axis
    tankTurret.rotation = Quaternion.Slerp(tankTurret.rotation, lookAt, Time.deltaTime * tankTurretRotationSpeed);
  }
  
  void Fire() {
    // firingTime starts at 0, so the first volley is immediate. The timer only counts down while
    // Fire is called, pausing out of range or outside GAMEPLAY.
    firingTime -= Time.deltaTime;
    if (firingTime < 0)
    {
      firingTime = 3.0f;
      for (int i = 0; i < firingTransform.Length; i++) {
        // One bullet is spawned per firing transform, matching each point's position and rotation.
        Instantiate(bulletEffect, firingTransform[i].position, firingTransform[i].rotation);
      }
    }
  }
  
  
  void OnCollisionEnter(Collision collide) {
    // Props are matched by tag. Setting the tag to "Untagged" afterwards sends later hits to
    // default, so each effect happens once per prop.
    switch (collide.gameObject.tag)
	{
      case "Bench":
        AttachRigidbody(collide);
        // AttachRigidbody guarantees a Rigidbody exists, so this lookup finds one. The impulse of
        // 10 pushes along the tank's forward direction.
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10.0f, ForceMode.Impulse);
        collide.gameObject.tag = "Untagged";
        break;
      case "Fences":
        AttachRigidbody(collide);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10.0f, ForceMode.Impulse);
        collide.gameObject.tag = "Untagged";
        break;
      case "Lights":
        // The Sparks prefab is loaded from Resources and placed at the tank's position, then
        // destroyed after 2 seconds.
        Destroy(Instantiate(Resources.Load("Effects/Sparks"),transform.position,Quaternion.identity),2.0f);
        AttachRigidbody(collide,0.5f);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10.0f, ForceMode.Impulse);
        collide.gameObject.tag = "Untagged";
        break;
      case "TrashCans":
        // No Rigidbody is added here, so trash cans must already have one for this impulse.
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 4.0f, ForceMode.Impulse);
        collide.gameObject.tag = "Untagged";
        break;
      case "MailBox":
        // The mailbox gets a Rigidbody but no push, so only physics moves it from here.
        AttachRigidbody(collide);
        collide.gameObject.tag = "Untagged";
        break;
      case "PhoneBooth":
        collide.gameObject.tag = "Untagged";
        break;
      case "Hydrant":
        // The water effect spawns at the tank's position and is removed after 10 seconds.
        Destroy(Instantiate(Resources.Load("Effects/HydrantWaterEffect"),transform.position,Quaternion.identity),10.0f);
        collide.gameObject.tag = "Untagged";
        break;
      case "Tree":
        AttachRigidbody(collide,0.5f);
        collide.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 8.0f, ForceMode.Impulse);
        collide.gameObject.tag = "Untagged";
        break;
      default: break;
    }
  }
  
  void AttachRigidbody(Collision collide) {
    if (!collide.gameObject.GetComponent<Rigidbody>())
    {
      collide.gameObject.AddComponent<Rigidbody>();
    }
  }
  
  /// <summary>
  /// The mass is set only when the Rigidbody is newly added, so an existing body keeps its own
  /// mass.
  /// </summary>
  void AttachRigidbody(Collision collide,float mass) {
    if (!collide.gameObject.GetComponent<Rigidbody>())
    {
      collide.gameObject.AddComponent<Rigidbody>();
      Rigidbody rb = collide.gameObject.GetComponent<Rigidbody>();
      rb.mass = mass;
    }
  }
  
  void AttachRigidbody(Collision collide,float mass,float drag) {
    if (!collide.gameObject.GetComponent<Rigidbody>())
    {
      collide.gameObject.AddComponent<Rigidbody>();
      Rigidbody rb = collide.gameObject.GetComponent<Rigidbody>();
      rb.mass = mass;
      rb.drag = drag;
    }
  }
}
