/*
 * Bee scene. After 13 seconds the bee moves right at 20 units per second while allObjects follows
 * at 9, and once its x reaches 650 it stops and leaves the scene five seconds later. It opens the
 * practice scene only if IsmMain has set both the marfa and nakra flags, and otherwise returns to
 * Ism main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class marfa : MonoBehaviour
{
    bool isMove;
    public GameObject allObjects;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(beeMove());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Ism main");
        }

        if (isMove)
        {
            transform.Translate(Time.deltaTime * 20f, 0f, 0f);
            allObjects.transform.Translate(Time.deltaTime * 9f, 0f, 0f);
        }

        if (transform.position.x >= 650f)
        {
            isMove = false;
            StartCoroutine(next());
        }

    }

    public void repeat()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    IEnumerator beeMove()
    {
        yield return new WaitForSeconds(13f);
        isMove = true;
    }

    IEnumerator next()
    {
        yield return new WaitForSeconds(5f);

        // GetInt returns 0 for a missing key, so a flag that was never set counts as unset.
        if (PlayerPrefs.GetInt("marfa") < 1 || PlayerPrefs.GetInt("nakra") < 1)
        {
            Application.LoadLevel("Ism main");
        }
        else
        {
            Application.LoadLevel("ism ki iqsam(practice)");
        }
            
    }

    public void btnhome()
    {
        Application.LoadLevel("main menu");
    }
}
