/*
 * Drives a car along a route of waypoints and throws it upward when a player hits it. Awake
 * gathers PointsParent's children as the route and aims at the one at index, and Update slides
 * toward that target until StopCar is set. Each Waypoint trigger advances the target, and StopCar
 * becomes true after the last point. WheelRotate reads StopCar to stop the wheels.
 */
using UnityEngine;

public class CarMove : MonoBehaviour
{
    GameObject[] Points;
    public GameObject PointsParent;
    Vector3 TargetPosition;
    [HideInInspector]
    public bool StopCar = false;

    GameObject playerObject;
    Transform playerTransform;
    GameObject carObject;
    GameObject carEffect;
    Transform carTransform;
    public int index = 0;
    GameObject carEffectObject;

    void Awake()
    {
        GetPoints();
        // The target keeps the car's own height, so the car only moves horizontally. Because index
        // is public, the Inspector can start the car partway along the route.
        TargetPosition = new Vector3(Points[index].transform.position.x, transform.position.y, Points[index].transform.position.z);
    }


    void GetPoints()
    {
        // Route order follows the children's order in the hierarchy.
        Points = new GameObject[PointsParent.transform.childCount];

        for(int i = 0; i<PointsParent.transform.childCount;i++)
        {
            Points[i] = PointsParent.transform.GetChild(i).gameObject;
        }
    }

    void Start()
    {

        carEffect = (GameObject)Resources.Load("Effects/Fire2");
    }

    void Update()
    {
        if(StopCar == false)
            transform.position = Vector3.MoveTowards(transform.position, TargetPosition, Time.deltaTime * 10);
    }

    private void AssignTarget()
    {
        index++;
        // StopCar is set once index passes the last point, and the target is then left as it was.
        if (index >= Points.Length)
        {
            StopCar = true;
        }
        if (index < Points.Length)
        {
            TargetPosition = new Vector3(Points[index].transform.position.x, transform.position.y, Points[index].transform.position.z);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag("Waypoint"))
        {
           
            AssignTarget();
        }

    }


    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Player"))
        {
            carObject = this.gameObject;
            carTransform = carObject.transform;
            playerObject = collide.gameObject;
            playerTransform = playerObject.transform;
            carEffectObject = Instantiate(carEffect);
            carEffectObject.transform.position = carObject.transform.position;
            carEffectObject.transform.parent = carObject.transform;

            // The push is 180 upward plus 120 along the direction the player faces.
            carObject.GetComponent<Rigidbody>().AddForce(carTransform.up*180 + playerTransform.forward*120);
           

        }

    }

}
