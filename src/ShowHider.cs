/*
 * Blinks a target object by wall-clock time. Each frame it looks up Character0 by path if no
 * object is assigned.
 */
using System;

using UnityEngine;

public class ShowHider : MonoBehaviour
{
    [SerializeField]
    GameObject obj;


    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (this.obj == null)
        {
            this.obj = GameObject.Find(@"/Canvas/Panels/FindImageOther/Character0");
        }
        GameObject obj = this.obj;
        
        if(obj != null)
        {
           // Seconds such as 0, 3 and 57 hide the object, and seconds such as 1 and 2 show it, so
           // it is hidden one second in three.
           if(DateTime.Now.Second%3 == 0)
           {
               obj.SetActive(false);
           }
           else
           {
               obj.SetActive(true);
           }
        }
    }


}
