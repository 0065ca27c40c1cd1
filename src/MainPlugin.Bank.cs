using BepInEx;

namespace CFoamFartSFX;

[BepInPlugin(GUID, "CFoamFartSFX", "1.0.0")]
partial class MainPlugin
{
    private const string GUID = "CFoamFartSFX";

    private static GlueGun glueGun;

    // Placeholder bank "fart_launcher": a BKHD header and one HIRC Event, 3413803844, with no audio.
    private const string FART_LAUNCHER_BANK = "QktIRAgAAACHAAAA875Xa0hJUkMOAAAAAQAAAAQFAAAARIN6ywA=";
}
