/*
 * Drop target for nakra words in the second activity, whose words sit in groups managed by
 * ActivityTwoLevelManager. A nakra word scores toward a star, and a marfa word costs health and
 * sets chkHealth. Either way, gravity goes back to 1 so the word falls, its collider turns off,
 * and after one second it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class chkColliderNakra : MonoBehaviour
{
    public AudioClip audioSuccess, audioWarning;

    
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "nakra")
        {
            GameManager.Instance.playAudio(audioSuccess);
            collider.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(WaitInsert(collider.gameObject));
            GameManager.Instance.starsCount += 1;
        }
        if(collider.tag == "marfa")
        {
            GameManager.Instance.playAudio(audioWarning);
            GameManager.Instance.chkHealth = true;
            GameManager.Instance.healthCount -= 1;
            collider.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(WaitDestroy(collider.gameObject));
        }
    }

    IEnumerator WaitDestroy(GameObject word)
    {
        yield return new WaitForSeconds(1f);
        Destroy(word);
        // Destroy takes effect only at the end of the frame, so the word just destroyed still
        // counts here. A childCount of at most 1 therefore means the current group is empty, and
        // DisableEnableA2 hides it and shows the next.
        if (ActivityTwoLevelManager.Instance.allWordsA2[ActivityTwoLevelManager.Instance.x].transform.childCount <= 1)
        {
            ActivityTwoLevelManager.Instance.DisableEnableA2();
        }
    }

    IEnumerator WaitInsert(GameObject word)
    {
        yield return new WaitForSeconds(1f);
        Destroy(word);
        if(ActivityTwoLevelManager.Instance.allWordsA2[ActivityTwoLevelManager.Instance.x].transform.childCount <= 1)
        {
            ActivityTwoLevelManager.Instance.DisableEnableA2();
        }
    }
}
