/*
 * Reveals the narration Text letter by letter through the attached TextAlphaSending mesh effect.
 * SetDescription resets the effect and assigns the text. Update then marks the Text dirty every
 * frame so the effect rebuilds the mesh and moves the reveal forward. Once the effect reports its
 * end, the optional OnCompleteTyping callback runs and polling stops until the next
 * SetDescription.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CustomLogic;

/// <summary>
/// 내레이션을 담당
/// </summary>
public class NarrationTextController : MonoBehaviour
{
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    Inspecter
    //-------------------------------------------------------------------
    public Text Text;
    public TextAlphaSending TextAlphaSending;

    /// <summary>
    /// Optional; invoked at most once per description, on the first frame the reveal has ended.
    /// </summary>
    public Action OnCompleteTyping;

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    private 변수
    //-------------------------------------------------------------------
    private bool mIsCompleteTyping;



    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    Get, Set 함수
    //--------------------------------------------------------------------
    public bool GetIsCompleteTyping()
    {
        return mIsCompleteTyping;
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    일반 함수
    //--------------------------------------------------------------------

    /// 텍스트가 들어가길 기다리지 않고 넘어감
    public void OnRequestTypingSkip()
    {
        const float SKIP_SPEED = 1f;

        // A speed of 1 fills a glyph's alpha in one mesh rebuild instead of about four at the
        // default 0.3, so each rebuild finishes a glyph.
        TextAlphaSending.SetAlphaSpeed(SKIP_SPEED);
    }

    /// 텍스트 연출을 시작하며 텍스트를 지정
    public void SetDescription(string iDescription)
    {
        TextAlphaSending.Initialize();
        Text.text = iDescription;

        // Re-arms Update so it starts polling the new reveal.
        mIsCompleteTyping = false;
    }

    //--------------------------------------------------------------------
    //    Mono
    //--------------------------------------------------------------------

    /// 텍스트 타이핑의 종료 감지
    private void Update()
    {
        if (mIsCompleteTyping)
        {
            return;
        }

        if (!TextAlphaSending.IsEnd())
        {
            // Forces a mesh rebuild, which is what calls ModifyMesh and advances the reveal;
            // without it the text stops part way.
            Text.SetAllDirty();
        }
        else
        {
            if (null != OnCompleteTyping)
            {
                OnCompleteTyping();
            }

            mIsCompleteTyping = true;
        }
    }
};
