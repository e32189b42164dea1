/*
 * Lets users choose, through preferences, a replacement for the object that each zone spawner of a
 * listed NPC spawns. At startup it adds a postfix to ZoneSpawner.Awake and creates one string
 * entry per NPC title, empty by default. Each scene initialization caches every loaded
 * SpawnableObject. When a spawner wakes, a non-empty entry for its object's title is matched
 * against the cached titles, and the spawner's object is swapped for the match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using MelonLoader;
using StressLevelZero.Data;
using StressLevelZero.Zones;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: MelonInfo(typeof(NPCReplacer.Core), NPCReplacer.BuildInfo.Name, NPCReplacer.BuildInfo.Version, NPCReplacer.BuildInfo.Author, NPCReplacer.BuildInfo.DownloadLink)]

namespace NPCReplacer {
    public class Core : MelonMod {
        #region Default NPC Names
        /// <summary>
        /// Titles that get a preference entry; the lookup in SwapSpawnedNPC is an exact,
        /// case-sensitive match against this list.
        /// </summary>
        private static readonly List<string> VanillaNPCs = new List<string>
        {
            "Null Body",
            "Crablet",
            "Crablet Plus",
            "Omni Projector",
            "Ford",
            "Ford EarlyExit",
            "Ford Early Exit Headset",
            "Ford VR Junkie",
            "Null Body Corrupted",
            "Null Rat",
            "Turret v4",
            "OmniTurret",
            "Omni Wrecker",
            "Ford Head",
        };
        #endregion
        
        /// <summary>
        /// Keyed by the same titles as VanillaNPCs; each value holds the replacement's title, or an
        /// empty string to leave the NPC unchanged.
        /// </summary>
        private static readonly Dictionary<string, MelonPreferences_Entry<string>> npcReplacements = new Dictionary<string, MelonPreferences_Entry<string>>();
        /// <summary>
        /// Cleared and refilled on every scene initialization, and searched by SwapSpawnedNPC for
        /// replacements.
        /// </summary>
        private static readonly List<SpawnableObject> availableSpawnables = new List<SpawnableObject>();

        public override void OnApplicationStart() {

            // The postfix is looked up by method name, so renaming SwapSpawnedNPC requires
            // changing this string.
            HarmonyInstance.Patch(typeof(ZoneSpawner).GetMethod("Awake"), postfix: typeof(Core).GetMethod("SwapSpawnedNPC").ToNewHarmonyMethod());

            var category = MelonPreferences.CreateCategory("NPCReplacements");

            foreach (var npc in VanillaNPCs) {
                // Dictionary.Add throws if VanillaNPCs contains the same title twice.
                var pref = category.CreateEntry<string>(npc, "");
                npcReplacements.Add(npc, pref);
            }
            MelonPreferences.Save();
        }
        
        public override void OnSceneWasInitialized(int buildIndex, string sceneName) {
            availableSpawnables.Clear();
            // FindObjectsOfTypeAll also returns loaded assets that are not placed in the scene.
            var spawnables = Resources.FindObjectsOfTypeAll<SpawnableObject>();
            foreach (var spawnable in spawnables)
                availableSpawnables.Add(spawnable);
        }

        public static void SwapSpawnedNPC(ZoneSpawner __instance)
        {
            if (__instance != null && __instance.spawnObject == null)
                return;
            var title = __instance.spawnObject.title;
            if (VanillaNPCs.Contains(title))
            {
                var pref = npcReplacements[title];
                if (pref.Value != string.Empty)
                {
                    // Both sides are lowercased and trimmed, so an entry of " crablet " matches
                    // the title "Crablet"; the first match in cache order wins.
                    var spawnable = availableSpawnables.FirstOrDefault(s => s.title.ToLower().Trim() == pref.Value.ToLower().Trim());

                    if (spawnable == null)
                    {
                        // With no match, the spawner keeps its original object.
                        MelonLogger.Error($"Failed to replace {title} with {pref.Value}, does {pref.Value} exist?");
                        return;
                    }
                    MelonLogger.Msg($"Replaced {title} with {pref.Value}");
                    __instance.spawnObject = spawnable;
                }
            }
        }
    }
}
