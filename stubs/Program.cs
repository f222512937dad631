// Stands in for BONELAB and MelonLoader: loads the mod and plays typed frames.
using System;
using System.Linq;
using System.Reflection;
using BoneLib;
using BoneLib.BoneMenu;
using BoneLib.BoneMenu.Elements;
using MelonLoader;
using SLZ;
using SLZ.Rig;
using UnityEngine;

MelonMod.Load(Assembly.LoadFrom(args[0]));
MenuCategory menu = MenuManager.Categories[0];
PrintMenu();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words[0] == "toggle")
    {
        menu.Elements[int.Parse(words[1])].Toggle();
        PrintMenu();
        continue;
    }
    bool left = words[0] == "L";
    // Each line builds a fresh controller, unlike the game's lasting rig controllers, so state
    // between lines lives in the mod's statics.
    OpenController controller = new()
    {
        handedness = left ? Handedness.LEFT : Handedness.RIGHT,
        _processedIndex = float.Parse(words[1]),
        _processedMiddle = float.Parse(words[2]),
        _processedRing = float.Parse(words[3]),
        _processedPinky = float.Parse(words[4]),
        _bButtonDown = words.Contains("b")
    };
    (left ? Player.leftHand : Player.rightHand).heldObject = words.Contains("held") ? new GameObject() : null;
    controller.OnUpdate();
    Console.WriteLine($"index {controller._processedIndex} middle {controller._processedMiddle} ring {controller._processedRing} pinky {controller._processedPinky}");
}

void PrintMenu() => Console.WriteLine(string.Join("\n", menu.Elements.Select((e, i) => $"{i}: {e.Name} = {e.Value}")));
