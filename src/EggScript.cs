/*
 * Spawns and collects eggs. An object named EggIcon runs an endless coroutine that asks the
 * PanelControl component to generate an egg every 2 to 12 seconds. Clicking any egg raises the
 * panel's egg count, refreshes its text and destroys the egg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EggScript : MonoBehaviour
{
    bool IsUsed;
    // Start is called before the first frame update
    void Start()
    {
    }
    private void OnEnable()
    {
        if (this.name == "EggIcon")
        {
            StartCoroutine(DoEggStuff());
        }
    }

    IEnumerator DoEggStuff()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.RandomRange(2, 13));

            GameObject.Find("/Canvas/PanelControl").GetComponent<LayerLab.CasualGame.PanelControlCasualGame>().GenerateEgg();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {
        // IsUsed stops a second click from counting the same egg before Destroy takes effect at
        // the end of the frame.
        if (this.IsUsed == false)
        {
            this.IsUsed = true;
            var comp = GameObject.Find("/Canvas/PanelControl").GetComponent<LayerLab.CasualGame.PanelControlCasualGame>();
            comp.EggCount += 1;
            Debug.Log("Egg Clicked");
            comp.UpdateEggText();
            Destroy(this.gameObject);
        }
    }
}
