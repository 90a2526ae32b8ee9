/*
 * Keeps the children of parkings_Parent on a stack and activates the top one when ShowNextParking
 * is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneThreeManager : MonoBehaviour
{
    public GameObject parkings_Parent;
    public GameObject goodJobImage;

    public Stack<GameObject> parkings = new Stack<GameObject>();

    void Start()
    {
        for (int i = 0; i < parkings_Parent.transform.childCount; i++)
        {
            // Children are pushed in order, so the last child ends up on top.
            parkings.Push(parkings_Parent.transform.GetChild(i).gameObject);
        }
    }

    public void ShowNextParking()
    {
        parkings.Peek().SetActive(true);
    }
}
