/*
 * Drop target for ism words in the falling-words activity. An ism word plays the success clip,
 * adds to starsCount and hides after one second. A fayl or harf word plays the warning, costs one
 * health through GameManager, sets chkHealth and hides after eight seconds. Each scored word loses
 * its BoxCollider2D so it is counted only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chkColliderIsm : MonoBehaviour
{

    public AudioClip audioSuccess, audioWarning;

   
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "ism")
        {
            GameManager.Instance.playAudio(audioSuccess);
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameManager.Instance.starsCount += 1;
            StartCoroutine(WaitInsert(collider.gameObject));
        }
        if (collider.tag == "fayl" || collider.tag == "harf")
        {
            GameManager.Instance.playAudio(audioWarning);
            GameManager.Instance.chkHealth = true;
            GameManager.Instance.healthCount -= 1;          
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(WaitDestroy(collider.gameObject));
        }

        // ismPractice words only play the clip and lose their PolygonCollider2D; GameManager is
        // not touched, and the word stays visible.
        if (collider.tag == "ismPractice")
        {
            playAudio(audioSuccess);
            collider.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    IEnumerator WaitDestroy(GameObject word)
    {
        yield return new WaitForSeconds(8f);
        word.SetActive(false);
    }

    IEnumerator WaitInsert(GameObject word)
    {
        yield return new WaitForSeconds(1f);
        word.SetActive(false);
    }

    /// <summary>
    /// Used by the practice branch, which plays its clip here rather than through GameManager.
    /// </summary>
    public void playAudio(AudioClip audioClip)
    {
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }

}
