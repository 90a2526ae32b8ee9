/*
 * Turns four crane parts from joystick axes each frame. Update fills the input fields through
 * GetInput, then craneInputControl spins the cab freely about its vertical axis and tilts the
 * boom, dipper and bucket about local x, each inside an angle window. inputValue is the dead zone
 * and speed the turn rate in degrees per second.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class CraneControlsController : MonoBehaviour
{

    public GameObject bucket;
    public GameObject boom;
    public GameObject cab;
    public GameObject dipper;

    public float speed;
    public float inputValue;
    float cabRotationInput;
    float dipperRotationInput;
    float bucketRotationInput;
    float boomRotationInput;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        GetInput();
        craneInputControl(cabRotationInput, dipperRotationInput, bucketRotationInput, boomRotationInput);
        
	}

    void GetInput()
    {
        cabRotationInput = CrossPlatformInputManager.GetAxis("Horizontal_crane1");
        dipperRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane1");
        bucketRotationInput = CrossPlatformInputManager.GetAxis("Horizontal_crane");
        boomRotationInput = CrossPlatformInputManager.GetAxis("Vertical_crane");
    }

    /// <summary>
    /// The parameters share names with the fields and hide them, so only the values passed in are
    /// used.
    /// </summary>
    void craneInputControl(float cabRotationInput,float dipperRotationInput,float bucketRotationInput,float boomRotationInput)
    {
        if (cabRotationInput > inputValue)
        {
            cab.transform.Rotate(Vector3.up * speed * Time.deltaTime);
        }

        if (cabRotationInput < -inputValue)
        {
            cab.transform.Rotate(Vector3.up * -speed * Time.deltaTime);
        }

       if(boomRotationInput>inputValue)
        {
            // localEulerAngles.x wraps to 0–360, so [346,360) ∪ [0,35] is about -14° to 35°; a
            // negative step from 350° to 348° stays inside, and once the angle falls below 346°
            // this direction stops.
            if (boom.transform.localEulerAngles.x >=346f || boom.transform.localEulerAngles.x <= 35f)
            { 
                boom.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }

        if(boomRotationInput<-inputValue)
        {
            if(boom.transform.localEulerAngles.x>=340f || boom.transform.localEulerAngles.x<=10f)
            {
                boom.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }

        if(dipperRotationInput>inputValue)
        {
            // The dipper turns in the negative direction while x is in [272,360) or [0,36],
            // roughly -88° up to 36°.
            if (dipper.transform.localEulerAngles.x >= 272f || dipper.transform.localEulerAngles.x <= 36f)
            {
                dipper.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }

        }

        if(dipperRotationInput<-inputValue)
        {
            if(dipper.transform.localEulerAngles.x>=270f || dipper.transform.localEulerAngles.x<=0f)
            {
                dipper.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }

        // The bucket's windows differ by direction: [275,360) ∪ [0,70] for the negative turn and
        // [272,360) ∪ [0,65] for the positive one.
        if(bucketRotationInput > inputValue)
        {
            if(bucket.transform.localEulerAngles.x >= 275f || bucket.transform.localEulerAngles.x <= 70f)
            {
                bucket.transform.Rotate(Vector3.right * -speed * Time.deltaTime);
            }
        }

        if(bucketRotationInput < -inputValue)
        {
            if (bucket.transform.localEulerAngles.x >= 272f || bucket.transform.localEulerAngles.x <= 65f)
            {
                bucket.transform.Rotate(Vector3.right * speed * Time.deltaTime);
            }
        }
    }
}
