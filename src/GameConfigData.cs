/*
 * Stores the sound, language, push and effect options, each inside a TemporaryValue that holds a
 * shown value and a pending value. Every GameConfigData setter calls Set and then Update, so a new
 * value is shown at once. Load reads the options from PlayerPrefs with fixed defaults. Save writes
 * them back, flushes PlayerPrefs, and sends the push setting to the server.
 */
using UnityEngine;

public class TemporaryValue<T> where T : new()
{
    // 화면상의 표현은 _current가 한다.
    T _current;

    // _new는 잠시 값을 받아놓는 장소이다.
    T _new;

    public T Get()
    {
        return _current;
    }

    public void Set(T value)
    {
        _new = value;
    }

    public void Update()
    {
        // Until Update runs, Get returns the default value of T, such as false or 0.
        _current = _new;
    }
}


public class GameConfigData
{
    TemporaryValue<bool> _isOnBgm = new TemporaryValue<bool>();
    TemporaryValue<bool> _isOnSound = new TemporaryValue<bool>();
    TemporaryValue<float> _bgmVolume = new TemporaryValue<float>();
    TemporaryValue<float> _soundVolume = new TemporaryValue<float>();
    TemporaryValue<SystemLanguage> _language = new TemporaryValue<SystemLanguage>();

    TemporaryValue<bool> _isOnPush = new TemporaryValue<bool>();
    TemporaryValue<bool> _isOnEffect = new TemporaryValue<bool>();

    public GameConfigData()
    {
        // Loading in the constructor means the properties hold the stored or default values as
        // soon as the object exists.
        Load();
    }

    public bool IsOnBgm
    {
        get
        {
            return _isOnBgm.Get();
        }
        set
        {
            _isOnBgm.Set(value);
            _isOnBgm.Update();
        }
    }

    public bool IsOnSound
    {
        get
        {
            return _isOnSound.Get();
        }
        set
        {
            _isOnSound.Set(value);
            _isOnSound.Update();
        }
    }

    public float BgmVolume
    {
        get
        {
            return _bgmVolume.Get();
        }
        set
        {
            _bgmVolume.Set(value);
            _bgmVolume.Update();
        }
    }

    public float SoundVolume
    {
        get
        {
            return _soundVolume.Get();
        }
        set
        {
            _soundVolume.Set(value);
            _soundVolume.Update();
        }
    }

    public SystemLanguage Language
    {
        get
        {
            return _language.Get();
        }
        set
        {
            _language.Set(value);
            _language.Update();
        }
    }

    public bool IsOnPush
    {
        get
        {
            return _isOnPush.Get();
        }
        set
        {
            _isOnPush.Set(value);
            _isOnPush.Update();
        }
    }

    public bool IsOnEffect
    {
        get
        {
            return _isOnEffect.Get();
        }
        set
        {
            _isOnEffect.Set(value);
            _isOnEffect.Update();
        }
    }

    public void Load()
    {
        // If nothing is stored yet, the switches default to on, the volumes to 1.0 and the
        // language to English.
        IsOnBgm = Util.IntToBool(PlayerPrefs.GetInt("OnBgm", 1));
        IsOnSound = Util.IntToBool(PlayerPrefs.GetInt("OnSound", 1));
        BgmVolume = PlayerPrefs.GetFloat("BgmVolume", 1.0f);
        SoundVolume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
        Language = (SystemLanguage)PlayerPrefs.GetInt("Language", (int)SystemLanguage.English);

        IsOnPush = Util.IntToBool(PlayerPrefs.GetInt("OnPush", 1));
        IsOnEffect = Util.IntToBool(PlayerPrefs.GetInt("OnEffect", 1));

    }

    public void Save()
    {
        PlayerPrefs.SetInt("OnBgm", Util.BoolToInt(IsOnBgm));
        PlayerPrefs.SetInt("OnSound", Util.BoolToInt(IsOnSound));
        PlayerPrefs.SetFloat("BgmVolume", BgmVolume);
        PlayerPrefs.SetFloat("SoundVolume", SoundVolume);
        PlayerPrefs.SetInt("Language", (int)Language);

        PlayerPrefs.SetInt("OnPush", Util.BoolToInt(IsOnPush));
        PlayerPrefs.SetInt("OnEffect", Util.BoolToInt(IsOnEffect));

        PlayerPrefs.Save();

        // The packet carries only the push option, sent as "1" or "0".
        SRNetwork.QPacket packet = new SRNetwork.QPacket("changeOptionPage", SRNetwork.PACKET_TYPE.POST);
        packet.InsertParam("is_push_message", IsOnPush ? "1" : "0");

        TestServer.Instance.Send(packet, null, false);
    }
    /// <summary>
    /// Builds a JSON object with the single key is_push_message, set to "y" or "n".
    /// </summary>
    public string createJSON(bool value)
    {
        var jsonObject = new SimpleJSON.JSONClass();
        jsonObject.Add("is_push_message", value ? "y" : "n");

        return jsonObject.ToString();
    }
}
