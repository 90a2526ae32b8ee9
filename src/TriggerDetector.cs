/*
 * Counts Rod-tagged colliders that enter this trigger. For each one it slides goodJobImage in with
 * a bounce, then out to x -1000 after 2 seconds, and disables the rod's collider so that it counts
 * once. The third rod ends the level, and each earlier rod destroys the parking popped from
 * SceneThreeManager.
 */
using UnityEngine;

public class TriggerDetector : MonoBehaviour
{
    public int number;

    SceneOneHoodShript hoodObj;
    SceneThreeManager thirdSceneManagerObj;

    void Start()
    {
        number = 0;
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
        thirdSceneManagerObj = FindObjectOfType<SceneThreeManager>();
    }

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag == "Rod")
		{
			number += 1;

			iTween.MoveTo(thirdSceneManagerObj.goodJobImage, iTween.Hash("x", 0f,
				 "easetype", iTween.EaseType.easeInOutBounce,
				 "looptype", iTween.LoopType.none,
				 "islocal", true
				));

			iTween.MoveTo(thirdSceneManagerObj.goodJobImage, iTween.Hash("x", -1000f, "easetype",
				iTween.EaseType.linear, "looptype", 
				iTween.LoopType.none, "islocal", true, "delay", 2f
			));

			other.GetComponent<Collider>().enabled = false;

			if (number == 3)
			{
				hoodObj.endPosition = true;
                thirdSceneManagerObj.goodJobImage.SetActive(false);
			}
            else
            {
                // Needs at least two parkings on the stack, since Pop throws on an empty stack.
                Destroy(thirdSceneManagerObj.parkings.Pop());
            }
		}
	}
}
