/*
 * Two seconds after start, instantiates each prefab in ObjectToLoad at the origin, in array order
 * and half a second apart.
 */
using UnityEngine;
using System.Collections;

public class LoadingObjects : MonoBehaviour {

   
    public GameObject[] ObjectToLoad;
	// Use this for initialization
	void Start () {
        StartCoroutine(loadObjects());
	}

    IEnumerator loadObjects()
    {
        yield return new WaitForSeconds(2);

        foreach (GameObject g in ObjectToLoad)
        {
            Instantiate(g, Vector3.zero, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
