/*
 * Fills a progress slider in the BattlePlay panel and unlocks four character slots as it fills.
 * Start finds the slider, the slot images, their grey overlays and their focus markers by scene
 * path. It resets the slider to 0, saves each slot's original colour before greying it, and hides
 * every focus marker. Update then advances the slider each frame at a rate that rises with its
 * value and shows the value times ten as a whole number. It restores colour and hides the grey
 * overlay for slots 0 and 2 from 0.3, slot 1 from 0.4 and slot 3 from 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;


public class SliderScript : MonoBehaviour
{
    private Slider slider;

    private Color P0Color;
    private Color P1Color;
    private Color P2Color;
    private Color P3Color;

    private TextMeshProUGUI tmpSlider;

    private Image P0Image;
    private Image P1Image;
    private Image P2Image;
    private Image P3Image;

    private GameObject P0Grey;
    private GameObject P1Grey;
    private GameObject P2Grey;
    private GameObject P3Grey;

    private GameObject P0Selected;
    private GameObject P1Selected;
    private GameObject P2Selected;
    private GameObject P3Selected;

    // Start is called before the first frame update
    void Start()
    {
        var prefixPath = @"/Canvas/Panels/BattlePlay";
        var pathTestSlider = prefixPath + @"/Slider01_IconType";

        // A leading slash makes the search start at the scene root. If the path is not found, the
        // result is null and the GetComponent call below throws.
        var obj = GameObject.Find(pathTestSlider);
        this.slider = obj.GetComponent<Slider>();
        this.slider.value = 0;

        
        var pathCharacter0 = prefixPath + @"/Character_Info/Slot0";
        var pathCharacter1 = prefixPath + @"/Character_Info/Slot1";
        var pathCharacter2 = prefixPath + @"/Character_Info/Slot2";
        var pathCharacter3 = prefixPath + @"/Character_Info/Slot3";
        
       
        
        var P0GreyPath = pathCharacter0 + @"/Mask/CharacterGray";
        var P2GreyPath = pathCharacter2 + @"/Mask/CharacterGray";
        

        var o0 = GameObject.Find(pathCharacter0);
        this.P0Grey = GameObject.Find(P0GreyPath);

        var o1 = GameObject.Find(pathCharacter1);
        this.P1Grey = GameObject.Find(pathCharacter1 + @"/Mask/CharacterGray");

        var o2 = GameObject.Find(pathCharacter2);
        this.P2Grey = GameObject.Find(P2GreyPath);

        var o3 = GameObject.Find(pathCharacter3);
        this.P3Grey = GameObject.Find(pathCharacter3 + @"/Mask/CharacterGray");

        this.P0Image = o0.GetComponent<Image>();
        // The colour must be saved before greying, because Update restores it from this field once
        // the slot unlocks.
        this.P0Color = this.P0Image.color;
        this.P0Image.color = Color.grey;


        this.P1Image = o1.GetComponent<Image>();
        this.P1Color = this.P1Image.color;
        this.P1Image.color = Color.grey;


        this.P2Image = o2.GetComponent<Image>();
        this.P2Color = this.P2Image.color;
        this.P2Image.color = Color.grey;


        this.P3Image = o3.GetComponent<Image>();
        this.P3Color = this.P3Image.color;
        this.P3Image.color = Color.grey;

        var pathSliderIcon = pathTestSlider + "/Slider01_Icon2/Text";
        var o4 = GameObject.Find(pathSliderIcon);
        if (o4 != null)
        {
            this.tmpSlider = o4.GetComponent<TextMeshProUGUI>();
        }


        // Each slot's Focus marker sits under its Mask, next to CharacterGray.
        var P0SelectedPath = pathCharacter0 + @"/Mask/Focus";
        var P1SelectedPath = pathCharacter1 + @"/Mask/Focus";
        var P2SelectedPath = pathCharacter2 + @"/Mask/Focus";
        var P3SelectedPath = pathCharacter3 + @"/Mask/Focus";

        this.P0Selected = GameObject.Find(P0SelectedPath);
        this.P1Selected = GameObject.Find(P1SelectedPath);
        this.P2Selected = GameObject.Find(P2SelectedPath);
        this.P3Selected = GameObject.Find(P3SelectedPath);

        this.P0Selected.SetActive(false);
        this.P1Selected.SetActive(false);
        this.P2Selected.SetActive(false);
        this.P3Selected.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
        if (this.slider.value < 1.01)
        {

            // The speed grows in steps: 0.08 per second below 0.3, 0.11 up to 0.5 and 0.13 above.
            // Going from 0 to 0.3 takes 3.75 s, 0.3 to 0.5 about 1.8 s, and 0.5 to 1.0 about 3.8
            // s, roughly 9.4 s in total.
            if (this.slider.value > .5f)
            {
                this.slider.value = this.slider.value + (.13f * Time.deltaTime);
            }
            else if (this.slider.value > .3f)
            {
                this.slider.value = this.slider.value + (.11f * Time.deltaTime);
            }
            else
            {
                this.slider.value = this.slider.value + (.08f * Time.deltaTime);
            }

            // Truncation turns 0.29 into 2 and 1.0 into 10.
            int num = (int)(this.slider.value * 10);
            this.tmpSlider.text = num.ToString();

            // Each branch sets both the colour and the overlay, so the slots grey out again if the
            // slider value drops back below a threshold.
            if (this.slider.value >= 0.3f)
            {
                this.P0Image.color = P0Color;
                this.P2Image.color = P2Color;

                this.P0Grey.SetActive(false);
                this.P2Grey.SetActive(false);

            }
            else
            {
                this.P0Grey.SetActive(true);
                this.P2Grey.SetActive(true);
                this.P0Image.color = Color.grey;
                this.P2Image.color = Color.grey;

            }

            // Slot 1 unlocks after slots 0 and 2, and before slot 3 at 0.5.
            if (this.slider.value >= 0.4f)
            {
                this.P1Image.color = P1Color;
                this.P1Grey.SetActive(false);

            }
            else
            {
                this.P1Grey.SetActive(true);
                this.P1Image.color = Color.grey;
            }


            if (this.slider.value >= 0.5f)
            {
                this.P3Image.color = P3Color;
                this.P3Grey.SetActive(false);
            }
            else
            {
                this.P3Grey.SetActive(true);
                this.P3Image.color = Color.grey;
            }

        }

        
    }

}
