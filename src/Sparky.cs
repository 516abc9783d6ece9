/*
 * Makes a UI element bounce. Start records its anchored position. On each physics step, if the
 * element has fallen more than percentDownToTrigger of its own height below that start, its
 * Rigidbody2D gets an upward impulse of ForcePercent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sparky : MonoBehaviour
{

    [SerializeField]
    public float percentDownToTrigger = 0.5f;
    [SerializeField]
    public float ForcePercent = 4f;

    private Vector3 StartPosition;
    // Start is called before the first frame update
    void Start()
    {
        StartPosition = transform.GetComponent<RectTransform>().anchoredPosition;
    }

    void FixedUpdate()
    {
        RectTransform rectT = transform.GetComponent<RectTransform>();

        // With a height of 100 and 0.5, the trigger line is 50 units below the start.
        float yTrigger = StartPosition.y - (rectT.rect.height * percentDownToTrigger);

        // The impulse repeats on every physics step that the element stays below the line, so
        // several may add up before it rises.
        if (rectT.anchoredPosition.y < yTrigger)
        {
            var rb2d = GetComponent<Rigidbody2D>();
            rb2d.constraints = RigidbodyConstraints2D.FreezeAll;
            rb2d.constraints = RigidbodyConstraints2D.None;
            
            rb2d.AddForce(Vector2.up * ForcePercent, ForceMode2D.Impulse);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }


    IEnumerator WaitASec()
    {
        
        var rb2d = GetComponent<Rigidbody2D>();
        rb2d.constraints = RigidbodyConstraints2D.FreezeAll;
        yield return new WaitForSeconds(.5f);
        rb2d.constraints = RigidbodyConstraints2D.None;

        rb2d.AddForce(Vector2.up * .5f, ForceMode2D.Impulse);
    }



}
