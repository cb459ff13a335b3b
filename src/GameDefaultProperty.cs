using UnityEngine;
using CustomLogic;


/// <summary>
/// 게임 폴더 이름, 기본 설정 등
/// </summary>
public class GameDefaultProperty
{
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    상수
    //-------------------------------------------------------------------
    /// <summary>
    /// 기본 언어
    /// </summary>
    public const SystemLanguage DefaultLanguage = SystemLanguage.Japanese;

    /// <summary>
    /// Static rather than const, so it can be reassigned at runtime and readers see the latest
    /// value.
    /// </summary>
    public static int GAME_ID = 88;
};
