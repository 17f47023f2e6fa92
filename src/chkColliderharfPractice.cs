/*
 * Practice drop zone: a harfPractice word sets Drag.isBack true so it stays, and any other tag
 * returns on release.
 */
using UnityEngine;

public class chkColliderharfPractice : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "harfPractice")
        {
            Drag.isBack = true;
        }
        else
        {
            Drag.isBack = false;
        }
    }
}
