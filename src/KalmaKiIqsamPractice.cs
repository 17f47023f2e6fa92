/*
 * Controls the practice screen. btnNext appears after 20 seconds, and its buttons go on to
 * activity1, reload this scene or return to Ism main; Escape goes back to kalmakiiqsam.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KalmaKiIqsamPractice : MonoBehaviour
{
    public GameObject btnNext;
    private void Start()
    {
        StartCoroutine(waitenable());
    }
    IEnumerator waitenable()
    {
        yield return new WaitForSeconds(20f);
        btnNext.SetActive(true);
    }

    public void next()
    {
        Application.LoadLevel("activity1");
    }
    
    public void replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void btnhome()
    {
        Application.LoadLevel("Ism main");
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("kalmakiiqsam");
        }
    }
}
