/*
 * Drives the IndexFingers mod through the stubs: each test sends single frames through the
 * Harmony-patched OpenController.OnUpdate and flips mod settings with BoneMenu toggles picked by
 * element index. xUnit makes a new instance per test, so the constructor resets the mod's statics,
 * strips old patches and loads the mod afresh.
 */
using System.Linq;
using BoneLib;
using BoneLib.BoneMenu;
using BoneLib.BoneMenu.Elements;
using HarmonyLib;
using MelonLoader;
using SLZ;
using SLZ.Rig;
using UnityEngine;
using Xunit;
using static IndexFingers.IndexFingers;
using static IndexFingers.IndexFingers.ControllerPatch;
using static SLZ.Handedness;

public class IndexFingersTests
{
    readonly MenuCategory menu;

    public IndexFingersTests()
    {
        // UnpatchAll without an owner id removes every Harmony patch, so loading again does not
        // stack the mod's patches.
        new Harmony("tests").UnpatchAll();
        middleEnabled = closedHandFingerEnabled = movingFingersEnabled = true;
        previousValues = middleFingerUsage = default;
        ringsMax = pinkysMax = Vector2.one;
        MelonMod.Load(typeof(ControllerPatch).Assembly);
        // Categories is static and every Load appends one, so the newest is this test's.
        menu = MenuManager.Categories[^1];
    }

    static float[] Frame(Handedness hand, float index, float middle, float ring, float pinky, bool b = false)
    {
        OpenController c = new() { handedness = hand, _processedIndex = index, _processedMiddle = middle, _processedRing = ring, _processedPinky = pinky, _bButtonDown = b };
        c.OnUpdate();
        return new[] { c._processedIndex, c._processedMiddle, c._processedRing, c._processedPinky };
    }

    [Fact]
    public void MenuHasThreeTogglesOn()
    {
        Assert.Equal("IndexFingers", menu.Name);
        // Element order sets the indices used below: 0 middle toggling, 1 moving offset, 2 grabbed
        // offset.
        Assert.Equal(new[] { "Middle Finger Toggling True", "Moving Finger Offset True", "Grabbed Finger Offset True" }, menu.Elements.Select(e => e.Name + " " + e.Value));
    }

    [Fact]
    public void FingersAreShaped()
    {
        Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0.25f }, Frame(LEFT, 0.5f, 0.25f, 0.5f, 0.5f));
        Assert.Equal(new[] { 0.1f, 0.5f, 0.1f, 0.1f }, Frame(LEFT, 0, 0.25f, 0, 0.3f));
        menu.Elements[1].Toggle();
        Assert.Equal(new[] { 0.5f, 0.25f, 0.5f, 0.5f }, Frame(LEFT, 0.5f, 0.25f, 0.5f, 0.5f));
    }

    [Fact]
    public void ClosedHandCapsRingAndPinky()
    {
        float[] closed = Frame(LEFT, 1, 1, 1, 1);
        Assert.True(closed[2] is >= 0.9f and < 1);
        Assert.True(closed[3] is >= 0.8f and < 1);
        // Repeating the frame must give the same capped values.
        Assert.Equal(closed, Frame(LEFT, 1, 1, 1, 1));
        menu.Elements[2].Toggle();
        Assert.Equal(new[] { 1f, 1, 1, 1 }, Frame(RIGHT, 1, 1, 1, 1));
    }

    [Fact]
    public void BFlipsMiddleFingerOfEmptyHand()
    {
        Assert.Equal(0.1f, Frame(LEFT, 1, 1, 1, 1, true)[1]);
        Assert.Equal(1f, Frame(RIGHT, 1, 1, 1, 1)[1]);
        Player.leftHand.heldObject = new GameObject();
        Assert.Equal(0.1f, Frame(LEFT, 1, 1, 1, 1, true)[1]);
        menu.Elements[0].Toggle();
        Assert.Equal(1f, Frame(LEFT, 1, 1, 1, 1)[1]);
        menu.Elements[0].Toggle();
        Player.leftHand.heldObject = null;
        // With B down on the empty hand again, the middle finger reads 1 after the earlier 0.1
        // readings.
        Assert.Equal(1f, Frame(LEFT, 1, 1, 1, 1, true)[1]);
    }
}
