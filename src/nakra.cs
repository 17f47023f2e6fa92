/*
 * Shows a timed slideshow that copies matching picture and name sprites into two display boxes
 * every three seconds, starting after 16.5 seconds. When the sequence ends, it waits three seconds
 * and loads one of two scenes, chosen by two saved preference values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class nakra : MonoBehaviour {
	public Image[] innerPic,innerName;

	public Image PicBox,NameBox;

	int i;

	// Update is called once per frame
	void Update () {
		//if press <- back on the device, return to the lesson menu
		if(Input.GetKey(KeyCode.Escape))
		{   
			Application.LoadLevel("Ism main");
		}
	}

    void Start()
    {
		InvokeRepeating ("funInner", 16.5f, 3);
	}

	void funInner()
	{
		PicBox.sprite = innerPic [i].sprite;

		NameBox.sprite = innerName [i].sprite;

		// Indexes 0 to 8 are shown, so both arrays need at least nine entries. At index 8 the
		// scene-loading coroutine starts instead of advancing.
		if (i <= 7) {
			i++;
		} else {

            StartCoroutine(LoadIsmMain());

        }

	}


	public void repeat () 
		{
		Application.LoadLevel (Application.loadedLevel);
	}

    IEnumerator LoadIsmMain()
    {
        yield return new WaitForSeconds(3);

        if(PlayerPrefs.GetInt("marfa") >= 1 && PlayerPrefs.GetInt("nakra") >= 1)
        {
            Application.LoadLevel("ism ki iqsam(practice)");
        }
        else
        {
            Application.LoadLevel("Ism main");
        }
    }



    public void home ()
        {
		Application.LoadLevel ("main menu");
	}


}
