/*
 * Casts a ray down from this object each frame and reacts to three marker tags. Over ParkingFinal
 * it fills parkingCircle over 6 seconds with a whole-second countdown. It then parks the vehicle,
 * sets isParked for SceneTwoManager and resets the circle for later use. Over Parking it parks at
 * once and makes the second selection button clickable. Over Parking Excavator it stops the
 * vehicle and sets endPosition on SceneOneHoodShript to end the level.
 */
using UnityEngine;
using UnityEngine.UI;


public class SceneTwoRayCastController : MonoBehaviour
{
    public bool isParked;
    public bool isParkedCar1;

    SceneOneHoodShript hoodObj;
    SceneTwoManager sceneTwoManagerObj;

    float countdown = 6;

    void Start()
    {
        isParked = false; isParkedCar1 = false;
        hoodObj = FindObjectOfType<SceneOneHoodShript>();
        sceneTwoManagerObj = FindObjectOfType<SceneTwoManager>();
    }

	void Update()
	{
		RaycastHit hit;

		if (Physics.Raycast(transform.position, -Vector3.up, out hit))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "ParkingFinal")
			{
                sceneTwoManagerObj.parkingCircle.SetActive(true);
                // The fill grows with the 6 second countdown and is clamped to 0–1, so the equality
                // check below passes once the countdown has run out.
                sceneTwoManagerObj.parkingCircle.GetComponent<Image>().fillAmount = sceneTwoManagerObj.parkingCircle.GetComponent<Image>().fillAmount + Time.deltaTime / 6;
                // Leaving the marker early stops both the fill and the countdown without resetting
                // them, so coming back continues from where they stood.
                countdown = countdown - Time.deltaTime;
                // The cast truncates, so 5.98 shows as 5. The label therefore reads 5 from the
                // first frame and 0 during the last second.
                sceneTwoManagerObj.parkingCircle.transform.GetChild(0).GetComponent<Text>().text = "" + (int)countdown;
                if (sceneTwoManagerObj.parkingCircle.GetComponent<Image>().fillAmount == 1)
                {
                    GameObject.FindGameObjectWithTag("Map").SetActive(false);
                    hit.collider.gameObject.SetActive(false);
                    LeanTween.move(sceneTwoManagerObj.vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 2f);
                    GetComponentInParent<Rigidbody>().isKinematic = true;
                    GetComponentInParent<RCC_CarControllerV3>().canControl = false;
                    // isParked lets SceneTwoManager rotate pathces back and unlocks
                    // DiggerSelection.
                    isParked = true;

                    // SetParent(null) makes origionalvehicles a root object before it is
                    // activated.
                    sceneTwoManagerObj.origionalvehicles.transform.SetParent(null);
                    transform.parent.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
                    transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
                    sceneTwoManagerObj.origionalvehicles.gameObject.SetActive(true);
                    // Resetting the countdown, the fill and the circle gives the next park a full
                    // 6 seconds.
                    countdown = 6;
                    sceneTwoManagerObj.parkingCircle.SetActive(false);
                    sceneTwoManagerObj.parkingCircle.GetComponent<Image>().fillAmount = 0;
                }
			}

            if (hit.collider.tag == "Parking")
            {
                transform.parent.GetChild(0).gameObject.SetActive(false);
                LeanTween.move(sceneTwoManagerObj.vehicleSelectionBar.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 2f);
                hit.collider.gameObject.SetActive(false);
                GetComponentInParent<Rigidbody>().isKinematic = true;
                GetComponentInParent<RCC_CarControllerV3>().canControl = false;

                sceneTwoManagerObj.vehicleselectionButtons[0].GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                sceneTwoManagerObj.vehicleselectionButtons[1].GetComponent<Image>().color = new Color(1, 1, 1, 1f);
                // raycastTarget true lets the second button's image receive pointer clicks.
                sceneTwoManagerObj.vehicleselectionButtons[1].GetComponent<Image>().raycastTarget = true;
            }
		}

        // When the ray hits nothing, hit keeps its default value with a null collider, so the null
        // check has to come before the tag test.
        if (hit.collider != null && hit.collider.tag == "Parking Excavator")
        {
            transform.parent.GetChild(0).gameObject.SetActive(false);
            sceneTwoManagerObj.parkingCircle.SetActive(false);
            hit.collider.gameObject.SetActive(false);
            GetComponentInParent<Rigidbody>().isKinematic = true;
            GetComponentInParent<RCC_CarControllerV3>().canControl = false;
            hoodObj.endPosition = true;
        }
    }
}
