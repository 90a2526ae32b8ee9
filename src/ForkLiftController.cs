/*
 * Slides a fork lifter along its local up axis from one joystick axis, with a ±0.25 dead zone and
 * limits on local y.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ForkLiftController : MonoBehaviour
{

    public GameObject lifter;
    public float speed;
    float value;

	
	// Update is called once per frame
	void Update () {

        value = CrossPlatformInputManager.GetAxis("Vertical_1");
        OnValueChanged(value);
	
	}

    public void OnValueChanged(float input)
    {
        if(input>0.25)
        {
            // Raising runs from y −2.347189 to just below 2, and lowering runs from 2.13257 down
            // to −2.3; both tests come before the step, so the lifter can end slightly past a
            // bound.
            if(lifter.transform.localPosition.y>=-2.347189f)
            {
                if (lifter.transform.localPosition.y < 2f)
                {
                    lifter.transform.Translate(Vector3.up * speed * Time.deltaTime);
                }

             }
        }
        if(input<-0.25)
        {
            if(lifter.transform.localPosition.y>=-2.3f)
            {
               if(lifter.transform.localPosition.y<=2.13257f)
                {
                    lifter.transform.Translate(Vector3.up * -speed * Time.deltaTime);
                }
            }
        }
    }
}
