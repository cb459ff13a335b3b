using System;
using UnityEngine;
using System.Runtime.InteropServices;

//! 리소스 데이터 등록
public class SoundManager : SingletoneMonobehaviour<SoundManager>
{
	public SOUND_INDEX NowBgmId
	{
		get
		{
			return _nowBgmId;
		}
	}

	const string				_strDefaultResourcePath = "Sounds/daltalor/";
	const float					_fBgmStopFadeOutTime	= 0.5f;

	bool						_isInitialized;
	SOUND_INDEX					_nowBgmId;

	private bool				_playBGM;

	//! 사운드 데이터 관리
	public class CRegisterData
	{
		public int			nBankID;
		public int			nSoundID;
		public IntPtr		pResourceData;
		public string		strFileName;
		public bool			bIsStream;
	}
	readonly System.Collections.Generic.Dictionary<SOUND_INDEX, CRegisterData>		_lstRegisterBankData		= new System.Collections.Generic.Dictionary<SOUND_INDEX, CRegisterData>();
	
	~SoundManager()
	{}

	//! 초기화.
	void Awake()
	{
		_playBGM = UserDataManager.GameConfigData.IsOnBgm;
		InitializePlugin();
	}

	//! 소멸.
	protected override void OnDestroy()
	{
		FinalizePlugin();
		
		base.OnDestroy();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (!UserDataManager.GameConfigData.IsOnBgm)
			return;
		
		if ( pauseStatus )
		{
			// bg음악 멈추고
			StopBgm();
		}
		else
		{
			// bg음악 다시시작하고
			PlayBGM();
		}
		
	}

	public void ChangeBgmVolume(float fVolume)
	{
		if ((UserDataManager.GameConfigData.IsOnBgm==false) || (_nowBgmId == SOUND_INDEX.SOUND_NULL) || (_lstRegisterBankData.ContainsKey(_nowBgmId)==false))
		{
			return;
		}

		SoundManager.CRegisterData	data	= _lstRegisterBankData[_nowBgmId];
		SdLibAPI.SdSoundSystem_SoundCtrl_SetVolume(data.nSoundID, fVolume, 0);
	}

	//! 플러그인 초기화
	bool InitializePlugin()
	{
		if (_isInitialized)
		{
			return true;
		}
		
		// 사운드 시스템 생성.
		int nRetVal = SdLibAPI.SdSoundSystem_Create(string.Empty);
		if (nRetVal < 0)
		{
			JJDebug.Log("SdLibAPI.SdSoundSystem_Create() false");
			return false;
		}
		
		#if UNITY_ANDROID
		//! 안드로이드인 경우 사용할 수 있도록 설정.
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject assetMgr = activity.Call<AndroidJavaObject>("getAssets");
		SdLibAPI.SdSoundSystem_SetAssetManagerFromJava(assetMgr.GetRawObject());
		#endif
		
		// 초기화
		_lstRegisterBankData.Clear();
		_isInitialized = true;
		
		return true;
	}
	
	//! 플러그인 소멸
	void FinalizePlugin()
	{
		if (!_isInitialized)
		{
			return;
		}
		
		UnregisterAllBank();

		// 사운드 시스템 파괴
		SdLibAPI.SdSoundSystem_Release();
		_isInitialized = false;
	}

	CRegisterData _RegisterBank(SOUND_INDEX soundIndex)
	{
		static_sound_item data = Singletone<DataTableManager>.Instance.sound_table_DataTable.GetData((int)soundIndex);
		if(data == null) return null; //사운드 코스튬 사운드는 세팅되어있지 않아 예외처리 추가.
		string strResourcePath	= data.sound_name;
		if (strResourcePath == null)
		{
			JJDebug.Log("SoundManager.RegisterBank(" + soundIndex + ") false");
			return null;
		}
		
		TextAsset txtAssets = ResourceManager.Instance.Create(_strDefaultResourcePath + strResourcePath + ".akb.bytes", true) as TextAsset;
		
		if(null == txtAssets)
		{
			JJDebug.Log("SoundManager.RegisterBank(" + soundIndex + ") false, Not Find Resource File " + _strDefaultResourcePath + strResourcePath + ".akb.bytes");
			return null;
		}

		// 등록할 리소스 파일 로드후 네이티브의 리소스 관리 핸들을 받는다.
		byte[] btResourceData = txtAssets.bytes;
		IntPtr pResourceData  =  Marshal.AllocHGlobal(btResourceData.Length);
		Marshal.Copy(btResourceData, 0, pResourceData, btResourceData.Length);
		// 리소스 등록 함수 호출.
		int nRetBankID	= SdLibAPI.SdSoundSystem_AddData(pResourceData);
		
		var registerData = new CRegisterData();
		registerData.nBankID = nRetBankID;
		registerData.pResourceData = pResourceData;
		registerData.bIsStream = false;
		registerData.strFileName = strResourcePath;
		
		_lstRegisterBankData.Add(soundIndex, registerData);

		return registerData;
	}

	//! 리소스 제거(언로딩)
	public void UnregisterBank(int nResourceID)
	{
		CRegisterData data;
		if (_lstRegisterBankData.TryGetValue((SOUND_INDEX)nResourceID, out data) == false)
			return;

		// 리소스 해제
		SdLibAPI.SdSoundSystem_RemoveData(data.nBankID);
		if (data.bIsStream == false)
			Marshal.FreeHGlobal(data.pResourceData);

		_lstRegisterBankData.Remove((SOUND_INDEX)nResourceID);
	}

	public void UnregisterAllBank()
	{
		foreach (var d in _lstRegisterBankData)
		{
			var data = d.Value;
			// 리소스 해제
			SdLibAPI.SdSoundSystem_RemoveData(data.nBankID);
			if (data.bIsStream == false)
				Marshal.FreeHGlobal(data.pResourceData);
		}

		_lstRegisterBankData.Clear();
	}

	public void RegisterAllBank()
	{
		UnregisterAllBank();
		// 등록할 리소스 파일 로드후 네이티브의 리소스 관리 핸들을 받는다.
		foreach( var Soundtable in Singletone<DataTableManager>.Instance.sound_table_DataTable.List)
		{
			_RegisterBank((SOUND_INDEX)Soundtable.sound_id);
		}
	}

	//내부에서만 사용하는 함수.
	int _PlaySound(SOUND_INDEX soundIndex, float fVolume, bool IsStream = false)
	{
		if(_lstRegisterBankData == null)
		{
			Debug.LogError("_lstRegisterBankData null!!!");
			return -1;
		}
		
		if (_lstRegisterBankData.Count == 0)
			RegisterAllBank();
		
		CRegisterData data;
		// 등록된 리소스가 아니면 부른다.
		if (_lstRegisterBankData.TryGetValue(soundIndex, out data) == false)
		{
			if (IsStream == false)
			{
				data = _RegisterBank(soundIndex);
				if (data == null)
					return 0;		//등록 실패했으면 0을 리턴.
			}
		}

		if (data == null)
			return -1;

		//실제로 사운드를 플레이 하는 부분
		int nSoundID = _PlaySoundUseBankID(data.nBankID, fVolume);
		data.nSoundID = nSoundID;
		
		// 출력핸들 리턴.
		return nSoundID;
	}

	int _PlaySoundUseBankID(int nBankID, float fVolume)
	{
		// 뱅크 아이디로 사운드 생성
		int nSoundID = SdLibAPI.SdSoundSystem_CreateSound(nBankID, 0);

		//생성된 사운드가 없으면 그냥 리턴
		if (0 == nSoundID)
		{
			JJDebug.Log(this + "SdLibAPI._PlaySound(" + nBankID + ") is false " + nSoundID);
			return 0;
		}
		
		SdLibAPI.SdSoundSystem_SoundCtrl_SetVolume( nSoundID, fVolume,0);
		
		// 실제 사운드 재생
		SdLibAPI.SdSoundSystem_SoundCtrl_Start(nSoundID, 0);
		if( 0 == SdLibAPI.SdSoundSystem_SoundCtrl_IsExist(nSoundID))
			return 0;

		return nSoundID;
	}
	public int PlaySound(SOUND_INDEX index)
	{
		JJDebug.LogWarning("Play Sound : " + index);
		return PlaySound( (int)index );
	}
	
	//! 사운드 플레이 함수.
	public int PlaySound(int nResourceID)
	{
		if (UserDataManager.GameConfigData.IsOnSound == false)
			return -1;
		
		//실제 플레이 함수 호출
		return _PlaySound((SOUND_INDEX)nResourceID, UserDataManager.GameConfigData.SoundVolume);
	}

	public void StopSound( SOUND_INDEX index )
	{
		CRegisterData data;
		if (_lstRegisterBankData.TryGetValue(index, out data) == false)
			return;
	
		//페이드 아웃을 위해 0.5초의 시간
		SdLibAPI.SdSoundSystem_SoundCtrl_Stop(data.nSoundID, (int)(_fBgmStopFadeOutTime*1000));
	}
	
	public int PlayBGM()
	{
		return _PlayBGM(_nowBgmId);
	}
	
	//BGM용 사운드 재생
	public int PlayBGM(SOUND_INDEX index)
	{
		return _PlayBGM(index);
	}

	int _PlayBGM(SOUND_INDEX soundIndex)
	{
		JJDebug.LogWarning("BGM : " + soundIndex );
		if(UserDataManager.GameConfigData.IsOnBgm == false)
		{
			_nowBgmId = soundIndex;
			return -1;
		}
		
		

		if (_nowBgmId == soundIndex && _playBGM == true)
		{
			JJDebug.LogWarning("Already Playing");
			return 0;
		}
		
		//사운드를 플레이 하기전에 일단 플레이중인 BGM을 정지한다.
		StopBgm();
		
		int ret = _PlaySound(soundIndex, UserDataManager.GameConfigData.BgmVolume);

		CRegisterData data;
		var find = _lstRegisterBankData.TryGetValue(soundIndex, out data);
		if (find == false)
		{
			JJDebug.LogWarning("Not regist Sound");
			return -1;
		}

		if (SdLibAPI.SdSoundSystem_BankCtrl_IsLoop(data.nBankID, 0) == 0)
		{
			JJDebug.LogWarning("BGM is NOT LOOP");
			return -1;
		}
		
		//BGM용 사운드를 출력
		_nowBgmId = soundIndex;
		_playBGM = true;
		return ret;
	}
	

	public void StopBgm()
	{
		if (_playBGM && _nowBgmId != SOUND_INDEX.SOUND_NULL)
		{
			_playBGM = false;
			StopSound(_nowBgmId);
		}
	}


}
