// Stand-in for MelonLoader.
using System;
using System.IO;
using System.Reflection;
using HarmonyLib;
using Tomlyn;
using Tomlyn.Model;

namespace MelonLoader {
    public class MelonInfoAttribute : Attribute {
        public readonly Type SystemType;

        public MelonInfoAttribute(Type type, string name, string version, string author, string downloadLink) => SystemType = type;
    }

    public abstract class MelonMod {
        public readonly Harmony HarmonyInstance = new Harmony("MelonLoader");

        public virtual void OnApplicationStart() { }

        public virtual void OnSceneWasInitialized(int buildIndex, string sceneName) { }
    }

    public static class MelonPreferences {
        private const string FilePath = "UserData/MelonPreferences.cfg";
        private static readonly TomlTable categories = File.Exists(FilePath) ? TomlSerializer.Deserialize<TomlTable>(File.ReadAllText(FilePath)) : new TomlTable();

        public static MelonPreferences_Category CreateCategory(string identifier) {
            if (!categories.TryGetValue(identifier, out var entries))
                categories[identifier] = entries = new TomlTable();
            return new MelonPreferences_Category { entries = (TomlTable)entries };
        }

        public static void Save() {
            Directory.CreateDirectory("UserData");
            File.WriteAllText(FilePath, TomlSerializer.Serialize(categories));
        }
    }

    public class MelonPreferences_Category {
        internal TomlTable entries;

        public MelonPreferences_Entry<T> CreateEntry<T>(string identifier, T default_value) {
            if (!entries.TryGetValue(identifier, out var value))
                entries[identifier] = value = default_value;
            return new MelonPreferences_Entry<T> { Value = (T)value };
        }
    }

    public class MelonPreferences_Entry<T> {
        public T Value;
    }

    public static class MelonLogger {
        public static void Msg(string txt) => Console.WriteLine(txt);

        /// <summary>
        /// Errors print to the console just like Msg here, whereas MelonLoader's logger adds colour
        /// and a mod prefix.
        /// </summary>
        public static void Error(string txt) => Console.WriteLine(txt);
    }

    public static class HarmonyExtensions {
        public static HarmonyMethod ToNewHarmonyMethod(this MethodInfo methodInfo) => new HarmonyMethod(methodInfo);
    }
}
