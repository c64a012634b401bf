using UnityEngine;

/// <summary>
/// Spawns Resources/Sparks at this hurdle whenever the player touches it.
/// </summary>
public class HurdleEffectController : MonoBehaviour
{
    //Check Object with which is collide
    void OnCollisionEnter(Collision collision)
    {
        //Activate Effect Upon Collision
        if (collision.gameObject.CompareTag("Player"))
            Instantiate(Resources.Load("Sparks"), transform.position, Quaternion.identity);
    }


}
