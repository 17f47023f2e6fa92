/*
 * Menu for the Ism section. Nakra and Marfa each save a PlayerPrefs flag before loading their
 * scene, and marfa's end-of-scene check reads both flags to choose the practice scene. Escape
 * returns to the main menu.
 */
using UnityEngine;

public class IsmMain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("main menu");
        }
    }

    public void Nakra()
    {
        PlayerPrefs.SetInt("nakra", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("nakra");
    }

    public void Marfa()
    {
        PlayerPrefs.SetInt("marfa", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("marfa");
    }

    public void repeat()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void btnhome()
    {
        Application.LoadLevel("main menu");
    }
}
