/*
 * When a Fork-tagged collider enters this trigger, asks the SceneThreeManager found in Start to
 * show the parking on top of its stack.
 */
using UnityEngine;

public class MissionThreeForkDetector : MonoBehaviour
{
    SceneThreeManager threeSceneManagerObj;

    void Start()
    {
        threeSceneManagerObj = FindObjectOfType<SceneThreeManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "Fork")
        {
            threeSceneManagerObj.ShowNextParking();
        }
    }
}
