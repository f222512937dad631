// Stands in for BoneLib and its BoneMenu.
using System;
using System.Collections.Generic;
using UnityEngine;
using BoneLib.BoneMenu.Elements;

namespace BoneLib
{
    public class Hand
    {
        public GameObject heldObject;
    }

    public static class Player
    {
        public static readonly Hand leftHand = new(), rightHand = new();

        public static GameObject GetObjectInHand(Hand hand) => hand.heldObject;
    }
}

namespace BoneLib.BoneMenu
{
    public static class MenuManager
    {
        public static readonly List<MenuCategory> Categories = [];

        /// <summary>
        /// Both colors here are ignored, while BoneMenu uses them to tint the category and element
        /// names.
        /// </summary>
        public static MenuCategory CreateCategory(string name, Color color)
        {
            Categories.Add(new() { Name = name });
            return Categories[^1];
        }
    }
}

namespace BoneLib.BoneMenu.Elements
{
    public class MenuCategory
    {
        public string Name;
        public readonly List<BoolElement> Elements = [];

        public void CreateBoolElement(string name, Color color, bool startValue, Action<bool> callback) => Elements.Add(new BoolElement { Name = name, Value = startValue, Callback = callback });
    }

    public class BoolElement
    {
        public string Name;
        public bool Value;
        public Action<bool> Callback;

        public void Toggle()
        {
            Value = !Value;
            Callback(Value);
        }
    }
}
