using UnityEngine;

public class ActivityTwoLevelManager : MonoBehaviour
{
    
    public static ActivityTwoLevelManager Instance {get; private set;}
    

    public int x;
  

    public GameObject[] allObjectsA2;
    public GameObject[] allWordsA2;
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so other scripts reach this only once the scene has started.
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Hides group x, shows group x+1 and its words, then advances x. Once x passes 15 the call
    /// does nothing.
    /// </summary>
    public void DisableEnableA2()
    {
        
        if (x <= 15)
        {
            allObjectsA2[x].SetActive(false);
            if(x < 15)
            {
                allObjectsA2[x + 1].SetActive(true);
                allWordsA2[x + 1].SetActive(true);
            }
            
            x++;
        }
    }
}
