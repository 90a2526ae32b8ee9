/*
 * Casts a ray straight down from this object each frame and sets endPosition on the
 * SceneOneHoodShript found in Start whenever the hit collider is tagged ParkingFinal.
 */
using UnityEngine;

public class SceneFourRayCastController : MonoBehaviour
{
    SceneOneHoodShript hoodObj;
	// Use this for initialization
	void Start () {
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
	}
	
	// Update is called once per frame
	void Update () {

        RaycastHit hit;
		if(Physics.Raycast(transform.position,-Vector3.up,out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "ParkingFinal")
            {
                hoodObj.endPosition = true;
            }
        }

	}
}
