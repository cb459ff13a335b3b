using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 튜토리얼 전용 애니메이션을 담당 및 UI관리
/// </summary>
/// 
public class Menu_Tutorial_Epilogue : MonoBehaviour
{
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    Inspecter
    //-------------------------------------------------------------------
    /// 배경그림 경로
    public const string ImagePath_BG_Vexxos = "Image/Ui/ETC/Tutorial_Hero_06.png";
    /// <summary>
    /// The battleship backgrounds are numbered 01 to 05. Each path includes the file extension.
    /// </summary>
    public const string ImagePath_BG_BattleShip01 = "Image/Ui/ETC/Tutorial_Epilogue_battleship_01.png";
    public const string ImagePath_BG_BattleShip02 = "Image/Ui/ETC/Tutorial_Epilogue_battleship_02.png";
    public const string ImagePath_BG_BattleShip03 = "Image/Ui/ETC/Tutorial_Epilogue_battleship_03.png";
    public const string ImagePath_BG_BattleShip04 = "Image/Ui/ETC/Tutorial_Epilogue_battleship_04.png";
    public const string ImagePath_BG_BattleShip05 = "Image/Ui/ETC/Tutorial_Epilogue_battleship_05.png";

    //캐릭터 이름 UI
    public Text Name;

    //배경
    public ImageFade BG_Far;

    //전경
    public ImageFade BG_Near;

    //후경 (페리자드)
    public ImageFade Vexos_Near;

    //해피봄캐릭터
    public ImageFade HappyBomb;

    //멍군 캐릭터
    public ImageFade CoolPurine_Stand;

    //멍군 캐릭터(반짝이)
    public ImageFade CoolPurine_Warnnning;

    //피쿠르 캐릭터
    public ImageFade PureLamia;

    //페이더
    public ImageFade Fade;

    //비보이 해피봄
    public ImageFade LastCut_HappyBomb;

    //특정 텍스트
    public NarrationTextController TalkText;


    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    public
    //-------------------------------------------------------------------


    /// <summary>
    /// 페이저 UI에 텍스트 기입
    /// 이름과 TalkText에 들어가는 텍스트값 바꿔주면됨
    /// </summary>
    public void SetText(string iText, int iCharacterId)
    {

        //캐릭터 이름 받아와서  UI에 삽입
        string characterName = SingletoneMonobehaviour<TutorialManager>.Instance.InstanceView.GetChacterName(iCharacterId);
        // The name comes from the TutorialManager singleton's InstanceView. Both must exist before
        // SetText is called, and the UI shows whatever name that view returns for iCharacterId.
        Name.text = characterName;


        //텍스트 받아와서 UI에 삽입
        TalkText.SetDescription(iText);

        return;
    }

}
