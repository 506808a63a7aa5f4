/*
 * Scrolls a chain of twenty backgrounds using two timers that both start in Start and share a
 * 20-second period. The recursion coroutine tweens the objects named BG1 to BG20 one at a time to
 * local position (0, -26.7, 10.6), each over 20 seconds, and stores the current number under the
 * PlayerPrefs key BG. BackgroundChange runs every 20 seconds. It shows the next entry of BGs, then
 * hides and parks the one before it. GameObject.Find sees only active objects, so every tween
 * after the first relies on that invoke having already shown its background. After a full pass of
 * 400 seconds the coroutine records it with Game_Manager and starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Explosion_Effect : MonoBehaviour
{
    public GameObject explosion_Prefab;
    /// <summary>
    /// Step counter for BackgroundChange, from 0 to 20; 0 means no swap has happened yet in the
    /// current pass.
    /// </summary>
    int count;
    /// <summary>
    /// Indices 0 to 19 are read, so the array needs at least 20 entries.
    /// </summary>
    public GameObject[] BGs;

    public float radius = 5.0F;
    public float power = 10.0F;

    void Start()
    {
        // Cleared so that a value left from an earlier run is never read before the coroutine
        // writes 1.
        PlayerPrefs.DeleteKey("BG");
        // The first call comes at 20 seconds, as BG1's 20-second tween ends, and then every 20
        // seconds, so call k lands at 20k seconds.
        InvokeRepeating("BackgroundChange", 20f, 20f);
        // Starts the first pass at time 0, alongside the invoke timer.
        StartCoroutine(recursion());
        
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision other)
    {

    }

    /// <summary>
    /// Each step waits exactly the tween time, so one background finishes moving as the next one
    /// starts; BG k starts at 20(k-1) seconds into the pass, for example BG5 at 80 seconds.
    /// </summary>
    IEnumerator recursion()
    {
        // While a pass runs, the BG key holds the number of the background currently moving, 1 to
        // 20.
        PlayerPrefs.SetInt("BG", 1);
        // GameObject.Find only returns active objects, and the swaps hid BG1 during the last pass, so
        // it is shown again before the tween looks it up.
        BGs[0].SetActive(true);
        // islocal makes the target a local position, and linear easing keeps the speed constant
        // across the 20 seconds.
        iTween.MoveTo(GameObject.Find("BG1"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 2);
        // Find only returns BG2 if it is active, which BackgroundChange's first call at 20 seconds
        // arranges by showing BGs[1]; the same holds for each later background.
        iTween.MoveTo(GameObject.Find("BG2"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 3);
        iTween.MoveTo(GameObject.Find("BG3"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 4);
        iTween.MoveTo(GameObject.Find("BG4"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 5);
        iTween.MoveTo(GameObject.Find("BG5"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 6);
        iTween.MoveTo(GameObject.Find("BG6"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 7);
        iTween.MoveTo(GameObject.Find("BG7"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 8);
        iTween.MoveTo(GameObject.Find("BG8"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 9);
        iTween.MoveTo(GameObject.Find("BG9"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 10);
        iTween.MoveTo(GameObject.Find("BG10"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 11);
        iTween.MoveTo(GameObject.Find("BG11"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 12);
        iTween.MoveTo(GameObject.Find("BG12"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 13);
        iTween.MoveTo(GameObject.Find("BG13"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 14);
        iTween.MoveTo(GameObject.Find("BG14"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 15);
        iTween.MoveTo(GameObject.Find("BG15"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 16);
        iTween.MoveTo(GameObject.Find("BG16"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 17);
        iTween.MoveTo(GameObject.Find("BG17"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 18);
        iTween.MoveTo(GameObject.Find("BG18"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 19);
        iTween.MoveTo(GameObject.Find("BG19"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));
       yield return new WaitForSeconds(20);
        PlayerPrefs.SetInt("BG", 20);
        iTween.MoveTo(GameObject.Find("BG20"), iTween.Hash("x", 0f, "y", -26.7f, "z", 10.6f, "time", 20f, "islocal", true, "easetype", iTween.EaseType.linear));

        // This last wait lets BG20's tween finish before the pass is counted.
        yield return new WaitForSeconds(20);
        // Runs once per full pass, after 20 waits of 20 seconds, so 400 seconds after the pass
        // began.
        Game_Manager.Instance.TaskComplete();

        // Hides the last background; BackgroundChange's call at count 20 then parks it back at y
        // 26.4.
        BGs[19].SetActive(false);
        // Starts a fresh instance of this coroutine instead of looping; the current one ends right
        // after, so only one pass runs at a time.
        StartCoroutine(recursion());




    }

    /// <summary>
    /// Called by InvokeRepeating; count steps 1 to 20 and resets to 0 at 20, so the swaps repeat
    /// every 400 seconds, in step with each pass of recursion.
    /// </summary>
    public void BackgroundChange()
    {
        // Trace: the third call, at 60 seconds, makes count 3, shows BGs[3], and hides and parks
        // BGs[2], whose tween has just ended.
        count++;
        if (count == 1)
        {
            BGs[1].SetActive(true);
            BGs[0].SetActive(false);
            // The first swap of each pass also hides index 10.
            BGs[10].SetActive(false);
            // Parks the hidden background at world position y 26.4; the next MoveTo on it starts
            // from wherever it stands, which is here.
            BGs[0].transform.position = new Vector3 (0,26.4f,10.6f);
            

        }
        if (count == 2)
        {
            BGs[2].SetActive(true);
            BGs[1].SetActive(false);
            BGs[1].transform.position = new Vector3(0, 26.4f, 10.6f);
            
        }
        if (count == 3)
        {
            BGs[3].SetActive(true);
            BGs[2].SetActive(false);
            BGs[2].transform.position = new Vector3(0, 26.4f, 10.6f);


        }
        if (count == 4)
        {
            BGs[4].SetActive(true);
            BGs[3].SetActive(false);
            BGs[3].transform.position = new Vector3(0, 26.4f, 10.6f);


        }
        if (count == 5)
        {
            BGs[5].SetActive(true);
            BGs[4].SetActive(false);
            BGs[4].transform.position = new Vector3(0, 26.4f, 10.6f);


        }
        if (count == 6)
        {
            BGs[6].SetActive(true);
            BGs[5].SetActive(false);
            BGs[5].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 7)
        {
            BGs[7].SetActive(true);
            BGs[6].SetActive(false);
            BGs[6].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 8)
        {
            BGs[8].SetActive(true);
            BGs[7].SetActive(false);
            BGs[7].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 9)
        {
            BGs[9].SetActive(true);
            BGs[8].SetActive(false);
            BGs[8].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 10)
        {
            BGs[10].SetActive(true);
            BGs[9].SetActive(false);
            BGs[9].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 11)
        {
            BGs[11].SetActive(true);
            BGs[10].SetActive(false);
            BGs[10].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 12)
        {
            BGs[12].SetActive(true);
            BGs[11].SetActive(false);
            BGs[11].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 13)
        {
            BGs[13].SetActive(true);
            BGs[12].SetActive(false);
            BGs[12].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 14)
        {
            BGs[14].SetActive(true);
            BGs[13].SetActive(false);
            BGs[13].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 15)
        {
            BGs[15].SetActive(true);
            BGs[14].SetActive(false);
            BGs[14].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 16)
        {
            BGs[16].SetActive(true);
            BGs[15].SetActive(false);
            BGs[15].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 17)
        {
            BGs[17].SetActive(true);
            BGs[16].SetActive(false);
            BGs[16].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 18)
        {
            BGs[18].SetActive(true);
            BGs[17].SetActive(false);
            BGs[17].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 19)
        {
            BGs[19].SetActive(true);
            BGs[18].SetActive(false);
            BGs[18].transform.position = new Vector3(0, 26.4f, 10.6f);

        }
        if (count == 20)
        {
            // recursion hides index 19 as its pass ends; this moves it back up, and the next call
            // starts again at count 1.
            BGs[19].transform.position = new Vector3(0, 26.4f, 10.6f);
            // Back to 0, so the call at 420 seconds is count 1 again and the swaps line up with
            // the new pass.
            count = 0;
        }
    }

    


}
