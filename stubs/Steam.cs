// Stand-in for the Steam service (not rebuilt): achievements are recorded as unlocked, once; there
// is no Steam client, so Initialized stays false unless the host says otherwise.
using System.Collections.Generic;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public static bool Initialized;
    /// <summary>The achievements unlocked in this run, in order.</summary>
    public static readonly List<string> achievements = new List<string>();

    public void Achieve(string name)
    {
        if (!achievements.Contains(name)) achievements.Add(name);
    }
}

namespace Steamworks
{
    public static class SteamFriends
    {
        public static string PersonaName = "Player";
        public static string GetPersonaName() => PersonaName;
    }
}
