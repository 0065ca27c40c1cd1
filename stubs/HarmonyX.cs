// Stand-in for HarmonyX: PatchAll hands each prefix's targets on to Lib.Harmony.
extern alias LibHarmony;
using System.Reflection;

namespace HarmonyLib;

public class HarmonyPrefix : Attribute { }

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class HarmonyPatch(Type type, string method) : Attribute
{
    public readonly MethodInfo Original = type.GetMethod(method);
}

public class Harmony(string id)
{
    private readonly LibHarmony::HarmonyLib.Harmony harmony = new(id);

    /// <summary>
    /// Only non-public static HarmonyPrefix methods are patched; HarmonyX also takes public ones
    /// and postfixes.
    /// </summary>
    public void PatchAll()
    {
        foreach (Type type in Assembly.GetCallingAssembly().GetTypes())
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
                if (method.IsDefined(typeof(HarmonyPrefix)))
                    foreach (HarmonyPatch patch in method.GetCustomAttributes<HarmonyPatch>())
                        harmony.Patch(patch.Original, new LibHarmony::HarmonyLib.HarmonyMethod(method));
    }
}
