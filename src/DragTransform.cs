/*
 * Lets the user drag this object with the mouse. A press on its collider stores its distance from
 * the camera, and while the button is held, each frame moves the object to the point that far
 * along the ray under the mouse.
 */
using UnityEngine;

class DragTransform : MonoBehaviour
{
    Color mouseOverColor = Color.blue;
    //get the object original color   
    Color originalColor = Color.yellow;


    private bool dragging = false;
    private float distance;

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }

    void OnMouseDown()
    {
        this.distance =
            Vector3.Distance(this.transform.position, Camera.main.transform.position);
        this.dragging = true;
    }

    void OnMouseUp()
    {
        this.dragging = false;
    }

    void Update()
    {
        if (this.dragging)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            var rayPoint = ray.GetPoint(this.distance);
            this.transform.position = rayPoint;
        }
    }
}
