// Stand-in for the game and its IL2CPP types.
namespace Il2CppSystem
{
    public class Action(System.Action action)
    {
        public static implicit operator Action(System.Action action) => new(action);

        public static Action operator +(Action a, Action b) => a == null ? b : new((System.Action)a.Invoke + b.Invoke);

        public void Invoke() => action();
    }
}

namespace AssetShards
{
    public static class AssetShardManager
    {
        public static Il2CppSystem.Action OnStartupAssetsLoaded;
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Empty here, unlike Unity's GameObject, which has a name, a transform and components.
    /// </summary>
    public class GameObject { }
}

namespace AK
{
    // Each ID is the 32-bit FNV-1 hash of the lower-case event name.
    public static class EVENTS
    {
        public const uint
            GLUEGUN_BURST_05 = 1513728699,
            GLUEGUN_BURST_06 = 1513728696,
            GLUEGUN_BURST_07 = 1513728697,
            GLUEGUN_BURST_08 = 1513728694,
            GLUEGUN_BURST_09 = 1513728695,
            GLUEGUN_BURST_10 = 1530506257,
            GLUEGUN_BURST_11 = 1530506256,
            GLUEGUN_BURST_12 = 1530506259,
            GLUEGUN_SINGLE_SHOT = 2551589822,
            GLUEGUN_CHARGEUP_CANCEL = 3168074661,
            GLUE_GRENADE_EXPLODE = 2646542423;
    }
}

public class CellSoundPlayer
{
    public void Post(uint eventID, bool stopPrevious) => AkSoundEnginePINVOKE.CSharp_PostEvent__SWIG_5(eventID);
}

public class GlueGun
{
    public CellSoundPlayer Sound = new();

    public void FireBurst() => Sound.Post(AK.EVENTS.GLUEGUN_BURST_05, false);

    public void FireSingle() => Sound.Post(AK.EVENTS.GLUEGUN_SINGLE_SHOT, false);
}
