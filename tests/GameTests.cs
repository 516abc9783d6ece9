/*
 * Checks the example scene's behaviours through the stub engine. Each test gets a fresh scene from
 * the constructor and drives frames with Engine.Step or Engine.Run. Input goes through the Press
 * and Move helpers. The tests then assert on labels, positions and which objects GameObject.Find
 * still sees. Most tests use the fixed 0.02 s frame clock, so seconds map to frames; the ShowHider
 * test instead samples against the wall clock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using LayerLab.CasualGame;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private const string Slots = "/Canvas/Panels/BattlePlay/Character_Info/Slot";

    public GameTests()
    {
        // The GameObject constructor adds to the static Engine.objects, so without clearing, the
        // previous test's objects would still be found first.
        Engine.Clear();
        Scene.Build();
    }

    private static void Press(Vector3 point)
    {
        // Steps one frame so OnMouseDown is sent before the helper returns.
        Engine.Press(Camera.main.WorldToScreenPoint(point));
        Engine.Step();
    }

    private static void Move(float x, float y)
    {
        Engine.Move(Camera.main.WorldToScreenPoint(new Vector3(x, y)));
        Engine.Step();
    }

    // The object lies on the cursor ray through (x, y, 0), at the given distance from the camera.
    private static void AssertOnRay(GameObject dragged, float x, float y, float distance)
    {
        // Converting world to screen and back gives the cursor ray through (x, y, 0).
        var expected = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(new Vector3(x, y))).GetPoint(distance);
        Assert.Equal(0, Vector3.Distance(expected, dragged.transform.position), 3);
    }

    // u: colour back and CharacterGray hidden; l: grey and CharacterGray shown.
    private static string SlotStates()
    {
        return string.Concat(Enumerable.Range(0, 4).Select(i =>
        {
            var grey = GameObject.Find(Slots + i).GetComponent<Image>().color.Equals(Color.grey);
            var greyShown = GameObject.Find(Slots + i + "/Mask/CharacterGray") != null;
            return grey == greyShown ? (grey ? "l" : "u") : "?";
        }));
    }

    [Fact]
    public void SliderFillsAndUnlocksTheSlotsAtTheirThresholds()
    {
        var label = GameObject.Find("Slider01_Icon2/Text").GetComponent<TextMeshProUGUI>();
        // 3.7 s is 185 frames.
        Engine.Run(3.7f);
        Assert.Equal(("2", "llll"), (label.text, SlotStates()));
        Assert.All(Enumerable.Range(0, 4), i => Assert.Null(GameObject.Find(Slots + i + "/Mask/Focus")));
        Engine.Run(0.1f);
        Assert.Equal(("3", "ulul"), (label.text, SlotStates()));
        Engine.Run(1f);
        Assert.Equal(("4", "uuul"), (label.text, SlotStates()));
        Engine.Run(1f);
        Assert.Equal(("5", "uuuu"), (label.text, SlotStates()));
    }

    [Fact]
    public void AnEggAppearsAndATapCountsItOnceAndRemovesIt()
    {
        var panel = GameObject.Find("/Canvas/PanelControl");
        for (var frame = 0; frame < 650 && GameObject.Find("Egg(Clone)") == null; frame++)
        {
            Engine.Step();
        }
        var egg = GameObject.Find("Egg(Clone)");
        Assert.Equal(2, panel.transform.childCount);
        Press(egg.transform.position);
        Engine.Release();
        Engine.Step();
        // A second press where the egg was must not count again: EggCount stays 1 and only EggText
        // is left under the panel.
        Press(egg.transform.position);
        Assert.Equal(1, panel.GetComponent<PanelControlCasualGame>().EggCount);
        Assert.Equal("1", GameObject.Find("EggText").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(1, panel.transform.childCount);
    }

    [Fact]
    public void CircleOrbitsFollowsTheDragAndGoesBackOnRelease()
    {
        var log = new StringWriter();
        // Debug.Log writes to the console, so redirecting it captures the script's log for the
        // last two asserts.
        Console.SetOut(log);
        var circle = GameObject.Find("C0");
        var centre = circle.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(0.1f, Vector3.Distance(centre, circle.transform.position), 3);
        // This is the camera distance the drag should keep; AssertOnRay checks that the circle
        // sits on the cursor ray at that distance.
        var distance = Vector3.Distance(circle.transform.position, Camera.main.transform.position);
        Press(circle.transform.position);
        Move(-5, 1);
        AssertOnRay(circle, -5, 1, distance);
        Engine.Release();
        Engine.Step();
        Assert.Equal(0.1f, Vector3.Distance(centre, circle.transform.position), 3);
        Assert.Contains("OMD", log.ToString());
        Assert.Contains("Name = C0", log.ToString());
    }

    [Fact]
    public void CubeFollowsTheDragAndStaysWhereReleased()
    {
        var cube = GameObject.Find("Cube");
        var distance = Vector3.Distance(cube.transform.position, Camera.main.transform.position);
        Press(cube.transform.position);
        Move(4, 1);
        AssertOnRay(cube, 4, 1, distance);
        Engine.Release();
        Engine.Step();
        // After release, moving the cursor must leave the cube where it was.
        Move(0, 0);
        AssertOnRay(cube, 4, 1, distance);
    }

    [Fact]
    public void DragDropShowsTheCirclesOnlyWhileEnabled()
    {
        // One frame first so DragDrop is marked seen; otherwise changing enabled sends no OnEnable
        // or OnDisable.
        Engine.Step();
        var dragDrop = GameObject.Find("Circles").GetComponent<DragDrop>();
        dragDrop.enabled = false;
        // Three nulls mean none of the circles is found while hidden.
        Assert.Equal(new GameObject[3], new[] { "C0", "C1", "C2" }.Select(GameObject.Find));
        dragDrop.enabled = true;
        Assert.DoesNotContain(null, new[] { "C0", "C1", "C2" }.Select(GameObject.Find));
    }

    [Fact]
    public void DropdownShowsBothValuesOrTheErrorWithoutASelection()
    {
        var sample = GameObject.Find("Dropdowns").GetComponent<DropdownSample>();
        GameObject.Find("Dropdowns/Dropdown").GetComponent<TMP_Dropdown>().value = 1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", GameObject.Find("Dropdowns/Text").GetComponent<TextMeshProUGUI>().text);
        GameObject.Find("DropdownWithPlaceholder").GetComponent<TMP_Dropdown>().value = 0;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n1 - 0", GameObject.Find("Dropdowns/Text").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void ShowHiderHidesCharacter0InSecondsDivisibleByThreeAndShowsItAgain()
    {
        var states = new List<(int Second, bool Shown)>();
        // About 4.5 s of real time, which spans at least three consecutive wall-clock seconds and
        // so at least one divisible by three.
        for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 4500; Thread.Sleep(20))
        {
            var second = DateTime.Now.Second;
            Engine.Step();
            // A sample counts only if the second did not change during the Step, so each state is
            // tied to the right second.
            if (second == DateTime.Now.Second)
            {
                states.Add((second, GameObject.Find("FindImageOther/Character0") != null));
            }
        }
        var hidden = states.FindIndex(s => !s.Shown);
        Assert.All(states, s => Assert.Equal(s.Second % 3 != 0, s.Shown));
        // A FindIndex result of -1, meaning no hidden sample, fails this check.
        Assert.InRange(hidden, 0, states.Count);
        Assert.Contains(states.Skip(hidden), s => s.Shown);
    }

    // Under PanelControl, its world and anchored heights differ.
    [Theory]
    [InlineData("Canvas")]
    [InlineData("PanelControl")]
    public void SparkFallsBelowItsTriggerLineAndIsPushedBackUp(string parent)
    {
        var spark = GameObject.Find("Spark");
        // SetParent keeps the local position, so under PanelControl (local y -2 under Canvas) the
        // spark's world y becomes -1, while its local y stays 1.
        spark.transform.SetParent(GameObject.Find(parent).transform);
        var line = spark.transform.position.y - 1;
        var heights = Enumerable.Range(0, 250).Select(frame =>
        {
            Engine.Step();
            return spark.transform.position.y;
        }).ToList();
        var firstBelow = heights.FindIndex(y => y < line);
        // Under gravity alone with 0.02 s steps, the drop after n frames is 9.81 × 0.0004 ×
        // n(n+1)/2, which is 0.99 at n 22 and 1.08 at n 23, so index 22 is the first below the
        // line.
        Assert.InRange(firstBelow, 0, 30);
        Assert.Contains(heights.Skip(firstBelow), y => y > line);
        // The spark never sinks more than half a unit below the line.
        Assert.InRange(heights.Min(), line - 0.5f, line);
        Assert.InRange(heights.Skip(firstBelow).Max(), line, line + 4);
    }
}
