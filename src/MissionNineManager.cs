/*
 * Publishes itself as a static instance; _MakeFloorDisable turns off the
 * MissionNineTriggerDetector component on every entry in floors.
 */
using UnityEngine;

public class MissionNineManager : MonoBehaviour
{

    public GameObject[] floors;
    public static MissionNineManager instance;

    void Start()
    {
        instance = this;
    }

    public void _MakeFloorDisable()
    {
        for (int i = 0; i < floors.Length; i++)
        {
            floors[i].GetComponent<MissionNineTriggerDetector>().enabled = false;
        }
    }
}
