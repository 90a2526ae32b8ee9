/*
 * Keeps the mission's parking spots on a stack filled from parkings_Parent's children, so the last
 * child is on top. ShowNextParking reveals the arrow and the top spot, and ParkingsTriggerDetector
 * pops spots as they are reached; Start also resets that detector's count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionFiveManager : MonoBehaviour {

    public GameObject parkings_Parent;
    public GameObject goodJobImage;
    public GameObject arrow;
    public Stack<GameObject> parkings = new Stack<GameObject>();
    public static MissionFiveManager instance;

    void Start()
    {
        instance = this;
        ParkingsTriggerDetector.number = 0;
        for (int i = 0; i < parkings_Parent.transform.childCount; i++)
        {
            parkings.Push(parkings_Parent.transform.GetChild(i).gameObject);
        }
    }

    public void ShowNextParking()
    {
        arrow.SetActive(true);
        parkings.Peek().SetActive(true);
    }
}
