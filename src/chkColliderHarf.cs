/*
 * Drop target for harf words. A harf word plays the success clip, adds to starsCount and hides
 * after one second. An ism or fayl word plays the warning, lowers healthCount, sets chkHealth so
 * GameManager updates the hearts, and hides after eight seconds. The word's collider is switched
 * off at once, so it cannot trigger again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class chkColliderHarf : MonoBehaviour
{

    public AudioClip audioSuccess, audioWarning;
   
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "harf")
        {
            GameManager.Instance.playAudio(audioSuccess);
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            GameManager.Instance.starsCount += 1;
            StartCoroutine(WaitInsert(collider.gameObject));
        }

        if (collider.tag == "ism" || collider.tag == "fayl")
        {
            GameManager.Instance.playAudio(audioWarning);
            GameManager.Instance.chkHealth = true;
            GameManager.Instance.healthCount -= 1;
            collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(WaitDestroy(collider.gameObject));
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

}
