/*
 * Gives a sprite press feedback: after a short delay its alpha drops to 0.5 on mouse down and
 * returns to 1 on mouse up. Presses that began over a UI element are skipped. Update decides that
 * at every new press through the EventSystem and stores it in clickedUI, which the delayed effects
 * read.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Touch2D : MonoBehaviour
{
    public int index;
    public Transform Game;
    /// <summary>
    /// True when the latest press started over a UI element, and set afresh on every new press.
    /// </summary>
    private bool clickedUI;

    void OnMouseDown()
    {
        // The delay lets Update classify this same press before MouseDownEffect reads clickedUI.
        Invoke("MouseDownEffect",0.1f);
    }

    void MouseDownEffect()
    {
        if (clickedUI==true)
        {
            return;
        }
        Color tmp = gameObject.GetComponent<SpriteRenderer>().color;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(tmp.r, tmp.g, tmp.b, 0.5f);
    }

    void OnMouseUp()
    {
        Invoke("MouseUpEffect", 0.15f);
    }

    void MouseUpEffect()
    {
        if (clickedUI == true)
        {
            return;
        }
        // With index -1 the sprite keeps its half-transparent look after release.
        if (index == -1)
        {
            return;
        }
        Color tmp = gameObject.GetComponent<SpriteRenderer>().color;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(tmp.r, tmp.g, tmp.b, 1.0f);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 &&
                        Input.GetTouch(0).phase == TouchPhase.Began))
        {
            // Uses the finger id for a touch and -1, the mouse pointer, otherwise.
            int pointerId = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
            if (EventSystem.current.IsPointerOverGameObject(pointerId))
            {
                // 当前触摸在UI上
                clickedUI = true;
            }
            else
            {
                clickedUI = false;
            }
        }
    }
}
