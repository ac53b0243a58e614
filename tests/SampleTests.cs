/*
 * Covers the smaller scripts: the link buttons, the dropdown sample, the back-and-forth mover and
 * the mouse tracker that leaves holes on what it hits.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

public class SampleTests : EngineTest
{
    [Fact]
    public void EachLinkButtonHandsItsAddressOn()
    {
        // The three link methods are observed through standard output, where each one writes one
        // address line in call order.
        var url = Open<URL>(1);
        var printed = new StringWriter();
        var console = Console.Out;
        // Console output is restored in finally, so a failing call cannot leave later tests
        // writing into this buffer.
        Console.SetOut(printed);
        try
        {
            url.vk();
            url.mshp();
            url.discrod();
        }
        finally { Console.SetOut(console); }
        // Split yields a fourth, empty entry because the last line ends with a newline.
        Assert.Equal(new[] { "https://vk.com/example_author", "https://informatics.ru/", "https://discordapp.com/users/000000000000000000/", "" }, printed.ToString().Split(Environment.NewLine));
    }

    [Fact]
    public void TheDropdownSampleShowsBothPicksOrAnErrorWhenThePlaceholderOneIsUnpicked()
    {
        var sample = Open<DropdownSample>(0);
        var text = Field<TextMeshProUGUI>(sample, "text");
        // A value of -1 on the placeholder dropdown means nothing is picked and gives the error
        // text. At 0 the message lists the other dropdown's value first: "2 - 0".
        Field<TMP_Dropdown>(sample, "dropdownWithoutPlaceholder").value = 2;
        Field<TMP_Dropdown>(sample, "dropdownWithPlaceholder").value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
        Field<TMP_Dropdown>(sample, "dropdownWithPlaceholder").value = 0;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 0", text.text);
    }

    [Fact]
    public void PingPongMoveGoesFromAToBAndBackAndFacesItsWay()
    {
        var mover = Open<PingPongMove>(0);
        (mover.a, mover.b) = (new GameObject("a").transform, new GameObject("b").transform);
        mover.b.position = new Vector3(10f, 0f, 0f);
        // At speed 0.5, 60 frames carry the mover from 0 to x 5 and 120 frames to 10, so one leg
        // takes 120 frames.
        mover.speed = 0.5f;
        mover.faceMovementDirection = true;

        Frames(60);
        Assert.Equal((5f, 0f), (mover.transform.position.x, mover.transform.localRotation.eulerAngles.y));
        Frames(60);
        Assert.Equal(10f, mover.transform.position.x, 0.001f);
        // 30 frames into the way back it is at 7.5, and since it faces its direction it is turned
        // 180 degrees about y.
        Frames(30);
        Assert.Equal((7.5f, 180f), (mover.transform.position.x, mover.transform.localRotation.eulerAngles.y));
        // With facing off, 120 more frames carry it 90 frames back to 0 and 30 out to 2.5, and the
        // rotation stays at 180.
        mover.faceMovementDirection = false;
        Frames(120);
        Assert.Equal((2.5f, 180f), (MathF.Round(mover.transform.position.x, 3), mover.transform.localRotation.eulerAngles.y));
    }

    [Fact]
    public void TheMouseLeavesAHoleOnAHitTargetForFiveSecondsAndNoneElsewhere()
    {
        var tracker = Open<TrackMouse>(0);
        // The camera sits at z -10 and the hole template starts inactive, so only holes the
        // tracker makes are found by tag.
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        var hole = new GameObject("hole") { tag = "Hole" };
        hole.AddComponent<SpriteRenderer>();
        hole.SetActive(false);
        tracker.bulletHole = hole;
        GameObject Thing(string layer, float x)
        {
            var thing = new GameObject(layer) { layer = LayerMask.NameToLayer(layer) };
            thing.transform.position = new Vector3(x, 0f, 0f);
            thing.AddComponent<Collider2D>();
            thing.AddComponent<SpriteRenderer>().sortingOrder = 3;
            return thing;
        }
        var decoy = Thing("Decoy", 0f);
        Thing("Ground", 4f);

        Host.Frame();
        // The top-right pixel of 1920 by 1080 maps to (5 * 1920 / 1080, 5) at z -9. So 540 pixels
        // span 5 units, 108 pixels per unit, and the clicks below are offset in whole units.
        Input.mousePosition = new Vector3(1920f, 1080f, 0f);
        Host.Frame();
        Assert.False(Cursor.visible);
        Assert.Equal(new Vector3(5f * 1920f / 1080f, 5f, -9f), tracker.transform.position);
        // Clicks 4 units right, on Ground, and 2 units right, on nothing, make no hole.
        foreach (var x in new[] { 960f + 4f * 108f, 960f + 2f * 108f })
        {
            Input.mousePosition = new Vector3(x, 540f, 0f);
            Host.Frame(KeyCode.Mouse0);
            Host.Frame();
        }
        Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));

        // A click at the centre hits the Decoy. One hole appears, parented to it and sorted one
        // above its sprite, going from 3 to 4.
        Input.mousePosition = new Vector3(960f, 540f, 0f);
        Host.Frame(KeyCode.Mouse0);
        var made = Assert.Single(GameObject.FindGameObjectsWithTag("Hole"));
        Assert.Same(decoy.transform, made.transform.parent);
        Assert.Equal(4, made.GetComponent<SpriteRenderer>().sortingOrder);
        // The hole lasts 299 frames and is gone on the 300th.
        Frames(299);
        Assert.Single(GameObject.FindGameObjectsWithTag("Hole"));
        Frames(1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Hole"));
    }
}
