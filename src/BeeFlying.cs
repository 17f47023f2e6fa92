/*
 * Waits eight seconds after the scene starts, then loads the next scene by build index. Holding
 * Escape before then loads the previous scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeeFlying : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadNextScreen());
    }

   
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }

    IEnumerator LoadNextScreen()
    {
        yield return new WaitForSeconds(8f);
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
