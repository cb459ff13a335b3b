/*
 * Runs one tutorial step at a time and decides when input may advance to the next. ExecuteTutorial
 * takes a step either from the master data table by id or from passed values and keeps it in
 * mTutorialElement. It then asks the TutorialView to show the message kind the step names and
 * starts a 0.8 second input lock. Button keys arrive through OnClickEvent and highlight clicks
 * through OnClickHighLight. Next-step requests must pass IsSuitableNextTutorial before
 * TutorialManager is asked to advance, and skipping goes through a yes/no popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using System.Collections.Generic;
using CustomLogic;

/// <summary>
/// 튜토리얼 컨트롤을 처리하는 클래스
/// </summary>
public class TutorialController : MonoBehaviour
{
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    Inspecter
    //-------------------------------------------------------------------
    public bool IsTyping;
    /// <summary>
    /// True for DELAY_TIME seconds after each ExecuteTutorial; next-step requests are refused
    /// meanwhile.
    /// </summary>
    public bool IsDelay;

    /// <summary>
    /// The step currently shown; IsSuitableNextTutorial reads its dataType, so a step must be
    /// executed before any next-step request.
    /// </summary>
    static_tutorial_master_item mTutorialElement;

    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    상수
    //-------------------------------------------------------------------
    private const float DELAY_TIME = 0.8f;

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    일반 함수
    //--------------------------------------------------------------------
    //마스터 데이터로 튜토리얼 실행
    public void ExecuteTutorial(int iID)
    {
        //기본 준비
        TutorialView vTutorialView = SingletoneMonobehaviour<TutorialManager>.Instance.InstanceView;
        // The master row supplies type, locale key and character id; this overload passes no
        // background name to the narration calls.
        static_tutorial_master_item vElement = Singletone<DataTableManager>.Instance.tutorial_master_DataTable.GetData(iID);
        mTutorialElement = vElement;

        //준비된 튜토리얼 표시
        switch (vElement.dataType)
        {
            case endTutorialType.TYPE_CHARACTER_MESSAGE:
                {
                    vTutorialView.SetCharacterMessage(vElement.locale_id, vElement.character_id);

                }
                break;
            // Touch steps show nothing here; they only change which input can advance, as checked
            // in IsSuitableNextTutorial.
            case endTutorialType.TYPE_TOUCH:
                {


                }
                break;

            case endTutorialType.TYPE_SYSTEM_MESSAGE:
                {
                    vTutorialView.SetSystemMessage(vElement.locale_id);

                }
                break;
            case endTutorialType.TYPE_SYSTEM_MESSAGE_INVISIBLE_SKIP:
                {
                    vTutorialView.SetSystemMessageInvisibleSkip(vElement.locale_id);
                }
                break;
            case endTutorialType.TYPE_NARRATION:
                {
                    vTutorialView.SetNarration(vElement.locale_id);
                }
                break;
            case endTutorialType.TYPE_NARRATION_INVISIBLE_SKIP:
                {
                    vTutorialView.SetNarrationInvisibleSkip(vElement.locale_id);
                }
                break;
        }

        // The lock starts after the view is set up, for every step type.
        StartCoroutine(OnUpdateTutorial());
    }

    //로컬 데이터로 튜토리얼 실행
    public void ExecuteTutorial(endTutorialType iDataType, string iLocale, int iCharacterId, string iBGName)
    {
        //기본 준비
        TutorialView vTutorialView = SingletoneMonobehaviour<TutorialManager>.Instance.InstanceView;
        // Only dataType, locale_id and character_id are filled, and the next-step check reads
        // dataType; iBGName is not stored and reaches the view only for the two narration types.
        mTutorialElement = new static_tutorial_master_item { dataType = iDataType, locale_id = iLocale, character_id = iCharacterId };

        //준비된 튜토리얼 표시
        switch (iDataType)
        {
            case endTutorialType.TYPE_CHARACTER_MESSAGE:
                {
                    vTutorialView.SetCharacterMessage(iLocale, iCharacterId);
                }
                break;
            case endTutorialType.TYPE_TOUCH:
                {

                }
                break;

            case endTutorialType.TYPE_SYSTEM_MESSAGE:
                {
                    vTutorialView.SetSystemMessage(iLocale);
                }
                break;
            case endTutorialType.TYPE_SYSTEM_MESSAGE_INVISIBLE_SKIP:
                {
                    vTutorialView.SetSystemMessageInvisibleSkip(iLocale);
                }
                break;
            case endTutorialType.TYPE_NARRATION:
                {
                    vTutorialView.SetNarration(iLocale, iBGName);
                }
                break;
            case endTutorialType.TYPE_NARRATION_INVISIBLE_SKIP:
                {
                    vTutorialView.SetNarrationInvisibleSkip(iLocale, iBGName);
                }
                break;
        }

        StartCoroutine(OnUpdateTutorial());
    }

    //사용가능한 튜토리얼인지 체크
    //지연시간에서 클릭요청까지 같이 체크 시킬 것
    private bool IsSuitableNextTutorial(endTypeNextTutorialEventCaller enTypeCaller)
    {
        // Every check below runs, so a request during typing still finishes the text even while
        // the delay lock is on.
        bool vIsSuitable = true;

        //진행중이면 타입 연출 속도를 올려주고 클릭요청한것 다음 튜토리얼로 넘어가지 않을 것
        if (this.IsTyping)
        {
            // A request during typing is spent on finishing the text: the view is told to end
            // typing and this request does not advance.
            SingletoneMonobehaviour<TutorialManager>.Instance.InstanceView.OnRequestTypingEnd();

            vIsSuitable = false;
        }

        //지연시간이 있으면 요청을 막음
        if (this.IsDelay)
        {
            vIsSuitable = false;
        }


        // Example: a TYPE_TOUCH step with typing and delay both over refuses CLICK_BG but accepts
        // CLICK_HIGHLIGHT; for every other type the caller does not matter.
        switch (mTutorialElement.dataType)
        {
            case endTutorialType.TYPE_TOUCH:
                {
                    //클릭된 하이라이트가 아니면 처리하지 않음
                    if (enTypeCaller != endTypeNextTutorialEventCaller.CLICK_HIGHLIGHT)
                    {
                        vIsSuitable = false;
                    }
                }
                break;
        }


        return vIsSuitable;
    }

    /// 딜레이 코루틴 실행
    private IEnumerator OnUpdateTutorial()
    {
        this.IsDelay = true;

        // WaitForSeconds counts scaled time, so the lock lasts longer when Time.timeScale is below
        // 1 and never ends while it is 0.
        yield return new WaitForSeconds(DELAY_TIME);

        this.IsDelay = false;
    }

    /// <summary>
    /// 다음 튜토리얼로 넘어가는 처리를함
    /// 타입이 TYPE_TOUCH인 경우 하이라이트된 UI를 클릭 해야만 다음으로 넘어감
    /// </summary>
    private void onRequestNextTutorial(endTypeNextTutorialEventCaller enTypeCaller)
    {
        //다음 튜토리얼로 넘어 갈수 없으면 처리 하지 않음
        if (false == IsSuitableNextTutorial(enTypeCaller))
        {
            return;
        }

        // Advancing itself is left to TutorialManager.
        SingletoneMonobehaviour<TutorialManager>.Instance.RequestNextTutorial();
    }

    /// <summary>
    /// 튜토리얼 스킵
    /// 튜토리얼 스킵 확인
    /// </summary>
    private void onRequestSkip()
    {
        string message = Util.Dial_Locale(LOCALE_INDEX.skip_tutorial);
        string title = Singletone<LocaleDataManager>.Instance.GetFirstString(LOCALE_DATA.dial_title_locale , 6);
                
        // The lambda forwards the popup index so the callback can close this exact popup.
        SingletoneMonobehaviour<UIManager>.Instance.OpenYesNoPopUp(
            title, message, (popupIndex, answer) => onCallbackPopupMenu_Skip(popupIndex, answer));
    }

    /// 튜토리얼 스킵 확인팝업 콜백
    private void onCallbackPopupMenu_Skip(int popupIndex, object answer)
    {
        // The popup answer is expected as a boxed bool; the cast throws on any other type.
        bool vIsYes = (bool)answer;

        // The popup is closed for both answers; only yes goes on to request the skip.
        SingletoneMonobehaviour<UIManager>.Instance.ClosePopUp(popupIndex);

        if (!vIsYes)
        {
            return;
        }

        SingletoneMonobehaviour<TutorialManager>.Instance.RequestSkip();        
    }

    //--------------------------------------------------------------------
    // 초기화
    //--------------------------------------------------------------------
    private void Initialize()
    {
        // Registering in Awake makes this instance the controller TutorialManager holds; a later
        // controller's Awake would replace it.
        SingletoneMonobehaviour<TutorialManager>.Instance.InstanceController = this;
    }

    //--------------------------------------------------------------------
    //    Mono
    //--------------------------------------------------------------------

    private void Awake()
    {
        Initialize();

    }

    //--------------------------------------------------------------------

    //하이라이트 클릭이벤트 (온본,언본)
    private void onClickHighLight()
    {
    }

    /// 하이라이트의 클릭 이벤트 처리
    private void OnClickHighLight(BaseItemFrame vaItemHelper)
    {
        // 클릭한 하이라이트의 클릭관련 이벤트가 있으면 실행
        if (null != vaItemHelper.Click_Event)
        {
            // Click_Event wins over Press_Event; at most one of them runs, and the next-step
            // request follows either way.
            vaItemHelper.Click_Event(vaItemHelper);
        }
        else if (null != vaItemHelper.Press_Event)
        {
            vaItemHelper.Press_Event(vaItemHelper);
        }

        //튜토리얼 데이터를 확인하며 다음 튜토리얼로 진행
        onRequestNextTutorial(endTypeNextTutorialEventCaller.CLICK_HIGHLIGHT);
    }

    /// <summary>
    /// 버튼 컴포넌트에 연결된 ClickEvent 처리함수
    /// </summary>
    /// <param name="stKey"></param>
    public void OnClickEvent(string stKey)
    {
        JJDebug.Log("[OnClickEvent] " + stKey + " Caller : " + EventSystem.current);

        // Only exact, case-sensitive enum member names pass; any other key returns here instead of
        // letting Enum.Parse throw.
        if (!Enum.IsDefined(typeof(endButtonType), stKey))
        {
            return;
        }

        endButtonType eButtonType = (endButtonType)Enum.Parse(typeof(endButtonType), stKey);
        switch (eButtonType)
        {
            case endButtonType.NEXT:
                {
                    // Background taps count as CLICK_BG, which touch steps refuse.
                    onRequestNextTutorial(endTypeNextTutorialEventCaller.CLICK_BG);
                }
                break;
            case endButtonType.HIGHLIGHT:
                {
                    onClickHighLight();
                }
                break;
            case endButtonType.SKIP:
                {
                    onRequestSkip();
                }
                break;
        }
    }

};
