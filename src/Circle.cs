/*
 * Moves this object in a circle around its starting local position unless the user is dragging it
 * with the mouse. Start stores that centre, OnMouseDown and OnMouseUp switch dragging on and off,
 * and Update either moves the object along the mouse ray or advances the orbit. Each left click
 * also logs what the mouse ray hits.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{
    public float RotateSpeed = 5f;
    public float Radius = 0.1f;
    private Vector3 _centre;
    private float _angle;

    Color mouseOverColor = Color.blue;
    //get the object original color   
    Color originalColor = Color.yellow;


    public bool dragging = false;
    private float distance;

    void Start()
    {
        this._centre = this.transform.localPosition;
        this.dragging = false;
    }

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
        Debug.Log("OMD");
    }

    void OnMouseUp()
    {
        this.dragging = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (this.gameObject.activeSelf == false)
        {
            this.dragging = false;
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            {
                Debug.Log("Name = " + hit.collider.name);
                Debug.Log("Tag = " + hit.collider.tag);
                Debug.Log("Hit Point = " + hit.point);
                Debug.Log("Object position = " + hit.collider.gameObject.transform.position);
                Debug.Log("--------------");
            }

        }


        if (this.dragging)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            var rayPoint = ray.GetPoint(this.distance);
            this.transform.position = rayPoint;
        }
        else
        {

            // The angle is in radians, so a RotateSpeed of 5 gives about 0.8 turns per second. It
            // only grows while not dragging, so after release the object jumps back onto the
            // circle at the angle where it left off.
            this._angle += this.RotateSpeed * Time.deltaTime;

            // Sine on x and cosine on y put angle 0 at Radius above the centre.
            var offset = new Vector3(Mathf.Sin(this._angle), Mathf.Cos(this._angle)) * this.Radius;
            this.transform.localPosition = this._centre + offset;
        }

    }
}
