// Stand-in for BepInEx IL2CPP.
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string Name { get; }

        /// <summary>
        /// The GUID and Version are dropped here; the real BepInEx attribute keeps both as
        /// properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public BepInEx.Logging.ManualLogSource Log { get; }

        protected BasePlugin() => Log = new(GetType().GetCustomAttribute<BepInPlugin>().Name);

        public abstract void Load();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");
    }
}
