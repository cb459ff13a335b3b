/*
 * Covers the screen with one tinted pixel stretched by IMGUI and animates its alpha to fade the
 * view in or out. Fade sets the start alpha and direction and re-enables the component. Update
 * steps alpha by deltaTime over mFadeSeconds until it reaches 0 or 1, then stops, disables itself
 * at full transparency so drawing ends, and sends the stored message to the callback object.
 * SetColor recolours the pixel, while mColor stays white and only carries the animated alpha.
 */
using UnityEngine;

public class ScreenFade : SingletoneMonobehaviour<ScreenFade>
{
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    private 변수
    //-------------------------------------------------------------------
    private Texture2D mTexture2D;

    private Rect mRect;

    private Color mColor;

    private float mFadeSeconds;

    private bool mIsFading;

    /// <summary>
    /// -1 drives alpha toward 0 (fade in, screen revealed), +1 toward 1 (fade out, screen covered).
    /// </summary>
    private float mDirection;

    private GameObject mCallbackObject;

    private string mCallbackMessage;

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    Get, Set 함수
    //--------------------------------------------------------------------
    public void SetSeconds(float iSeconds)
    {
        // Seconds for a full 0-to-1 change; each Fade first jumps alpha to an end, so every fade
        // takes the whole span.
        mFadeSeconds = iSeconds;
    }

    public float GetSeconds()
    {
        return mFadeSeconds;
    }

    //--------------------------------------------------------------------
    public bool IsFading()
    {
        return mIsFading;
    }

    //--------------------------------------------------------------------
    public void SetColor(Color iColor)
    {
        // Apply uploads the changed pixel to the texture; without it the overlay keeps drawing the
        // old colour.
        mTexture2D.SetPixel(0, 0, iColor);

        mTexture2D.Apply();
    }

    //--------------------------------------------------------------------
    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    일반 함수
    //--------------------------------------------------------------------
    public void Fade(bool iIn)
    {
        Fade(iIn, null, null);
    }
    //--------------------------------------------------------------------
    public void Fade(bool iIn, GameObject iCallbackObject, string iCallbackMessage)
    {
        // Re-enable first: a finished fade-in disables this component, which stops both Update and
        // OnGUI.
        SingletoneMonobehaviour<ScreenFade>.Instance.enabled = true;

        this.mIsFading = true;

        mDirection = iIn ? -1f : 1f;

        this.mCallbackObject = iCallbackObject;

        this.mCallbackMessage = iCallbackMessage;

        mColor.a = iIn ? 1f : 0f;
    }
    //--------------------------------------------------------------------
    // 초기화
    //--------------------------------------------------------------------
    protected override void Awake()
    {
        mTexture2D = new Texture2D(1, 1, TextureFormat.ARGB32, false);

        mTexture2D.SetPixel(0, 0, Color.black);
        mTexture2D.Apply();

        mRect.x = 0f;
        mRect.y = 0f;
        mRect.width = Screen.width;
        mRect.height = Screen.height;

        mColor = Color.white;
        mColor.a = 1f;

        mFadeSeconds = 0.5f;

        mIsFading = false;

        mDirection = 1f;
    }

    private void Update()
    {
        if (mIsFading)
        {
            // Example: 0.5 seconds and a 0.016 second frame give a 0.032 step, so about 32 frames
            // per fade; the clamp lands alpha exactly on 0 or 1 for the equality test below.
            mColor.a = Mathf.Clamp(mColor.a + (((Time.deltaTime / mFadeSeconds) * mDirection)), 0f, 1f);

            if (mColor.a == 0f || mColor.a == 1f)
            {
                this.mIsFading = false;

                // Stays enabled when opaque so the screen remains covered.
                SingletoneMonobehaviour<ScreenFade>.Instance.enabled = (mColor.a != 0f);

                if (null != mCallbackObject)
                {
                    // The callback fields are cleared before SendMessage so a receiver that starts
                    // another fade with a new callback does not have it wiped afterward.
                    GameObject vCallbackObject = mCallbackObject;

                    string vCallbackMessage = mCallbackMessage;

                    mCallbackObject = null;

                    mCallbackMessage = null;

                    vCallbackObject.SendMessage(vCallbackMessage);
                }
            }
        }
    }
    //--------------------------------------------------------------------
    private void OnGUI()
    {
        mRect.width = Screen.width;
        mRect.height = Screen.height;

        // GUI.color is restored afterward so other IMGUI drawing this frame is not tinted.
        Color vBackgroundColor = GUI.color;

        GUI.color = mColor;

        GUI.DrawTexture(mRect, mTexture2D);

        GUI.color = vBackgroundColor;
    }
};
