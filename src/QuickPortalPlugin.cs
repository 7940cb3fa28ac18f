/*
 * Speeds up the local player's teleport by pushing the game's private teleport timer ahead each
 * frame. Awake binds two settings and, when a graphics device exists, applies the patch. The
 * prefix then runs before Player.UpdateTeleport, reads the settings on every call, and advances
 * the timer in two phases: up to the 2-second move point, and, for distant teleports, on to the
 * 8-second minimum.
 */
using System;
using System.Reflection;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using UnityEngine.Rendering;

namespace QuickPortal
{
    [BepInPlugin(GUID, NAME, VERSION)]
    public class QuickPortalPlugin : BaseUnityPlugin
    {
        public const string GUID = "com.obdenia.quickportal";
        public const string NAME = "Quick Portal";
        public const string VERSION = "1.0.0";

        public static ConfigEntry<float> MoveAfter;
        public static ConfigEntry<float> MinTotal;

        private void Awake()
        {
            MoveAfter = Config.Bind("Teleport", "MoveAfterSeconds", 1f,
                "Seconds of fade before you are moved (the game's own is 2). Below 1 the move can happen before the screen is fully black.");
            MinTotal = Config.Bind("Teleport", "MinimumSeconds", 2.5f,
                "Shortest total time of a long-distance teleport (the game's own is 8). It still waits until the destination is loaded.");

            if (SystemInfo.graphicsDeviceType == GraphicsDeviceType.Null) return; // dedicated server

            new Harmony(GUID).PatchAll(Assembly.GetExecutingAssembly());
            Logger.LogInfo(NAME + " " + VERSION + " loaded.");
        }
    }

    [HarmonyPatch(typeof(Player), "UpdateTeleport")]
    public static class TeleportPatch
    {
        private const float GameMove = 2f;
        private const float GameMin = 8f;

        /// <summary>
        /// Reference private Player fields, so the prefix can read and write them directly.
        /// </summary>
        private static readonly AccessTools.FieldRef<Player, bool> Teleporting =
            AccessTools.FieldRefAccess<Player, bool>("m_teleporting");
        private static readonly AccessTools.FieldRef<Player, bool> Distant =
            AccessTools.FieldRefAccess<Player, bool>("m_distantTeleport");
        private static readonly AccessTools.FieldRef<Player, float> Timer =
            AccessTools.FieldRefAccess<Player, float>("m_teleportTimer");

        [HarmonyPrefix]
        public static void Prefix(Player __instance, float dt)
        {
            try
            {
                if (__instance != Player.m_localPlayer || !Teleporting(__instance) || dt <= 0f) return;

                float move = Mathf.Clamp(QuickPortalPlugin.MoveAfter.Value, 0.25f, GameMove);
                // The clamps keep min - move at least 0.25, so neither divisor below can be zero.
                float min = Mathf.Clamp(QuickPortalPlugin.MinTotal.Value, move + 0.25f, GameMin);
                float timer = Timer(__instance);
                float hold = 0f;

                // The extra time per frame is dt times the speed-up minus one. With move 1, hold
                // is dt, and with min 2.5 the second factor is 6/1.5 - 1 = 3. The cap stops timer
                // + hold + dt passing each phase end.
                if (timer < GameMove)
                    hold = Mathf.Min(dt * (GameMove / move - 1f), Mathf.Max(0f, GameMove - timer - dt));
                else if (timer < GameMin && Distant(__instance))
                    hold = Mathf.Min(dt * ((GameMin - GameMove) / (min - move) - 1f), Mathf.Max(0f, GameMin - timer - dt));

                // The timer is only ever written forward.
                if (hold > 0f) Timer(__instance) = timer + hold;
            }
            catch (Exception) { }
        }
    }
}
