/*
 * Counts colliders tagged Stone entering its trigger in a static counter that Start resets; from
 * the fifth stone on, it sets endPosition on the scene's SceneOneHoodShript.
 */
using UnityEngine;

public class MissionNineStoneDetector : MonoBehaviour {

    public static int counter;
	// Use this for initialization
	void Start () {
        counter = 0;
	}
	
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "Stone")
        {
            counter++;
            if(counter > 4)
            {
                FindObjectOfType<SceneOneHoodShript>().endPosition = true;
            }
        }
    }

}
