using UnityEngine;

/// <summary>
/// Points this object at targets[targetNum]; targetNum is static and changed by
/// ParkingsTriggerDetector.
/// </summary>
public class TargetFollow : MonoBehaviour {

    public Transform[] targets;
    public static int targetNum;

	// Use this for initialization
	void Start () {
        targetNum = 0;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(TargetFun());
	}

    public Transform TargetFun()
    {
        // targets must hold more entries than the highest targetNum reached.
        return targets[targetNum];
    }
}
