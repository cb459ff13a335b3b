using UnityEngine;
using UnityEngine.UI;

//애니메이션을 이용해서 화면을 연출하기 위한클래스
public class ImageFade : MonoBehaviour
{
    /// 알파값을 조정하기 위한 파라미터
    private const string PARAM_SPEED = "FadeSpeed";

    /// 현재 애니메이션 상태
    public string AnimationStateName;

    /// 페이드 인 인지 여부
    private bool mIsFadeIn;

    /// 페이드 연출중인지
    private bool mIsFading;

    /// 피드 스피드
    private float mFadeSpeed;

    /// 페이드 종료 시간
    private float mFadeEndNormalizedTime;

    /// 페이드 임계 수치
    private float mAlphaLimite;

    /// 애니메이션을 관리하는 애니메이터
    private Animator mFadeAnimator;

    /// 페이드 처리를 할 이미지
    private Image mFadeImage;

    /// 연출할 색상을 지정
    public void SetColor(Color iColor)
    {
        mFadeImage.color = iColor;
    }

    /// 연출할 속도를 지정
    /// @0.6초를 기준으로 숫자가 높을 수록 느려짐
    public void SetSpeed(float iSpeed)
    {
        // This is the animator playback multiplier, so larger values play slower. For example, 0.6
        // gives 1.0, 1.2 gives 0.5 (half speed), and 0.3 gives 2.0.
        mFadeSpeed = 0.6f / iSpeed;
    }

    /// 페이드 인/아웃의 임계점을 지정
    public void SetAlphaLimite(float iAlphaLimite)
    {
        mAlphaLimite = iAlphaLimite;
    }

    /// 페이드 연출 중인지
    public bool IsFading()
    {
        return mIsFading;
    }

    /// 현재 페이드에 사용중인 색상
    public Color GetColor()
    {
        return mFadeImage.color;
    }

    /// 페이드 연출을 요청
    public void SetFade(bool iIsIn)
    {
        // The stored speed keeps the sign of the previous fade, so take the magnitude here and
        // reapply the direction below.
        float vSpeed = Mathf.Abs(mFadeSpeed);
        float vStart = 0f;

        if (iIsIn)
        {
            mFadeSpeed = vSpeed;
            vStart = 0f;
            mFadeEndNormalizedTime = mAlphaLimite;
        }
        else
        {
            // A fade out plays the same clip backwards, from mAlphaLimite down to 0.
            mFadeSpeed = -vSpeed;
            vStart = mAlphaLimite;
            mFadeEndNormalizedTime = 0f;
        }

        mIsFadeIn = iIsIn;
        mIsFading = true;

        mFadeAnimator.SetFloat(PARAM_SPEED, mFadeSpeed);
        // Restart the state at the normalized start time, so a fade already in progress jumps to
        // its starting point.
        mFadeAnimator.Play(AnimationStateName, 0, vStart);
    }

    /// 색상을 변경하여 페이드 연출을 요청
    public void SetFade(bool iIsIn, Color iColor)
    {
        SetColor(iColor);

        SetFade(iIsIn);
    }

    /// 스피드를 변경하여 페이드 연출을 요청
    public void SetFade(bool iIsIn, float iSpeed)
    {
        SetSpeed(iSpeed);

        SetFade(iIsIn);
    }

    /// 색상과 스피드를 변경하여 페이드 연출을 요청
    public void SetFade(bool iIsIn, float iSpeed, Color iColor)
    {
        SetColor(iColor);

        SetSpeed(iSpeed);

        SetFade(iIsIn);
    }
    #region	MonoBehaviour 상속
    /// 초기화
    void Awake()
    {
        // A limit of 1 means a fade runs over the whole clip; the speed starts at the 0.6 second
        // baseline.
        mAlphaLimite = 1f;
        mFadeSpeed = 1f;
        mFadeAnimator = GetComponent<Animator>();
        mFadeImage = GetComponent<Image>();
    }

    /// 페이드 종료를 감지
    void Update()
    {
        if (!mIsFading)
        {
            return;
        }

        if (null == mFadeImage)
        {
            return;
        }

        if (null == mFadeAnimator)
        {
            return;
        }

        AnimatorStateInfo vInfo = mFadeAnimator.GetCurrentAnimatorStateInfo(0);

        // The end is only detected in the state named by AnimationStateName.
        if (!vInfo.IsName(AnimationStateName))
        {
            return;
        }

        if (mIsFadeIn)
        {
            if (vInfo.normalizedTime >= mFadeEndNormalizedTime)
            {
                mIsFading = false;
            }
        }
        else
        {
            // When playing in reverse, normalizedTime counts down, so the fade out ends at or
            // below 0.
            if (vInfo.normalizedTime <= mFadeEndNormalizedTime)
            {
                mIsFading = false;
            }
        }
    }

    #endregion
}
