/*
 * Practice drop zone: an ismPractice word sets Drag.isBack true so it stays here, and any other
 * tag makes Drag return it on release.
 */
using UnityEngine;

public class chkColliderIsmPractice : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "ismPractice")
        {
            Drag.isBack = true;
        }
        else
        {
            Drag.isBack = false;
        }
    }

    public void playAudio(AudioClip audioClip)
    {
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }
}
