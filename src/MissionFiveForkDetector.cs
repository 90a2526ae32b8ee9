/*
 * When a collider tagged Fork enters its trigger, asks the MissionFiveManager found in Start to
 * reveal the arrow and the next parking spot.
 */
using UnityEngine;

public class MissionFiveForkDetector : MonoBehaviour {

    MissionFiveManager fiveSceneManagerObj;
	
	void Start () {
        fiveSceneManagerObj = FindObjectOfType<MissionFiveManager>();
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "Fork")
        {
            fiveSceneManagerObj.ShowNextParking();
        }
    }


}
