/*
 * Handles the choice of vehicle in scene one. Start slides the selection bar to the origin and
 * finds the parking points parent. Choosing a vehicle gives it the camera and control, slides the
 * bar to y 140 and activates that vehicle's parking point: child 0 for the excavator and child 1
 * for the digger. After each park, SceneOneRayCastController slides the bar back and changes which
 * button can be used.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneOneManager : MonoBehaviour
{
    public GameObject vehicleSelectionBar;
    public GameObject parkingCircle;
    public GameObject controls;
    public GameObject goodJob;
    public Transform[] vehicles;
    public Button[] vehicleselectionButtons;

    GameObject endPoints;
    SceneOneRayCastController sceneOneRayObj;

    void Start()
    {
        endPoints = GameObject.FindGameObjectWithTag("Parking Points");
        LeanTween.move(vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f);
        sceneOneRayObj = FindObjectOfType<SceneOneRayCastController>();
    }

    public void ExcavatorSelection()
    {
        controls.SetActive(true);
        RCC_Camera.instance.playerCar = vehicles[0];
        vehicles[0].GetComponent<RCC_CarControllerV3>().canControl = true;
        LeanTween.move(vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 140, 0), 2f);
        endPoints.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void DiggerSelection()
    {
        RCC_Camera.instance.playerCar = vehicles[1];
        vehicles[1].GetComponent<RCC_CarControllerV3>().canControl = true;
        LeanTween.move(vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 140, 0), 2f);
        endPoints.transform.GetChild(1).gameObject.SetActive(true);

        // Copies the digger's own camera distance and height before GetCameras runs.
        RCC_Camera.instance.distance = vehicles[1].GetComponent<RCC_CameraConfig>().distance;
        RCC_Camera.instance.height = vehicles[1].GetComponent<RCC_CameraConfig>().height;

        RCC_Camera.instance.GetCameras();
    }
}
