/*
 * Lets the player drag this object with the mouse while keeping the grab offset. On release it
 * goes back to where the drag began unless isBack is true.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
   
    /// <summary>
    /// Static, so every draggable shares one value; the practice drop zones set it whenever a
    /// collider enters them.
    /// </summary>
    public static bool isBack = true;


    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 startPos;

    private void OnMouseDown()
    {
        startPos = gameObject.transform.position;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    private void OnMouseDrag()
    {
        Vector3 curscreenpoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curscreenpoint) + offset;
        gameObject.transform.position = curPosition;

    }

    private void OnMouseUp()
    {
        if(!isBack)
        {
            gameObject.transform.position = startPos;
        }
        

    }
}
