/*
 * Casts a ray straight down from this object every frame to find what the vehicle is over. Over a
 * Parking marker it shows the good job banner for 3.5 seconds, dims and disables the first
 * selection button, enables the second, brings the selection bar back and freezes the vehicle.
 * Over a ParkingFinal marker it stops the vehicle, hides the bar and sets endPosition to end the
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneOneRayCastController : MonoBehaviour
{
    public bool isExcavatorParked;
    public bool isDiggerParked;

    SceneOneManager sceneOneManagerObj;
    SceneOneHoodShript hoodObj;

    float countdown = 6;

    void Start()
    {
        sceneOneManagerObj = FindObjectOfType<SceneOneManager>();

        hoodObj = FindObjectOfType<SceneOneHoodShript>();
        isExcavatorParked = false;
        isDiggerParked = false;
    }

	void Update()
	{
		RaycastHit hit;

		// No maximum distance is given, so the ray can reach any collider below.
		if (Physics.Raycast(transform.position, -Vector3.up, out hit))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);

			if (hit.collider.tag == "Parking")
			{
                sceneOneManagerObj.goodJob.SetActive(true);
                Invoke("HideGoodJob", 3.5f);

                sceneOneManagerObj.vehicleselectionButtons[0].GetComponent<Button>().enabled = false;
                sceneOneManagerObj.vehicleselectionButtons[0].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);

                sceneOneManagerObj.vehicleselectionButtons[1].GetComponent<Button>().enabled = true;
                sceneOneManagerObj.vehicleselectionButtons[1].GetComponent<Image>().color = new Color(1, 1, 1);

                sceneOneManagerObj.parkingCircle.SetActive(false);
				// Once the marker is deactivated, the next frame's ray no longer hits it, so this
				// block runs once per marker.
				hit.collider.gameObject.SetActive(false);
				LeanTween.move(sceneOneManagerObj.vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f);
				GetComponentInParent<Rigidbody>().isKinematic = true;
				GetComponentInParent<RCC_CarControllerV3>().canControl = false;
			}

            if (hit.collider.tag == "ParkingFinal")
            {
                sceneOneManagerObj.parkingCircle.SetActive(false);
                hit.collider.gameObject.SetActive(false);
                GetComponentInParent<RCC_CarControllerV3>().canControl = false;
                sceneOneManagerObj.vehicleSelectionBar.SetActive(false);
                hoodObj.endPosition = true;
            }
		}
	}
    void HideGoodJob()
    {
        sceneOneManagerObj.goodJob.SetActive(false);
    }
}
