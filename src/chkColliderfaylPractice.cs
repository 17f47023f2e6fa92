/*
 * Practice drop zone: a faylPractice word sets Drag.isBack true so it stays, and any other tag
 * returns on release.
 */
using UnityEngine;

public class chkColliderfaylPractice : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "faylPractice")
        {
            Drag.isBack = true;
        }
        else
        {
           Drag.isBack = false;
        }
    }
}
