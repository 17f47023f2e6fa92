/*
 * Scores the sorting activities, chosen by build index: scene 6 runs Activity1Update and scene 11
 * runs Activity2Update each frame. The chkCollider scripts reach it through Instance, adding to
 * starsCount, lowering healthCount and setting chkHealth, and the update methods turn these into
 * star and heart images. Win and loss both show winScreen and set timeScale to 0, differing only
 * in the clip. Every scene change sets timeScale back to 1 first, because it is global and would
 * persist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so trigger scripts that use it rely on this object having started.
    /// </summary>
    public static GameManager Instance {get; private set;}

    public int starsCount;
    int success;
    public Image[] stars;
    public Image[] health;

    public GameObject[] allObjects;
    /// <summary>
    /// Each heart image stands for two health points: with six points and nextHeart starting at 2,
    /// the three health images are hidden from index 2 down.
    /// </summary>
    public int healthCount = 6;

    public bool chkHealth;
    public bool isPause;
    public GameObject pauseScreen;
    public GameObject winScreen;
    public GameObject starOnSuccess;

    public AudioClip audioOHO, audioShabash;

    int nextHeart = 2;

    void Start()
    {
        isPause = false;
        starsCount = 0;
        healthCount = 6;
        Time.timeScale = 1;
        
        
        Instance = this;
        if(Application.loadedLevel == 6)
        {
            // From four seconds in, one more falling object is released every four seconds.
            InvokeRepeating("ObjectsWaits", 4f, 4f);
        }
    }
    int nextObject = 1;
    
    void Update()
    {
        if(Application.loadedLevel == 6)
        {            
            Activity1Update();
        }

        if (Application.loadedLevel == 11)
        {
            Activity2Update();
        }

    }

    public void Activity1Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel - 1);
        }

        // Four correct drops earn one star. starsCount resets and stars[success] is shown before
        // success grows, so the first star is stars[0].
        if (starsCount == 4)
        {
            starOnSuccess.SetActive(true);
            starsCount = 0;
            stars[success].enabled = true;
            success++;
            StartCoroutine(waitStar());
        }
        // Six stars win. The winScreen check stops this branch from repeating every frame, and ism
        // = 1 is the value mainMenu reads to unlock its first hive.
        if (success >= 6 && !winScreen.activeSelf)
        {
            PlayerPrefs.SetInt("ism", 1);
            PlayerPrefs.Save();
            playAudio(audioShabash);
            funwinScreen();
        }

        if (chkHealth)
        {
            chkHealth = false;
            // Only even values hide a heart: going from 6 to 5 hides nothing, while 5 to 4 hides
            // health[2] and moves nextHeart to 1.
            if (healthCount % 2 == 0)
            {
                health[nextHeart].enabled = false;
                nextHeart--;
            }

        }

        // Ends the round when the last falling object has gone inactive after at least one mistake
        // and before six stars.
        if (allObjects[allObjects.Length - 1].activeSelf == false && healthCount < 6 && success < 6 && !winScreen.activeSelf)
        {
            playAudio(audioOHO);
            funwinScreen();
        }
        if (healthCount <= 0 && !winScreen.activeSelf)
        {
            playAudio(audioOHO);
            starOnSuccess.SetActive(false);
            funwinScreen();

        }
    }

    public void Activity2Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 1;
            Application.LoadLevel("Ism main");
        }

        if (starsCount == 4)
        {
            starOnSuccess.SetActive(true);
            starsCount = 0;
            stars[success].enabled = true;
            success++;
            StartCoroutine(waitStar());


        }
        if (success >= 6 && !winScreen.activeSelf)
        {
            playAudio(audioShabash);
            funwinScreen();
        }

        if (chkHealth)
        {
            chkHealth = false;
            if (healthCount % 2 == 0)
            {
                health[nextHeart].enabled = false;
                nextHeart--;
            }

        }

        // Ends the round once the last word group, index 15 of ActivityTwoLevelManager's list,
        // compares equal to null, after a mistake and before six stars.
        if (ActivityTwoLevelManager.Instance.allWordsA2[15] == null && healthCount < 6 && success < 6 && !winScreen.activeSelf)
        {

            playAudio(audioOHO);
            funwinScreen();

        }
        if (healthCount <= 0 && !winScreen.activeSelf)
        {
            playAudio(audioOHO);
            starOnSuccess.SetActive(false);
            funwinScreen();
        }
    }

    public void play()
    {
        isPause = false;
        pauseScreen.SetActive(false);
        Time.timeScale = 1;
    }

    public void rePlay()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void home()
    {
        Time.timeScale = 1;
        Application.LoadLevel("main menu");
    }

    /// <summary>
    /// nextObject starts at 1, so allObjects[0] is never touched here. It stops after index 23.
    /// </summary>
    void ObjectsWaits()
    {
        if (nextObject < 24)
        {

            allObjects[nextObject].GetComponent<Rigidbody2D>().gravityScale = 0.1f;
            nextObject++;
        }
    }

    public void pause()
    {
        isPause = true;
        pauseScreen.SetActive(true);
        Time.timeScale = 0;
    }

    public void funwinScreen()
    {
        winScreen.SetActive(true);
        Time.timeScale = 0;
    }

    public void back()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Ism main");
    }

    public void backA1()
    {
        Time.timeScale = 1;
        Application.LoadLevel("kalmakiiqsam");
    }

    IEnumerator waitStar()
    {
        yield return new WaitForSeconds(1f);
        starOnSuccess.SetActive(false);
    }

    public void playAudio(AudioClip audioClip)
    {
        // Plays on a temporary source at this object's position, so the trigger scripts need no
        // AudioSource of their own.
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }
    
}
