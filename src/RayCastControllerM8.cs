/*
 * Casts a ray straight down each frame. On a Parking-tagged hit, it stops the floors' stone
 * counting, tilts the parent's second child, tweens that child's first child to -60° on local x,
 * shows missionComplete, freezes the parent's rigidbody, and five seconds later sets endPosition
 * on SceneOneHoodShript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RayCastControllerM8 : MonoBehaviour {

    public GameObject  missionComplete;
    
    public float speed;
    
	
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;
		if(Physics.Raycast(transform.position,-Vector3.up,out hit))
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);
           
            if(hit.collider.tag == "Parking")
            {
                MissionNineTriggerDetector.isDetect = true;
                // The tilt runs only while that child's world x angle is in [310,360) or [0,2], so
                // it stops once a negative step carries it below 310°.
                if(transform.parent.GetChild(1).eulerAngles.x>=310f || transform.parent.GetChild(1).eulerAngles.x<=2f)
                {
                    transform.parent.GetChild(1).Rotate(Vector3.right * -speed * Time.deltaTime);
                    iTween.RotateTo(transform.parent.GetChild(1).GetChild(0).gameObject, iTween.Hash("x", -60, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true));
                    missionComplete.SetActive(true);
                    GetComponentInParent<Rigidbody>().isKinematic = true;
                    StartCoroutine(WaitForLevelComplete());

                }
            }
        }
	}

    IEnumerator WaitForLevelComplete() {
        yield return new WaitForSeconds(5.0f);
        FindObjectOfType<SceneOneHoodShript>().endPosition = true;
        StopCoroutine(WaitForLevelComplete());
    }
}
