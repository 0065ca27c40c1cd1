/*
 * Replaces the glue gun's burst, single-shot and glue grenade sound events with a fixed event ID,
 * and loads an embedded sound bank at startup. Load applies the Harmony patches and registers a
 * callback that decodes and loads the bank once startup assets are ready. The fire prefixes record
 * the firing gun in a shared static field. The PostEvent prefix rewrites any matching event ID
 * and, if a gun was recorded, posts a charge-up cancel on it and clears the field.
 */
using System;
using System.Runtime.InteropServices;
using BepInEx;
using BepInEx.IL2CPP;
using HarmonyLib;
using AssetShards;
using UnityEngine;

namespace CFoamFartSFX;

partial class MainPlugin : BasePlugin
{
    /// <summary>
    /// Event IDs to redirect; they are matched by a linear scan, so their order does not matter.
    /// </summary>
    private static readonly uint[] replaceIDS = {
        AK.EVENTS.GLUEGUN_BURST_05,
        AK.EVENTS.GLUEGUN_BURST_06,
        AK.EVENTS.GLUEGUN_BURST_07,
        AK.EVENTS.GLUEGUN_BURST_08,
        AK.EVENTS.GLUEGUN_BURST_09,
        AK.EVENTS.GLUEGUN_BURST_10,
        AK.EVENTS.GLUEGUN_BURST_11,
        AK.EVENTS.GLUEGUN_BURST_12,
        AK.EVENTS.GLUEGUN_SINGLE_SHOT,
        AK.EVENTS.GLUE_GRENADE_EXPLODE
    };

    public override void Load()
    {
        new Harmony(GUID).PatchAll();
        AssetShards.AssetShardManager.OnStartupAssetsLoaded += (Il2CppSystem.Action)(new Action(OnStartupAssetsLoaded));
    }

    [HarmonyPrefix]
    [HarmonyPatch(typeof(GlueGun), nameof(GlueGun.FireBurst))]
    private static void FireBurstPrefix(GlueGun __instance)
    {
        // Set before the original method runs, so a listed event posted afterwards can find this
        // gun.
        glueGun = __instance;
    }

    [HarmonyPrefix]
    [HarmonyPatch(typeof(GlueGun), nameof(GlueGun.FireSingle))]
    private static void FireSinglePrefix(GlueGun __instance)
    {
        glueGun = __instance;
    }

    [HarmonyPrefix]
    [HarmonyPatch(typeof(AkSoundEnginePINVOKE), nameof(AkSoundEnginePINVOKE.CSharp_PostEvent__SWIG_3))]
    [HarmonyPatch(typeof(AkSoundEnginePINVOKE), nameof(AkSoundEnginePINVOKE.CSharp_PostEvent__SWIG_5))]
    private static void PlaySoundEventFromID(ref uint jarg1)
    {
        for (int i = 0; i < replaceIDS.Length; i++)
        {
            if (jarg1 == replaceIDS[i])
            {
                // The new ID is written through the ref argument, so the native call receives it
                // instead of the original.
                jarg1 = 3413803844u;
                if (glueGun != null)
                {
                    glueGun.Sound.Post(AK.EVENTS.GLUEGUN_CHARGEUP_CANCEL, stopPrevious: true);
                    // Cleared so that the cancel is posted at most once per recorded shot.
                    glueGun = null;
                }
                break;
            }
        }
    }

    private void OnStartupAssetsLoaded()
    {
        byte[] bankBytes = Convert.FromBase64String(FART_LAUNCHER_BANK);

        if (LoadBNK(bankBytes, out uint id))
            Log.LogInfo($"Loaded bank [id: {id}]");
    }

    private static bool LoadBNK(byte[] bytes, out uint bnkID)
    {
        try
        {
            uint size = (uint)bytes.Length;

            // Need to manually pin managed array so the garbage collector won't move it
            GCHandle h = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            IntPtr ptr = h.AddrOfPinnedObject();

            // Wwise needs 16 byte alignment, realign manually
            if ((ptr.ToInt64() & 0xf) != 0)
            {
                // The 16 extra bytes leave room to shift the data forward to an aligned address
                // inside the new array.
                byte[] realignBytes = new byte[bytes.Length + 16];
                IntPtr realignedPtr = GCHandle.Alloc(realignBytes, GCHandleType.Pinned).AddrOfPinnedObject();
                int offset = 0;
                if ((realignedPtr.ToInt64() & 0xf) != 0)
                {
                    // Rounds up to the next multiple of 16. For example, an address ending in 0x09
                    // plus 0xf gives 0x18, which masks to 0x10, so the offset is 7.
                    long aligned = (realignedPtr.ToInt64() + 0xf) & ~0xf;
                    offset = (int)(aligned - realignedPtr.ToInt64());
                    realignedPtr = new IntPtr(aligned);
                }

                Array.Copy(bytes, 0, realignBytes, offset, bytes.Length);
                ptr = realignedPtr;
                // The original array is no longer passed on, so its pin is released.
                h.Free();
            }

            // size is still the original length, because the padding bytes are not part of the
            // bank.
            AKRESULT result = AkSoundEngine.LoadBank(ptr, size, out bnkID);
            return result == AKRESULT.AK_Success;

        }
        catch (Exception)
        {
            // An out parameter must be assigned even when an exception is thrown.
            bnkID = 0;
            return false;
        }
    }
}
