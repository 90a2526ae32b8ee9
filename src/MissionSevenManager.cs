/*
 * Holds the mission seven scene objects and publishes itself through the static instance, which
 * stays null until this object's Start has run.
 */
using UnityEngine;


public class MissionSevenManager : MonoBehaviour
{
    public static MissionSevenManager instance;

    public GameObject pileDetector;
    public GameObject bucketPile;
    public GameObject truckDetector;
    public GameObject goodJob;
    public GameObject missionComplete;
    public GameObject[] truckPiles;

    void Start()
    {
        instance = this;
    }
}
