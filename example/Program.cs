// Plays BONEWORKS and MelonLoader: a zone spawner per title given.
#:project ../src/NPCReplacer/NPCReplacer.csproj
#:property PublishAot=false
using System.Reflection;
using MelonLoader;
using StressLevelZero.Data;
using StressLevelZero.Zones;

// Reads the NPCReplacer assembly's MelonInfo attribute to find the mod type, then builds that mod
// with its parameterless constructor.
var mod = (MelonMod)Activator.CreateInstance(Assembly.Load("NPCReplacer").GetCustomAttribute<MelonInfoAttribute>()!.SystemType)!;
mod.OnApplicationStart();
// There is one spawner per command-line title, and all are built before the scene hook runs.
var spawners = args.Select(title => new ZoneSpawner { spawnObject = new SpawnableObject { title = title } }).ToList();
mod.OnSceneWasInitialized(0, "Example");
foreach (var spawner in spawners) {
    // The title is read before Awake so that each line shows the old title and the one left after
    // Awake.
    var title = spawner.spawnObject.title;
    spawner.Awake();
    Console.WriteLine($"{title} -> {spawner.spawnObject.title}");
}
