/*
 * Tilts a digger's boom and bucket about their local x axes from two joystick axes. Each axis acts
 * only beyond a ±0.25 dead zone and only while the part's angle is inside the window for that
 * direction.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DiggerController : MonoBehaviour
{

    public GameObject bucket;
    public GameObject boom;
    public float speed;
    float boomValue;
    float bucketValue;
   
    void Update()
    {

        boomValue = CrossPlatformInputManager.GetAxis("Vertical");
        bucketValue = CrossPlatformInputManager.GetAxis("Vertical1");
        OnValueChanged(boomValue,bucketValue);

    }

    void OnValueChanged(float input,float input1)
    {
       if (input > 0.25f)
        {
            // Angles wrap to 0–360, so [272,360) ∪ [0,36] covers about -88° to 36°; at 30° the
            // boom keeps turning this way, and at 40° it does not.
            if (boom.transform.localEulerAngles.x >= 272f || boom.transform.localEulerAngles.x <= 36f)
            {
                boom.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }

        }

        if (input < -0.25f)
        {
            if (boom.transform.localEulerAngles.x >= 270f || boom.transform.localEulerAngles.x <= 0f)
            {
                boom.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }

        if (input1 > 0.25)
        {
            if (bucket.transform.localEulerAngles.x >= 350f || bucket.transform.localEulerAngles.x <= 85f)
            {
                bucket.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }

        if (input1 < -0.25)
        {
            if (bucket.transform.localEulerAngles.x >= 347f || bucket.transform.localEulerAngles.x <= 80f)
            {
                bucket.transform.Rotate(Vector3.right * speed * Time.deltaTime);
        }
        }

    }
}
