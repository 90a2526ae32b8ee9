/*
 * Moves a machine's parts from on-screen joystick axes each frame. Update reads the axes into
 * fields, and OnValueChanged turns the boom and bucket inside angle windows and slides three
 * telescoping arms along their local x. The arms extend in a fixed chain: arm1 raises isarm1,
 * which lets arm2 move, and arm2 raises isarm2, which lets arm3 move. JackMovement and
 * HookMovement toggle the jack between two local heights through iTween and share jackcount as
 * their toggle state.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ContainerLifterController : MonoBehaviour
{
    public GameObject boom;
    public GameObject bucket;
    public GameObject arm1;
    public GameObject arm2;
    public GameObject arm3;
    public GameObject jack;
    public GameObject roop;
    public GameObject megnat;



    public float speed;
    public float speed1;
    float boomValue;
    float bucketValue;
    float armsValue;
    float lifterValue;
    float arm1Value;
    float arm2Value;
    float arm3Value;

    /// <summary>
    /// jackcount is 0 when the next toggle lowers the jack and 1 when it raises it; Start sets it
    /// to 0.
    /// </summary>
    int jackcount;

    bool isarm1;
    bool isarm2;
    bool isarm3Back;
    bool isarm2Back;

    // Use this for initialization

   void Start () {

        jackcount = 0;

    }
	
	// Update is called once per frame
	void Update () {

        boomValue = CrossPlatformInputManager.GetAxis("Horizontal_1");
        bucketValue=CrossPlatformInputManager.GetAxis("Vertical_1");
        armsValue=CrossPlatformInputManager.GetAxis("Vertical_2");
        lifterValue = CrossPlatformInputManager.GetAxis("Vertical_3");
        OnValueChanged(boomValue, bucketValue, armsValue);

	}
    /// <summary>
    /// Reads the fields, not its parameters, so boomValue, bucketValue and armsValue must be filled
    /// first, as Update does; each axis acts only beyond a ±0.25 dead zone.
    /// </summary>
    void OnValueChanged(float boomValueChange, float bucketValueChange, float armsValueChange)
    {
        if (boomValue > 0.25f)
        {
            boom.transform.Rotate(Vector3.up * speed1 * Time.deltaTime);
        }
        if (boomValue < -0.25f)
        {
            boom.transform.Rotate(Vector3.up * -speed1 * Time.deltaTime);
        }
        if (bucketValue > 0.25)
        {
            // localEulerAngles.z is reported in 0–360, so this window covers about -5° to 35°; at
            // 30° the bucket keeps turning, and once a step carries it past 35° only the opposite
            // direction (allowed up to 85°) can bring it back.
            if (bucket.transform.localEulerAngles.z >= 355f || bucket.transform.localEulerAngles.z <= 35f)
            {
                bucket.transform.Rotate(Vector3.forward * speed1 * Time.deltaTime);
            }
        }
        if (bucketValue < -0.25)
        {
            if (bucket.transform.localEulerAngles.z >= 360f || bucket.transform.localEulerAngles.z <= 85f)
            {
                bucket.transform.Rotate(Vector3.forward * -speed1 * Time.deltaTime);
            }
        }
        if (armsValue > 0.25)
        {
            // arm1 extends from local x 10 up to 20, and the flag is raised only when the step
            // that crosses 20 lands below 21; for example, 19.9 plus a 0.3 step gives 20.2 and
            // sets isarm1.
            if (arm1.transform.localPosition.x >= 10f)
            {
                if (arm1.transform.localPosition.x < 20f)
                {
                    arm1.transform.Translate(Vector3.right * speed * Time.deltaTime);
                    if (arm1.transform.localPosition.x > 20f)
                    {
                        if (arm1.transform.localPosition.x < 21f)
                        {
                            isarm1 = true;
                        }
                    }
                }
            }

            // arm2 waits for isarm1, extends between x 5 and 13, and sets isarm2 the same way when
            // it lands between 13 and 14.
            if (arm2.transform.localPosition.x >= 5f)
            {
                if (arm2.transform.localPosition.x < 13f && isarm1)
                {
                    arm2.transform.Translate(Vector3.right * speed * Time.deltaTime);
                    if (arm2.transform.localPosition.x > 13f)
                    {
                        if (arm2.transform.localPosition.x < 14f)
                        {
                            isarm2 = true;
                        }
                    }
                }
            }

            // arm3 is last in the chain: it extends from x 0 to 13.5 once isarm2 is set and raises
            // no flag.
            if (arm3.transform.localPosition.x >= 0)
            {
                if (arm3.transform.localPosition.x < 13.5 && isarm2)
                {
                    arm3.transform.Translate(Vector3.right * speed * Time.deltaTime);
                }
            }



        }

        // Retracting has no ordering flags, so all three arms pull in together, each down to its
        // own lower bound; an arm pulled back from its mark clears its flag, so extending again
        // keeps the order.
        if (armsValue < -0.25)
        {
            if (arm3.transform.localPosition.x >= 2f)
            {
                if (arm3.transform.localPosition.x < 16f)
                {
                    arm3.transform.Translate(Vector3.right * -speed * Time.deltaTime);
                }
            }

            if (arm2.transform.localPosition.x >= 7f)
            {
                if (arm2.transform.localPosition.x < 15f)
                {
                    arm2.transform.Translate(Vector3.right * -speed * Time.deltaTime);
                    isarm2 = arm2.transform.localPosition.x > 13f;
                }
            }

            if (arm1.transform.localPosition.x >= 12f)
            {
                if (arm1.transform.localPosition.x < 22f)
                {
                    arm1.transform.Translate(Vector3.right * -speed * Time.deltaTime);
                    isarm1 = arm1.transform.localPosition.x > 20f;

                }
            }
        }

    }

    /// <summary>
    /// Tweens the jack's local y linearly over 4 seconds: with jackcount 0 it goes to 0.78 and
    /// jackcount becomes 1, and with 1 it goes back to 1.7 and becomes 0.
    /// </summary>
    public void JackMovement()
    {
        if (jackcount == 0)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount++;
        }
        else if (jackcount == 1)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 4f));
            jackcount--;
        }
    }


    /// <summary>
    /// Uses the same jack and the same jackcount as JackMovement, so calls to the two methods
    /// alternate with each other.
    /// </summary>
    public void HookMovement()
    {
        if (jackcount == 0)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 0.78f,  "easetype", iTween.EaseType.linear, "islocal", true,"time",4f));
            jackcount++;
        }
        else if (jackcount == 1)
        {
            iTween.MoveTo(jack, iTween.Hash("y", 1.7f,  "easetype", iTween.EaseType.linear, "islocal", true,"time", 4f));
            jackcount--;
        }
    }

    
   

}
