/*
 * Handles a Rod-tagged collider reaching a parking spot: it raises a count shared by all spots,
 * slides the good-job image in and back out, and disables that collider so it cannot trigger
 * again. The third hit sets endPosition; earlier hits advance TargetFollow to the next target,
 * hide the arrow and destroy the spot popped from MissionFiveManager's stack.
 */
using UnityEngine;

public class ParkingsTriggerDetector : MonoBehaviour {

    public static int number = 0;
    SceneOneHoodShript hoodObj;
    MissionFiveManager fifthSceneManagerObj;
	
	void Start () {
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
        fifthSceneManagerObj = FindObjectOfType<MissionFiveManager>();
	}
	
    void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "Rod")
        {
            number++;
            iTween.MoveTo(fifthSceneManagerObj.goodJobImage, iTween.Hash("x", 0.0f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.none, "islocal", true));
            iTween.MoveTo(fifthSceneManagerObj.goodJobImage, iTween.Hash("x", -1000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true, "delay", 2.0f));
            other.GetComponent<Collider>().enabled = false;
            if (number == 3)
            {
                hoodObj.endPosition = true;
                fifthSceneManagerObj.goodJobImage.SetActive(false);
            }
            else
            {
                TargetFollow.targetNum++;
                MissionFiveManager.instance.arrow.SetActive(false);
                Destroy(fifthSceneManagerObj.parkings.Pop());
            }
        }
    }

   
}
