// Stand-in for the Wwise sound engine: loads banks from memory, records posted events.
using System.Runtime.InteropServices;
using UnityEngine;

public enum AKRESULT { AK_Success, AK_InvalidFile, AK_DataAlignmentError }

public static class AkSoundEngine
{
    public static AKRESULT LoadBank(IntPtr ptr, uint size, out uint bankID)
    {
        bankID = 0;
        if ((ptr.ToInt64() & 0xf) != 0)
            return AKRESULT.AK_DataAlignmentError;
        if (size < 16 || Marshal.PtrToStringAnsi(ptr, 4) != "BKHD")
            return AKRESULT.AK_InvalidFile;
        // BKHD: tag, size, version, bank ID.
        bankID = (uint)Marshal.ReadInt32(ptr, 12);
        return AKRESULT.AK_Success;
    }

    /// <summary>
    /// The real PostEvent returns a playing ID and uses the game object; this stub only records the
    /// ID.
    /// </summary>
    public static void PostEvent(uint eventID, GameObject gameObject) => AkSoundEnginePINVOKE.CSharp_PostEvent__SWIG_3(eventID);
}

public static class AkSoundEnginePINVOKE
{
    public static readonly List<uint> Posted = new();

    public static void CSharp_PostEvent__SWIG_3(uint jarg1) => Posted.Add(jarg1);

    public static void CSharp_PostEvent__SWIG_5(uint jarg1) => Posted.Add(jarg1);
}
