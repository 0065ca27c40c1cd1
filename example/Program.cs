// The host's part: BepInEx loads the plug-in, the game loads its assets and fires.
using System.Reflection;
using BepInEx;
using BepInEx.IL2CPP;

Type plugin = Assembly.Load("CFoamFartSFX").GetTypes().Single(t => t.IsDefined(typeof(BepInPlugin)));
((BasePlugin)Activator.CreateInstance(plugin)).Load();
AssetShards.AssetShardManager.OnStartupAssetsLoaded.Invoke();

new GlueGun().FireBurst();
new GlueGun().FireSingle();
AkSoundEngine.PostEvent(AK.EVENTS.GLUE_GRENADE_EXPLODE, new UnityEngine.GameObject());
Console.WriteLine($"Posted events: {string.Join(", ", AkSoundEnginePINVOKE.Posted)}");
