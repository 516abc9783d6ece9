/*
 * Creates every object the scripts look up, with its parent, local position and components, and
 * fills the scripts' private fields by name through Engine.Set. Nothing runs here: each behaviour
 * gets OnEnable and Start on the first Engine.Step. Creation order matters, since GameObject.Find
 * returns the first active match in that order.
 */
using LayerLab.CasualGame;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the scripts look up, as a loaded Unity scene would: the host's part, since scenes are not written here.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // At z -10 and facing +z, the camera sees the z 0 plane at depth 10, where the other
        // objects sit.
        Make("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
        var canvas = Make("Canvas", null);

        var panelObject = Make("PanelControl", canvas, 0, -2);
        // The RectTransform replaces the Transform, keeping its parent and local position; the 8
        // by 4 rect places eggs within ±4 in x and ±2 in y.
        panelObject.AddComponent<RectTransform>().rect = new Rect { width = 8, height = 4 };
        var panel = panelObject.AddComponent<PanelControlCasualGame>();
        var eggText = Make("EggText", panelObject).AddComponent<TextMeshProUGUI>();
        eggText.text = "0";
        Make("EggIcon", canvas, 0, 4).AddComponent<EggScript>();
        // At y 100 the template lies outside the view, which reaches about ±5.8 in y at depth 10,
        // so no on-screen press hits its collider.
        var egg = Make("Egg", null, 0, 100);
        egg.AddComponent<EggScript>();
        egg.AddComponent<SphereCollider>();
        // A misspelled field name makes GetField return null, and Set then throws.
        Engine.Set(panel, "egg", egg);
        Engine.Set(panel, "eggText", eggText);

        var panels = Make("Panels", canvas);
        var battlePlay = Make("BattlePlay", panels);
        var slider = Make("Slider01_IconType", battlePlay);
        slider.AddComponent<Slider>();
        slider.AddComponent<SliderScript>();
        Make("Text", Make("Slider01_Icon2", slider)).AddComponent<TextMeshProUGUI>();
        var characterInfo = Make("Character_Info", battlePlay);
        for (var i = 0; i < 4; i++)
        {
            var slot = Make("Slot" + i, characterInfo);
            slot.AddComponent<Image>();
            var mask = Make("Mask", slot);
            Make("CharacterGray", mask);
            Make("Focus", mask);
        }
        var findImageOther = Make("FindImageOther", panels);
        findImageOther.AddComponent<ShowHider>();
        Make("Character0", findImageOther);

        var circles = Make("Circles", null).AddComponent<DragDrop>();
        for (var i = 0; i < 3; i++)
        {
            // This places C0, C1 and C2 at x -6, -4.5 and -3, all at y 3.
            var circle = Make("C" + i, null, -6 + (1.5f * i), 3);
            circle.AddComponent<Circle>();
            circle.AddComponent<SphereCollider>().radius = 0.3f;
            Engine.Set(circles, "C" + i, circle);
        }
        var cube = Make("Cube", null, 2, 3);
        cube.AddComponent<DragTransform>();
        cube.AddComponent<SphereCollider>();

        var dropdowns = Make("Dropdowns", null);
        var sample = dropdowns.AddComponent<DropdownSample>();
        Engine.Set(sample, "text", Make("Text", dropdowns).AddComponent<TextMeshProUGUI>());
        Engine.Set(sample, "dropdownWithoutPlaceholder", Make("Dropdown", dropdowns).AddComponent<TMP_Dropdown>());
        var withPlaceholder = Make("DropdownWithPlaceholder", dropdowns).AddComponent<TMP_Dropdown>();
        // The value -1 marks no selection, so OnButtonClick writes its error text until a value is
        // set.
        withPlaceholder.value = -1;
        Engine.Set(sample, "dropdownWithPlaceholder", withPlaceholder);

        var spark = Make("Spark", null, 7, 1);
        spark.AddComponent<RectTransform>().rect = new Rect { width = 2, height = 2 };
        spark.AddComponent<Rigidbody2D>();
        spark.AddComponent<Sparky>();
    }

    private static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }
}
