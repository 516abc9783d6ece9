/*
 * Ties three serialized objects to this component's enabled state: enabling it activates C0, C1
 * and C2, and disabling it deactivates them.
 */
using UnityEngine;

public class DragDrop : MonoBehaviour
{
    [SerializeField]
    GameObject C0;
    [SerializeField]
    GameObject C1;
    [SerializeField]
    GameObject C2;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnEnable()
    {
        C0.SetActive(true);
        C1.SetActive(true);
        C2.SetActive(true);
    }

    public void OnDisable()
    {
        C0.SetActive(false);
        C1.SetActive(false);
        C2.SetActive(false);
    }
}
