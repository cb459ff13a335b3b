/*
 * Declares P/Invoke entry points into the native sdlib_android sound library. They cover creating
 * and releasing the sound system, registering sound banks from memory or from paths, creating
 * sounds from a bank, and controlling playback, volume, pitch and panning. Sounds are addressed by
 * integer IDs: a bank is added first, then CreateSound turns a bank ID and a sound index into a
 * sound ID for the SoundCtrl calls. String arguments are marshalled as ANSI C strings (LPStr).
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class SdLibAPI : MonoBehaviour
{
	/// <summary>
	/// Zero marks an invalid bank or sound ID; usable IDs come from the AddData, AddStream and
	/// CreateSound calls.
	/// </summary>
	public const int INVALID_BANK_ID = 0;
	public const int INVALID_SOUND_ID = 0;

    [DllImport("sdlib_android")]
    public static extern int SdSoundSystem_Create([MarshalAs(UnmanagedType.LPStr)]string config);

	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_Release();

	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_Suspend();
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_Resume();

	/// <summary>
	/// akb is a pointer to a bank image in unmanaged memory. SoundManager copies the asset bytes
	/// there with Marshal.AllocHGlobal and frees them only after calling RemoveData for that bank.
	/// </summary>
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_AddData(System.IntPtr akb);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_AddStreamDataFromPath([MarshalAs(UnmanagedType.LPStr)]string akbpath);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_RemoveData(int bankID);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_CreateSound(int bankID, int soundIndex);

	/// <summary>
	/// Every transTimeMSec parameter is a transition time in milliseconds; SoundManager passes 500
	/// (0.5 seconds times 1000) when stopping background music, and 0 elsewhere.
	/// </summary>
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SoundCtrl_Start(int soundID, int transTimeMSec);

	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_SoundCtrl_Stop(int soundID, int transTimeMSec);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SoundCtrl_IsExist(int soundID);

	/// <summary>
	/// pauseOn is an int flag rather than a bool. IsExist, IsPaused and the IsLoop calls likewise
	/// return int, and SoundManager treats 0 as false.
	/// </summary>
	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_SoundCtrl_SetPause(int soundID, int pauseOn, int transTimeMSec);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SoundCtrl_IsPaused(int soundID);
	
	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_SoundCtrl_SetVolume(int soundID, float volume, int transTimeMSec);
	
	[DllImport("sdlib_android")]
	public static extern float SdSoundSystem_SoundCtrl_GetVolume(int soundID);
	
	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_SoundCtrl_SetPitch(int soundID, float pitch, int transTimeMSec);
	
	[DllImport("sdlib_android")]
	public static extern void SdSoundSystem_SoundCtrl_SetPanning(int soundID, float panning, int transTimeMSec);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_BankCtrl_IsLoop(int bankID, int soundIndex);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_Akb_GetSoundIsLoop(System.IntPtr akb, int soundIndex);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_Akb_GetSoundPlayTime(System.IntPtr akb, int soundIndex);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_BankCtrl_GetPlayTime(int bankID, int soundIndex);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SoundCtrl_GetPlayTime(int soundID);
	
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SetMasterVolume(float masterVolume, int transTimeMSec);

	[DllImport("sdlib_android")]
	public static extern float SdSoundSystem_GetMasterVolume();

	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_AddStreamDataFromFile([MarshalAs(UnmanagedType.LPStr)]string scdPath);

	/// <summary>
	/// SoundManager passes the raw JNI reference of the current activity's AssetManager here, right
	/// after SdSoundSystem_Create succeeds, on Android builds only.
	/// </summary>
	[DllImport("sdlib_android")]
	public static extern int SdSoundSystem_SetAssetManagerFromJava(System.IntPtr assetMgr);

}
