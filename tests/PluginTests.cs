/*
 * Loads the plug-in once, as the host does, then checks its effects through the stubs' recorders.
 * The startup callback must log the bank ID. Glue-gun shots must post the cancel and then the fart
 * in place of their own event, the grenade only the fart, and other events unchanged. LoadBNK is
 * reached by reflection.
 */
using System.Reflection;
using BepInEx;
using BepInEx.IL2CPP;
using Xunit;

public class PluginTests
{
    const uint Fart = 3413803844u, Cancel = AK.EVENTS.GLUEGUN_CHARGEUP_CANCEL;
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
    static readonly Type Plugin = Assembly.Load("CFoamFartSFX").GetTypes().Single(t => t.IsDefined(typeof(BepInPlugin)));

    // Harmony's patches are process-wide: loaded once, as the host does.
    static PluginTests() => ((BasePlugin)Activator.CreateInstance(Plugin)).Load();

    /// <summary>
    /// Returns the shared list itself, not a copy, so the next call empties results held from
    /// earlier.
    /// </summary>
    static List<uint> Posted(Action post)
    {
        AkSoundEnginePINVOKE.Posted.Clear();
        post();
        return AkSoundEnginePINVOKE.Posted;
    }

    [Fact]
    public void StartupLoadsTheBank()
    {
        var console = new StringWriter();
        // The stub logger writes straight to Console, so this captures the bank message.
        Console.SetOut(console);
        AssetShards.AssetShardManager.OnStartupAssetsLoaded.Invoke();
        Assert.Contains("Loaded bank [id: 1800912627]", console.ToString());
    }

    [Fact]
    public void GlueGunShotsPostTheFartAfterOneCancel()
    {
        // Neither shot's own event ID appears in the result.
        Assert.Equal([Cancel, Fart], Posted(new GlueGun().FireBurst));
        Assert.Equal([Cancel, Fart], Posted(new GlueGun().FireSingle));
    }

    [Fact]
    public void GrenadePostsTheFartWithoutCancelAndOtherEventsPass()
    {
        // A gun shot runs first, so the grenade check is made right after one.
        new GlueGun().FireSingle();
        Assert.Equal([Fart], Posted(() => AkSoundEngine.PostEvent(AK.EVENTS.GLUE_GRENADE_EXPLODE, null)));
        Assert.Equal([7u], Posted(() => AkSoundEngine.PostEvent(7, null)));
    }

    [Fact]
    public void LoadBNKLoadsAtEitherAlignmentAndRefusesOtherBytes()
    {
        MethodInfo loadBNK = Plugin.GetMethod("LoadBNK", Private);
        byte[] bank = Convert.FromBase64String((string)Plugin.GetField("FART_LAUNCHER_BANK", Private).GetValue(null));
        for (int pad = 0; pad < 8; pad++)
        {
            object[] args = [bank.Concat(new byte[pad]).ToArray(), null];
            Assert.True((bool)loadBNK.Invoke(null, args));
            Assert.Equal(1800912627u, args[1]);
        }
        // Sixteen zero bytes lack the BKHD tag, and LoadBNK must refuse them.
        Assert.False((bool)loadBNK.Invoke(null, [new byte[16], null]));
    }
}
