/*
 * Spins its object about the local Z axis at 60 degrees per second, in a direction picked evenly
 * at random on Awake.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour
{
    private Transform particleTransform;
    private int rotationFactor;

    private void Awake ()
    {
        particleTransform = transform;

        if (Random.Range (0, 2) == 0)
            rotationFactor = 60;
        else
            rotationFactor = -60;
    }

    private void Update ()
    {
        particleTransform.Rotate (0f, 0f, rotationFactor * Time.deltaTime);
    }
}
