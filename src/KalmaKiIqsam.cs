/*
 * Teaching scene for three word categories. Each button plays a narration clip and, after a delay
 * matched to that clip, steps through the category's images in a speech bubble. All three slide
 * shows share the index i, so starting one cancels the other two and resets i. The buttons are
 * disabled for 15 seconds after each press, their animators start after 8 seconds, and the next
 * button appears after 25 seconds. UnlockActivity1 counts presses in PlayerPrefs: Ism sets it to
 * 1, and the other two add 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class KalmaKiIqsam : MonoBehaviour
{
    public AudioClip AudioIsm;
    public AudioClip AudioFayl;
    public AudioClip AudioHarf;
    public Image BubbleInner;
    public GameObject next;
    public Image[] ImagesIsm;
    public Image[] ImagesFayl;
    public Image[] ImagesHarf;
    public GameObject bubble;
    public Button btnIsm, btnFayl, btnHarf;
    int i;

    public void LoadActivityOne()
    {
        Application.LoadLevel("activity1");
    }

    public void Start()
    {
        StartCoroutine(playAnimation());
        StartCoroutine(enableNextButton());
        PlayerPrefs.SetInt("UnlockActivity1", 0);

    }

    IEnumerator playAnimation()
    {
        yield return new WaitForSeconds(8f);
        btnIsm.GetComponent<Animator>().enabled = true;
        btnFayl.GetComponent<Animator>().enabled = true;
        btnHarf.GetComponent<Animator>().enabled = true;
    }
   public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("main menu");
        }
    }
    IEnumerator enableNextButton()
    {
        yield return new WaitForSeconds(25f);
        next.SetActive(true);
    }
    public void PlayDefinationIsm()
    {
        disableButtons();
        // Stops the other slide shows and starts from the first slide, since all three step the
        // same index i.
        CancelInvoke("InnerImageFayl");
        CancelInvoke("InnerImageHarf");
        i = 0;
        bubble.SetActive(false);
        PlayerPrefs.SetInt("UnlockActivity1", 1);
       
        // Reuses the one AudioSource that RequireComponent guarantees, so a new clip cuts off any
        // narration still playing.
        GetComponent<AudioSource>().clip = AudioIsm;
        GetComponent<AudioSource>().Play();
        // The first image appears 8 seconds after the clip starts, then a new one every 1.7
        // seconds.
        InvokeRepeating("InnerImageIsm", 8f, 1.7f);

    }

    public void PlayDefinationFayl()
    {
        disableButtons();
        CancelInvoke("InnerImageIsm");
        CancelInvoke("InnerImageHarf");
        i = 0;
        bubble.SetActive(false);
        // Adds to whatever earlier presses stored, so Ism, then Fayl, then Harf leaves 3, and
        // repeat presses keep counting.
        PlayerPrefs.SetInt("UnlockActivity1", PlayerPrefs.GetInt("UnlockActivity1") + 1);
       
        GetComponent<AudioSource>().clip = AudioFayl;
        GetComponent<AudioSource>().Play();
        InvokeRepeating("InnerImageFayl", 14.5f, 2f);
    }
    public void PlayDefinationHarf()
    {
        disableButtons();
        CancelInvoke("InnerImageIsm");
        CancelInvoke("InnerImageFayl");
        i = 0;
        bubble.SetActive(false);
        PlayerPrefs.SetInt("UnlockActivity1", PlayerPrefs.GetInt("UnlockActivity1") + 1);
     
        GetComponent<AudioSource>().clip = AudioHarf;
        GetComponent<AudioSource>().Play();
        InvokeRepeating("InnerImageHarf", 12f, 2f);

    }

    public void disableButtons()
    {
        btnIsm.enabled = false;
        btnFayl.enabled = false;
        btnHarf.enabled = false;
        StartCoroutine(enableButtons());
    }

    IEnumerator enableButtons()
    {
        yield return new WaitForSeconds(15f);
        btnIsm.enabled = true;
        btnFayl.enabled = true;
        btnHarf.enabled = true;
    }

    public void InnerImageIsm()
    {
        bubble.SetActive(true);
        BubbleInner.sprite = ImagesIsm[i].sprite;
        // Shows ImagesIsm[0] to [6], seven images, then cancels and resets i; on the last call i
        // is 6, so that image is shown before the cancel.
        if (i < 6)
        {
            i++;
        }
        else
        {
            CancelInvoke("InnerImageIsm");
            i = 0;
        }
    }

    public void InnerImageFayl()
    {
        bubble.SetActive(true);
        BubbleInner.sprite = ImagesFayl[i].sprite;
        // Shows four images, indexes 0 to 3.
        if (i < 3)
        {
            i++;
        }
        else
        {
            CancelInvoke("InnerImageFayl");
            i = 0;
        }
    }

    public void InnerImageHarf()
    {
        bubble.SetActive(true);
        BubbleInner.sprite = ImagesHarf[i].sprite;
        // Shows ten images, indexes 0 to 9.
        if (i < 9)
        {
            i++;
        }
        else
        {
            CancelInvoke("InnerImageHarf");
            i = 0;
        }
    }

    public void replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void nextfun()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void home()
    {
        Application.LoadLevel("main menu");
    }
}
