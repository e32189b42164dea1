/*
 * Constant metadata (name and version) passed to the MelonInfo attribute that registers the mod.
 */
namespace NPCReplacer
{
    public static class BuildInfo
    {
        public const string Name = "NPCReplacer";
        public const string Author = "velvato";
        public const string Company = null;
        public const string Version = "1.0.1";
        public const string DownloadLink = null;
    }
}
