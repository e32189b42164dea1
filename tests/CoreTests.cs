/*
 * Runs the NPCReplacer core against the stubs. The static constructor writes a preferences file
 * and calls startup once, before any test. One test checks the file that startup saves, and
 * another checks which spawners Awake swaps.
 */
using System.IO;
using NPCReplacer;
using StressLevelZero.Data;
using StressLevelZero.Zones;
using Xunit;

public class CoreTests {
    static CoreTests() {
        Directory.CreateDirectory("UserData");
        // Ford is set to a padded, lower-case name, while Crablet names Gman, for which no
        // spawnable is built.
        File.WriteAllText("UserData/MelonPreferences.cfg", "[NPCReplacements]\nFord = \" null body \"\nCrablet = \"Gman\"\n");
        new Core().OnApplicationStart();
    }

    [Fact]
    public void SavesAnEmptyEntryPerVanillaNPCKeepingTheUsersValues() {
        var lines = File.ReadAllLines("UserData/MelonPreferences.cfg");
        Assert.Equal(15, lines.Length);
        Assert.Contains("Ford = \" null body \"", lines);
        Assert.Contains("\"Omni Wrecker\" = \"\"", lines);
    }

    [Fact]
    public void SwapsAWakingVanillaNPCForTheSpawnableOfTheTitleSet() {
        // Ford's " null body " must match this title, while Crablet's Gman matches nothing, so
        // Crablet keeps its own title.
        new SpawnableObject { title = "Null Body" };
        var ford = new ZoneSpawner { spawnObject = new SpawnableObject { title = "Ford" } };
        var crablet = new ZoneSpawner { spawnObject = new SpawnableObject { title = "Crablet" } };
        new Core().OnSceneWasInitialized(0, "Test");
        ford.Awake();
        crablet.Awake();
        Assert.Equal("Null Body", ford.spawnObject.title);
        Assert.Equal("Crablet", crablet.spawnObject.title);
    }
}
