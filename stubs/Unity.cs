// Stand-in for BONEWORKS and its Unity engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        /// <summary>
        /// Objects are never pruned from this list, so they stay findable, unlike destroyed Unity
        /// objects.
        /// </summary>
        internal static readonly List<Object> Live = new List<Object>();

        public Object() => Live.Add(this);
    }

    public static class Resources {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.Live.OfType<T>().ToArray();
    }
}

namespace StressLevelZero.Data {
    public class SpawnableObject : UnityEngine.Object {
        public string title;
    }
}

namespace StressLevelZero.Zones {
    public class ZoneSpawner : UnityEngine.Object {
        public Data.SpawnableObject spawnObject;

        public void Awake() { }
    }
}
