/*
 * Runs a two-trip load-and-dump loop from trigger entries and toggles the scene objects held by
 * MissionSevenManager.instance. A BucketDetector-tagged trigger loads the bucket and arms the
 * truck detector. A TruckDetector-tagged trigger empties the bucket and re-arms the pile detector.
 * The static counter picks the result of each dump, and the second dump ends by setting
 * endPosition on SceneOneHoodShript, whose per-frame check finishes the level.
 */
using UnityEngine;
using System.Collections;

public class BucketDetector : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it, and each instance's Start resets it to 0.
    /// </summary>
    public static int counter;

    void Start()
    {
        print("Script Is Running");
        counter = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag == "BucketDetector")
        {
            MissionSevenManager.instance.pileDetector.SetActive(false);
            MissionSevenManager.instance.bucketPile.SetActive(true);
            MissionSevenManager.instance.truckDetector.SetActive(true);
        }
        else if (other.GetComponent<Collider>().tag == "TruckDetector")
        {
            MissionSevenManager.instance.pileDetector.SetActive(true);
            MissionSevenManager.instance.bucketPile.SetActive(false);
            MissionSevenManager.instance.truckDetector.SetActive(false);

            if (counter == 0)
            {
                MissionSevenManager.instance.truckPiles[0].SetActive(true);
                MissionSevenManager.instance.goodJob.SetActive(true);
                counter += 1;
                StartCoroutine(GoodJob());
            }
            else if (counter == 1)
            {
                MissionSevenManager.instance.truckPiles[0].SetActive(false);
                MissionSevenManager.instance.truckPiles[1].SetActive(true);
                MissionSevenManager.instance.missionComplete.SetActive(true);
                StartCoroutine(MissionComplete());
            }
        }
    }

    IEnumerator MissionComplete()
    {
        // WaitForSeconds counts scaled time, so this delay stretches if Time.timeScale is lowered.
        yield return new WaitForSeconds(2);
        FindObjectOfType<SceneOneHoodShript>().endPosition = true;
        StopCoroutine(MissionComplete());
    }

    IEnumerator GoodJob()
    {
        yield return new WaitForSeconds(2);
        MissionSevenManager.instance.goodJob.SetActive(false);
        StopCoroutine(GoodJob());
    }
}
