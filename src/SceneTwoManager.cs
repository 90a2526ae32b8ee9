/*
 * Sets the order in which the two vehicles of scene two are driven. Start rotates pathces to local
 * x 90 over 2 seconds, and once SceneTwoRayCastController reports isParked, Update rotates it back
 * to x 2.5. ExcavatorSelection drives vehicles[2] toward parking point child 2. DiggerSelection
 * works only while isParked is set, drives vehicles[1] toward child 1 and clears the flag. Each
 * selection frees the rigidbody, enables the car controller, gives the vehicle the camera and its
 * camera config, and slides the selection bar to y 140.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTwoManager : MonoBehaviour
{
    public GameObject vehicleSelectionBar;
    public GameObject parkingCircle;
    public GameObject controls;
    public GameObject pathces;
    public GameObject origionalvehicles;
    public Transform[] vehicles;
    public Button[] vehicleselectionButtons;

    GameObject endPoints;

    SceneTwoRayCastController rayCastObj;

    void Start()
    {
        rayCastObj = FindObjectOfType<SceneTwoRayCastController>();

        endPoints = GameObject.FindGameObjectWithTag("Parking Points");

        iTween.RotateTo(pathces, iTween.Hash("x", 90, 
            "easetype", iTween.EaseType.linear,
            "looptype", iTween.LoopType.none,
            "islocal", true, "time", 2d
        ));
    }

    void Update()
    {
        if (rayCastObj.isParked)
        {
            // A new tween is issued every frame while isParked holds, which lasts until
            // DiggerSelection clears it.
            iTween.RotateTo(pathces, iTween.Hash("x", 2.5,
                "easetype", iTween.EaseType.linear,
                "looptype", iTween.LoopType.none,
                "islocal", true, "time", 2d
            ));
        }
    }
 
    public void ExcavatorSelection()
    {
        controls.SetActive(true);
        RCC_Camera.instance.playerCar = vehicles[2];
        vehicles[2].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        vehicles[2].GetComponent<RCC_CarControllerV3>().enabled = true;
        vehicles[2].GetComponent<RCC_CarControllerV3>().canControl = true;
        LeanTween.move(vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 140, 0), 2f);
        endPoints.transform.GetChild(2).gameObject.SetActive(true);

        RCC_Camera.instance.distance = vehicles[2].GetComponent<RCC_CameraConfig>().distance;
        RCC_Camera.instance.height = vehicles[2].GetComponent<RCC_CameraConfig>().height;
    }

    public void DiggerSelection()
    {
            // Because of this check, a press before the first vehicle has parked does nothing.
            if (rayCastObj.isParked)
            {
                RCC_Camera.instance.playerCar = vehicles[1];
                vehicles[1].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                vehicles[1].GetComponent<RCC_CarControllerV3>().enabled = true;
                vehicles[1].GetComponent<RCC_CarControllerV3>().canControl = true;
                LeanTween.move(vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 140, 0), 2f);
                endPoints.transform.GetChild(1).gameObject.SetActive(true);

                RCC_Camera.instance.distance = vehicles[1].GetComponent<RCC_CameraConfig>().distance;
                RCC_Camera.instance.height = vehicles[1].GetComponent<RCC_CameraConfig>().height;

                // Clearing the flag stops Update's rotation, and the ray controller sets it again
                // after the next full final park.
                rayCastObj.isParked = false;
            }
    }
}
