/*
 * Main menu. The first hive lock hides only once GameManager has saved ism = 1 after six stars;
 * until then, btnIsm's component is disabled. Escape and Home go to the title screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour
{
    public GameObject[] HiveLock;
    public Button btnIsm;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("ism") == 1)
        {
            HiveLock[0].SetActive(false);
        }
        else
        {
            btnIsm.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Title screen");
        }
    }
    public void LoadKalmaKiIqsam()
    {
        Application.LoadLevel("kalmakiiqsam");
    }

    public void Home()
    {
        Application.LoadLevel("Title screen");
    }

    public void Ism()
    {
        Application.LoadLevel("Ism main");
    }
}
