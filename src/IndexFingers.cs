/*
 * Adjusts the finger curl values a controller reports, through a Harmony postfix that runs after
 * each OpenController.OnUpdate. A menu category created at load sets three static flags, which the
 * postfix reads on every update. Per-hand state lives in static Vector2 fields, with x for the
 * left hand and y for the right, so both controllers share one patch class. On each update the
 * postfix may reroll the ring and pinky limits and toggle a middle-finger limit on a button press,
 * then clamps the four processed curl values.
 */
using System;
using UnityEngine;
using MelonLoader;
using BoneLib;
using HarmonyLib;
using SLZ.Rig;
using SLZ;
using Physics = UnityEngine.Physics;
using BoneLib.BoneMenu;
using BoneLib.BoneMenu.Elements;

namespace IndexFingers
{
    public class IndexFingers : MelonMod
    {
        /// <summary>
        /// Menu toggles; each starts true, matching the default passed to its bool element.
        /// </summary>
        public static bool middleEnabled = true, closedHandFingerEnabled = true, movingFingersEnabled = true;

        public override void OnInitializeMelon()
        {
            MenuCategory IndexFingersCategory = MenuManager.CreateCategory("IndexFingers", Color.white);
            IndexFingersCategory.CreateBoolElement("Middle Finger Toggling", Color.white, true, (b) => middleEnabled = b);
            IndexFingersCategory.CreateBoolElement("Moving Finger Offset", Color.white, true, (b) => movingFingersEnabled = b);
            IndexFingersCategory.CreateBoolElement("Grabbed Finger Offset", Color.white, true, (b) => closedHandFingerEnabled = b);
        }

        [HarmonyPatch(typeof(OpenController), "OnUpdate")]
        public static class ControllerPatch
        {
            /// <summary>
            /// previousValues holds the middle curl seen on the last update, before this patch
            /// rewrites it; ringsMax and pinkysMax cap curl per hand; middleFingerUsage is 1 while
            /// that hand's middle-finger limit is toggled on.
            /// </summary>
            public static Vector2 previousValues, ringsMax = Vector2.one, pinkysMax = Vector2.one, middleFingerUsage;

            public static void Postfix(OpenController __instance)
            {
                bool isLeft = __instance.handedness == Handedness.LEFT;
                if (isLeft)
                {
                    // Fires only on the update where the middle curl first reaches exactly 1, so
                    // each new full grip draws one new cap, for example a ring cap of 0.93 that
                    // leaves the ring finger slightly open until the next full close. Turning the
                    // flag off resets the caps to 1 only at the next such close.
                    if(previousValues.x != 1f && __instance._processedMiddle == 1f)
                    {
                        if (closedHandFingerEnabled)
                        {
                            ringsMax.x = UnityEngine.Random.Range(0.9f, 1f);
                            pinkysMax.x = UnityEngine.Random.Range(0.8f, 1f);
                        }
                        else
                        {
                            ringsMax.x = 1f;
                            pinkysMax.x = 1f;
                        }
                    }
                    // The B button flips the limit only while this hand holds nothing.
                    if (__instance._bButtonDown && Player.GetObjectInHand(Player.leftHand) == null)
                        if (middleFingerUsage.x == 1f)
                            middleFingerUsage.x = 0f;
                        else
                            middleFingerUsage.x = 1f;
                    // Stored before the clamping below, so the edge test compares raw curls rather
                    // than rewritten ones.
                    previousValues.x = __instance._processedMiddle;
                }
                else
                {
                    if (previousValues.y != 1f && __instance._processedMiddle == 1f)
                    {
                        if (closedHandFingerEnabled)
                        {
                            ringsMax.y = UnityEngine.Random.Range(0.9f, 1f);
                            pinkysMax.y = UnityEngine.Random.Range(0.8f, 1f);
                        }
                        else
                        {
                            ringsMax.y = 1f;
                            pinkysMax.y = 1f;
                        }
                    }
                    if (__instance._bButtonDown && Player.GetObjectInHand(Player.rightHand) == null)
                        if (middleFingerUsage.y == 1f)
                            middleFingerUsage.y = 0f;
                        else
                            middleFingerUsage.y = 1f;
                    previousValues.y = __instance._processedMiddle;
                }

                float maxRing     = isLeft ? ringsMax.x : ringsMax.y;
                float maxPinky    = isLeft ? pinkysMax.x : pinkysMax.y;
                // The middle cap is 0.1 only when this hand's toggle is on and middleEnabled is
                // set; with the 0.1 floor, the middle finger is then pinned at exactly 0.1.
                float middleMax   = (isLeft ? middleFingerUsage.x == 1 : middleFingerUsage.y == 1) ? middleEnabled ? 0.1f : 1 : 1;

                // With moving offsets on, the square root curls the middle ahead of the input
                // (0.25 becomes 0.5), while squaring makes the pinky lag (0.5 becomes 0.25). Every
                // curl is floored at 0.1.
                __instance._processedMiddle = movingFingersEnabled ? Mathf.Clamp(Mathf.Sqrt(__instance._processedMiddle),0.1f,middleMax) : Mathf.Clamp(__instance._processedMiddle,0.1f,middleMax);
                __instance._processedIndex  = Mathf.Clamp(__instance._processedIndex, 0.1f, 1f);
                __instance._processedRing   = Mathf.Clamp(__instance._processedRing, 0.1f, maxRing);
                __instance._processedPinky  = movingFingersEnabled ? Mathf.Clamp(Mathf.Pow(__instance._processedPinky,2), 0.1f, maxPinky) : Mathf.Clamp(__instance._processedPinky, 0.1f, maxPinky);
            }
        }
    }
    public static class BuildInfo
    {
        public const string Name = "IndexFingers"; // Name of the Mod.  (MUST BE SET)
        public const string Author = "ModAuthor"; // Author of the Mod.  (Set as null if none)
        public const string Company = null; // Company that made the Mod.  (Set as null if none)
        public const string Version = "2.0.0"; // Version of the Mod.  (MUST BE SET)
        public const string DownloadLink = null; // Download Link for the Mod.  (Set as null if none)
    }
}
