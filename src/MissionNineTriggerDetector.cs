/*
 * Counts Stone-tagged colliders reaching a floor by trigger or by collision, in a static counter
 * shared by all floors, and from the fourth one sets gameOver on the scene's SceneOneHoodShript.
 * Counting stops once isDetect is true, which RayCastControllerM8 sets on reaching parking; each
 * floor's Start resets the shared state.
 */
using UnityEngine;

public class MissionNineTriggerDetector : MonoBehaviour {

    public static int counter;
    public static MissionNineTriggerDetector instance;
    public static bool isDetect;
	void Start () {
        instance = this;
        counter = 0;
        isDetect = false;
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "Stone" && !isDetect)
        {
            counter++;
            if(counter > 3)
            {
                FindObjectOfType<SceneOneHoodShript>().gameOver = true;
            }
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Stone" && !isDetect)
        {
            counter++;
            if (counter > 3)
            {
                FindObjectOfType<SceneOneHoodShript>().gameOver = true;
            }
        }
    }
}
