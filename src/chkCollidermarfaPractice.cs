/*
 * Practice drop zone for marfa words that also runs the screen: btnNext appears after 20 seconds
 * and leads to activity2. A marfa word entering the zone stays where it is dropped, and any other
 * tag makes Drag return it on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chkCollidermarfaPractice : MonoBehaviour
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
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "marfa")
        {
            Drag.isBack = true;
            
        }
        else
        {
            Drag.isBack = false;
        }
    }

    public void next()
    {
        Application.LoadLevel("activity2");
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
            Application.LoadLevel("Ism main");
        }
    }
}
