/*
 * Tracks a field-level gauge that fills as points come in, lights one of four level lamps each
 * time the count passes a threshold, and opens a slot machine popup for that level. addFieldLevel
 * adds points, picks the level's table row and starts the slot. receiveResult applies the chest or
 * coin reward through closeSlotMachine, fires any skill, adds score and resumes play. It then
 * either opens the next queued slot or calls ResetFieldLevel to empty the gauge. The gauge sprite
 * is cropped to the current count. ChangeAnimetion drives the object's own Animator and the gauge
 * animator from one shared state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// @file FieldLevelManager.cs
/// @brief フィールドレベルマネージャー
/// @date 2014/03/09  新規作成 
/// </summary>
/// <summary>
/// フィールドレベルを管理するマネージャー.
/// </summary>
public class FieldLevelManager : MonoBehaviour
{
    #region 変数
    /// <summary>
    ///  フィールドレベル用アニメーター
    /// </summary>
    public Animator GaugeAnimator;

    /// <summary>
    /// チャージゲージ用アニメーター
    /// </summary>
    public Animator ChargeGaugeAnimator;

    /// <summary>
    /// チャージラベル用アニメーター
    /// </summary>
    public Animator ChargeLabelAnimator;
    /// <summary>
    /// フィールドレベル情報.
    /// </summary>
    private static_fieldlevel_item mFieldLevelItem;

    /// <summary>
    /// フィールドレベルの現在レベル表示オブジェクト.
    /// </summary>
    private GameObject[] mFieldLevelCountList;

    /// <summary>
    /// チェストのオブジェクト.
    /// </summary>
    private GameObject[] mTreasureBoxList;

    /// <summary>
    /// フィールドレベルの切り替え時間.
    /// </summary>
    private float _toggleTime;

    /// <summary>
    /// レベルゲージのテクスチャ.
    /// </summary>
    private Sprite mSprite;

    /// <summary>
    /// レベルゲージ発光のテクスチャ.
    /// </summary>
    private Sprite mSpriteLight;

    /// <summary>
    /// レベルランプゲージバー.
    /// </summary>
    private SpriteRenderer mFieldLevelRampSprite;

    /// <summary>
    /// スロットマシーン.
    /// </summary>
    private SlotMachine mSlotMachine;

    /// <summary>
    /// ポップアップの後ろ.
    /// </summary>
    private GameObject mPopupGround;

    /// <summary>
    /// レベルアップパーティクル.
    /// </summary>
    private GameObject mRampEffect;

    /// <summary>
    /// チェスト.
    /// </summary>
    private SpriteRenderer mTreasureBox;

    /// <summary>
    /// チェストスプライトリスト.
    /// </summary>
    private List<TreasureBox> mTreasureSpriteList;

    /// <summary>
    /// FieldLevel加算カウンタ.
    /// </summary>
    private int mFieldLevelLvStageCount;

    /// <summary>
    /// FieldLevelレベル.
    /// </summary>
    private int mFieldLevelLv;

    /// <summary>
    /// チェスト獲得数.
    /// </summary>
    private int mTakeTreasureBoxCount;

    /// <summary>
    /// 初期化済みか.
    /// </summary>
    private bool mIsInit;

    /// <summary>
    /// FieldLevelが増加しているかどうか.
    /// </summary>
    private bool mIsFieldLevelEnable;


    /// <summary>
    /// stackされているスロットマシーンの回数.
    /// </summary>
    private int mStackSlotCount;

    /// <summary>
    /// 現在のアニメーションの状態.
    /// </summary>
    private AnimationState mNowState;

    /// <summary>
    /// 状態遷移アニメーター.
    /// </summary>
    private Animator mSlotAnimator;

    /// <summary>
    /// ゲージがチャージ中か.
    /// </summary>
    private bool mIsStartedChargeGauge = false;

    /// <summary>
    /// チャージラベルがチャージ中か.
    /// </summary>
    private bool mIsStartedChargeLabel = false;

    /// <summary>
    /// FieldLevel加算カウンタを何ポイント貯めたらLevel Upするか.
    /// </summary>
    private int mFieldLevelLvStageCountMax = 225;

    /// <summary>
    /// ゲージ上の数字が変わるスコア.
    /// </summary>
    private int _guageTextCount = 25;
    #endregion
    #region enum

    /// <summary>
    /// FieldLevelのアニメーションステート.
    /// </summary>
    public enum AnimationState
    {
        /// <summary>
        /// 初期状態.
        /// </summary>
        Idling,

        /// <summary>
        /// ギミックヒット.
        /// </summary>
        GimmickHit,

        /// <summary>
        /// ゲージフルチャージ.
        /// </summary>
        FullGauge,

        /// <summary>
        /// スロット実行中.
        /// </summary>
        SlotActive,

        /// <summary>
        /// フィールドレベル最大.
        /// </summary>
        MaxSlot,

        /// <summary>
        /// コンボ開始.
        /// </summary>
        Combo,

        /// <summary>
        /// マルチボール.
        /// </summary>
        Multi,

        /// <summary>
        /// ステージ開始.
        /// </summary>
        StartWave,

        /// <summary>
        /// Waveクリア.
        /// </summary>
        NextWave,

        /// <summary>
        /// ステージクリア.
        /// </summary>
        StageClear
    }
    #endregion

    #region 関数
    /// <summary>
    /// スロットマシーンが動いているかを返す.
    /// </summary>
    public bool IsPlaySlotMachine
    {
        // True from the moment createSlotMachine stores the SlotMachine component until
        // receiveResult sets the field back to null. addFieldLevel ignores points while this is
        // true.
        get { return mSlotMachine != null; }
    }

    #region Unityイベント関数
    /// <summary>
    /// 開始.
    /// </summary>
    void Awake()
    {
        // The Animator on this same GameObject; ChangeAnimetion uses it for every state, so the
        // component must be present before any state change.
        mSlotAnimator = this.gameObject.GetComponent<Animator>();
    }

    void Start()
    {
        // Runs in Start, so the lists exist only from then on; resetFieldLevel checks mIsInit so
        // it does not call resetList on unallocated arrays before this point.
        init();
    }

    /// <summary>
    /// 毎フレームの計算処理
    /// </summary>
    void LateUpdate()
    {
        // addFieldLevel sets the timer to 0.5, so the gauge is redrawn every frame for about half
        // a second after each addition and then stops once the timer goes negative.
        if (_toggleTime >= 0f)
        {
            _toggleTime -= Time.deltaTime;
            showFieldLevel();
        }
    }
    #endregion

    /// <summary>
    /// FieldLevelレベルを返す.
    /// </summary>
    public int fieldLevelLV
    {
        get { return mFieldLevelLv; }
    }

    /// <summary>
    /// アクティブ設定.
    /// </summary>
    /// <param name="isActive">true：アクティブ、false：非アクティブ</param>
    public void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// アニメーション状態を返す.
    /// </summary>
    /// <returns></returns>
    public AnimationState GetAnimationState()
    {
        return mNowState;
    }

    /// <summary>
    /// フィールドレベルが増加するかどうかを設定する.
    /// </summary>
    /// <param name="iIs">true:増加する false:しない</param>
    public void SetFieldLevelEnable(bool iIs)
    {
        mIsFieldLevelEnable = iIs;
    }

    /// <summary>
    /// フィールドレベルが増加するかどうかを返す.
    /// </summary>
    /// <returns>増加するかどうか</returns>
    public bool GetFieldLevelEnable()
    {
        return mIsFieldLevelEnable;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    private void init()
    {
        // The arrays must be allocated before resetList runs, because resetList fills
        // mFieldLevelCountList and clears mTreasureSpriteList.
        mStackSlotCount = 0;
        mIsInit = true;
        mFieldLevelLvStageCount = 0;
        mFieldLevelLv = 0;
        mFieldLevelCountList = new GameObject[4];
        mTreasureSpriteList = new List<TreasureBox>();
        resetList(true);
        mIsInit = true;
        mIsStartedChargeGauge = false;
        mIsStartedChargeLabel = false;
        mIsFieldLevelEnable = true;
    }

    /// <summary>
    /// リストの取得をリセット.
    /// </summary>
    /// <param name="aIsClearTreasure">宝箱もリセットするか</param>
    private void resetList(bool aIsClearTreasure = true)
    {
        // All lookups below are relative to the child path size/image; a missing child makes the
        // chained FindChild calls throw.
        Transform lEffect = transform.FindChild("size").FindChild("image");

        // Renderers and lamp objects are looked up only once and cached, so repeated resets reuse
        // them.
        if (mFieldLevelRampSprite == null)
        {
            mFieldLevelRampSprite = lEffect.FindChild("FieldLevel_Score").FindChild("FieldLevel_0005_Eff").gameObject.GetComponent<SpriteRenderer>();
        }
        if (mTreasureBox == null)
        {
            mTreasureBox = lEffect.FindChild("TreasureBox").gameObject.GetComponent<SpriteRenderer>();
        }
        // The child chest renderer serves only as a sprite template for spawned chests, so it is
        // kept hidden.
        mTreasureBox.gameObject.SetActive(false);
        // When clearing, each spawned chest object is destroyed and the UI counter is set back to
        // zero.
        if (aIsClearTreasure)
        {
            foreach (var lBox in mTreasureSpriteList)
                Destroy(lBox.gameObject);
            mTreasureSpriteList.Clear();
            mTakeTreasureBoxCount = 0;
            InGameScene.Instance.InGameUi.SetTreasureBoxCount(mTakeTreasureBoxCount);
        }
        // Both gauge textures are reloaded on every reset; showFieldLevel crops mSprite, and
        // mSpriteLight is only stored here.
        mSprite = Util.LoadTextureToSprite(
            Util.Get_ImgPath(IMG_PATH_TYPE.FIELDLEVEL_IMG, "FieldLevel_Ramp_02"));
        mSpriteLight = Util.LoadTextureToSprite(
            Util.Get_ImgPath(IMG_PATH_TYPE.FIELDLEVEL_IMG, "FieldLevel_Ramp_Light"));

        mRampEffect = lEffect.FindChild("FieldLevel_Ramp_Eff").gameObject;
        mRampEffect.SetActive(false);

        mFieldLevelRampSprite.gameObject.SetActive(true);
        // Hides all four level lamps, FieldLevel_Level_1 to FieldLevel_Level_4; addFieldLevel
        // lights them again one per level.
        for (int i = 0; i < mFieldLevelCountList.Length; i++)
        {
            if (i < mFieldLevelCountList.Length)
            {
                if (mFieldLevelCountList[i] == null)
                {
                    mFieldLevelCountList[i] = lEffect.FindChild("FieldLevel_Level").FindChild("FieldLevel_Level_" + (i + 1).ToString()).gameObject;
                }
                mFieldLevelCountList[i].SetActive(false);
            }
        }
    }

    private string getNumText(int aNum)
    {
        // Pads single digits to two characters, for example 7 gives "07" and 12 gives "12".
        return aNum < 10
            ? "0" + aNum
            : aNum.ToString();
    }

    /// <summary>
    /// FieldLevelレベルにポイント数を加算する.
    /// </summary>
    /// <param name="aFieldLevelGuage">加算ポイント数</param>
    public void addFieldLevel(int aFieldLevelGuage)
    {
        // Adding is skipped when disabled, when all four levels are reached, during multiball,
        // after the stage finished, or while a slot is open.
        if (!mIsFieldLevelEnable)
            return;
        if (4 <= mFieldLevelLv)
            return;

        bool lIsLevelUp = false;

        #region 加算してはいけない時
        if (SingletoneMonobehaviour<InGameDataManager>.Instance.isMulti
         || InGameManager.Instance.IsFinishStage
         || IsPlaySlotMachine)
        {
            return;
        }
        #endregion

        // 更新したらアニメーション表示する
        _toggleTime = 0.5f;

        // The counter is not reduced on level-up; it stays past the threshold until
        // ResetFieldLevel sets it to zero after the slot result. Example: at 220, adding 20 gives
        // 240, which is greater than 225 and triggers the level-up below.
        mFieldLevelLvStageCount += aFieldLevelGuage;

        if (mFieldLevelLvStageCount > mFieldLevelLvStageCountMax && mFieldLevelLv < 4)
        {
            // FieldLevelID holds one table ID per level separated by '^'; the level before
            // incrementing is the index, so level 0 reads the first entry.
            var array = UserDataManager.FieldLevelID.Value.Split('^');

            mFieldLevelItem = null;

            int id = int.Parse(array[mFieldLevelLv]);

            mFieldLevelItem = Singletone<DataTableManager>.Instance.fieldlevel_table_DataTable.GetData(id);

            mFieldLevelLv++;

            // After the increment the lamp index is level minus one, so the first level-up lights
            // lamp 0.
            mFieldLevelCountList[mFieldLevelLv - 1].SetActive(true);

            lIsLevelUp = true;

            ChangeAnimetion(AnimationState.FullGauge);
        }

        if (mFieldLevelLv < 4)
        {
            showFieldLevel();
            showFieldGuagelText();
        }

        // A slot opens only when a table row was found; it pauses play until receiveResult runs.
        if (lIsLevelUp && mFieldLevelItem != null)
        {
            if (!IsPlaySlotMachine)
            {
                SingletoneMonobehaviour<SoundManager>.Instance.PlaySound(SOUND_INDEX.se_feedlevel_complete);
                createSlotMachine();
                InGameManager.Instance.SetStageMissionValue(
                    StageMissionType.UseSlotMachine, 1);
            }
            else
            {
                ++mStackSlotCount;
            }
        }
    }

    /// <summary>
    /// フィールドレベル加算カウンタをリセットする.
    /// </summary>
    public void ResetFieldLevel()
    {
        // Empties the gauge; at level 4 the gauge stays in the max-slot state instead of returning
        // to idle.
        mFieldLevelLvStageCount = 0;
        if (mFieldLevelLv < 4)
        {
            showFieldLevel();
            showFieldGuagelText();
            ChangeAnimetion(AnimationState.Idling);
        }
        else
        {
            ChangeAnimetion(AnimationState.MaxSlot);
        }
    }

    /// <summary>
    /// ゲージ上に表示するテキストの更新.
    /// </summary>
    private void showFieldGuagelText()
    {
        // One step per 25 points, capped at 8; for example 130 points gives 5.
        int barCount = (this.mFieldLevelLvStageCount / _guageTextCount);
        if (barCount > 8)
        {
            barCount = 8;
        }
    }

    private Sprite GetResizeSprite(Sprite sprite)
    {
        if (sprite == null)
            return null;
        
        // The visible height is in proportion to count over 225 and clamped to the full height.
        // Example: a 450-pixel texture at 90 points shows 180 pixels; any count over 225 shows all
        // 450.
        float height = Mathf.Clamp(
            sprite.rect.height / mFieldLevelLvStageCountMax * mFieldLevelLvStageCount,
            0.0f,
            sprite.rect.height);

        Rect size = new Rect(
            0.0f,
            0.0f,
            sprite.rect.width,
            height);
        
        // The pivot at the bottom centre keeps the gauge anchored at its base, so it grows upward
        // as the height rises.
        return Util.spriteReSize(
            sprite,
            size,
            new Vector2(0.5f, 0.0f));
    }

    /// <summary>
    /// FieldLevelゲージスプライト.
    /// </summary>
    private void showFieldLevel()
    {
        // Returns early until resetList has cached the renderer.
        if (mFieldLevelRampSprite == null)
            return;

        mFieldLevelRampSprite.sprite = GetResizeSprite(mSprite);
    }

    /// <summary>
    /// FieldLevel実行.
    /// </summary>
    /// <param name="aFieldLevel">FieldLevelレベル</param>
    void createFieldSkill(int aFieldLevel)
    {
        // Draws a value from 0 to 100 and walks the level's rows, adding each row's share; the
        // first row whose running total passes the draw is used.
        float lHit = UnityEngine.Random.Range(0f, 100f);
        float lHitCheck = 0f;
        List<static_fieldlevel_item> lDataList = Singletone<DataTableManager>.Instance.fieldlevel_table_DataTable.GetLevelList(aFieldLevel);
        for (int i = 0; i < lDataList.Count; i++)
        {
            lHitCheck += (lDataList[i].probability_list) / 1000;
            if (lHit < lHitCheck)
            {
                useFieldSkill(lDataList[i].fieldlevel_id);
                break;
            }
        }
    }

    /// <summary>
    /// FieldLevel実行.
    /// スキルを発動する.
    /// </summary>
    /// <param name="fieldLevelid">FieldLevelチェストレベル</param>
    void useFieldSkill(int fieldLevelid)
    {
        Skill.instance.playSkill(InGameManager.Instance.CurrentBallController.Ball, fieldLevelid, 0);
    }

    /// <summary>
    /// FieldLevel.
    /// スロットマシーン生成.
    /// </summary>
    void createSlotMachine()
    {
        // The popup needs an object named PopUp Layer in the scene; Find returns null without it.
        var lSloatMachineLayer = GameObject.Find("PopUp Layer").transform;

        mRampEffect.SetActive(true);

        // Ball and game are paused here; receiveResult is the only place in this class that
        // unpauses and resumes them.
        InGameManager.Instance.PauseCurrentBall();
        
        InGameManager.Instance.pauseGame = true;

        var lPrefab = (GameObject)ResourceManager.Instance.Create("Prefab/ETC/prefab_SlotMachine.prefab", false);
        mSlotMachine = lPrefab.GetComponent<SlotMachine>();

        // The slot machine reports its result through this callback, which tears the popup down.
        mSlotMachine.SendMessage = receiveResult;

        //文字を前に表示させるため、時々レイヤーを下げて調整したりする
        lPrefab.transform.parent = lSloatMachineLayer;
        // Layer 5 is Unity's built-in UI layer.
        lPrefab.layer = 5;
        lPrefab.transform.localPosition = Vector3.zero;
        lPrefab.transform.localScale = new Vector2(100.0f, 100.0f);
 
        mPopupGround = (GameObject)ResourceManager.Instance.Create( Util.Get_Prefab_Path("prefab_ui_dlg_ground"), false );

        mPopupGround.transform.parent = lSloatMachineLayer;
        mPopupGround.transform.localPosition = Vector3.zero;
        mPopupGround.layer = 5;

        // mFieldLevelItem must already be set, which addFieldLevel guarantees before calling this.
        mSlotMachine.setProbability(mFieldLevelItem.fieldlevel_type);
        mSlotMachine.play();
    }

    /// <summary>
    /// FieldLevel実行.
    /// スロットマシーンの結果を受け取る.
    /// スロットマシーンを閉じる
    /// </summary>
    /// <param name="aResultIndex"></param>
    void receiveResult(int aResultIndex)
    {
        // The reward is applied before the slot is destroyed; closeSlotMachine reads
        // mFieldLevelItem, not the result passed in.
        var lFieldLevelData = Singletone<DataTableManager>.Instance.fieldlevel_table_DataTable.GetData(aResultIndex);

        mRampEffect.SetActive(false);
        closeSlotMachine();

        GameObject.DestroyImmediate(mSlotMachine.gameObject);
        GameObject.DestroyObject(mPopupGround);

        // Clearing the reference ends IsPlaySlotMachine, so addFieldLevel accepts points again.
        mSlotMachine = null;
        if (mFieldLevelItem.skill_id > 0)
        {
            Skill.instance.playSkill(InGameManager.Instance.CurrentBallController.Ball, mFieldLevelItem.skill_id, 0);
        }
        InGameManager.Instance.pauseGame = false;

        //コンボ後の時は倍率の補正がかかるのでそのまま受け取る
        InGameManager.Instance.AddSlotScore(mFieldLevelItem.fieldlevel_id);
        InGameManager.Instance.ResumeCurrentBall();

        // Queued slots open one after another, each reusing the same mFieldLevelItem; the gauge is
        // reset only after the last one.
        if (mStackSlotCount >= 1)
        {
            SingletoneMonobehaviour<SoundManager>.Instance.PlaySound(SOUND_INDEX.se_feedlevel_complete);
            createSlotMachine();
            InGameManager.Instance.SetStageMissionValue(
                StageMissionType.UseSlotMachine, 1);
            --mStackSlotCount;
        }
        else
        {
            ResetFieldLevel();
        }
    }

    /// <summary>
    /// FieldLevel実行.
    /// 宝箱またはコインを獲得する.
    /// </summary>
    public void closeSlotMachine()
    {
        // Types 9 and 10 spawn cost_amount chests at the template chest's position; types 11 and
        // 12 add cost_amount coins. Any other type grants nothing here.
        int addTreasureNum = 0;

        if (mFieldLevelItem.fieldlevel_type == 9 ||
            mFieldLevelItem.fieldlevel_type == 10)
        {
            // 宝箱
            addTreasureNum = mFieldLevelItem.cost_amount;
            for (int i = 0; i < addTreasureNum; i++)
            {
                takeTreasureBox(mTreasureBox.transform.position);
            }
        }

        if (mFieldLevelItem.fieldlevel_type == 11 ||
            mFieldLevelItem.fieldlevel_type == 12)
        {
            // 金宝獲得
            addTreasureNum = mFieldLevelItem.cost_amount;
            InGameManager.Instance.AddCoin(addTreasureNum);
        }

    }

    /// <summary>
    /// フィールドレベルをリセットする.
    /// </summary>
    /// <param name="aIsClearTreasure">宝箱もリセットするか.</param>
    public void resetFieldLevel(bool aIsClearTreasure = true)
    {
        // Also resets the level to 0, unlike ResetFieldLevel, which keeps the level and empties
        // only the gauge.
        mFieldLevelLvStageCount = 0;
        mFieldLevelLv = 0;

        showFieldLevel();
        if (mIsInit)
        {
            resetList(aIsClearTreasure);
        }
    }

    /// <summary>
    /// 宝箱を獲得する.
    /// </summary>
    /// <param name="aWorldPosition"></param>
    public void takeTreasureBox(Vector3 aWorldPosition)
    {
        // Each chest object is named after the count before the increment, so names run 0, 1, 2
        // and so on.
        var lGameObject = new GameObject(mTakeTreasureBoxCount.ToString());
        lGameObject.SetActive(true);
        var lTreasureBoxScript = lGameObject.AddComponent<TreasureBox>();

        lGameObject.transform.position = aWorldPosition;
        mTreasureSpriteList.Add(lTreasureBoxScript);

        ++mTakeTreasureBoxCount;
        InGameScene.Instance.InGameUi.SetTreasureBoxCount(mTakeTreasureBoxCount);
        // The new chest takes its sprite from the hidden template renderer.
        lTreasureBoxScript.setDefaultSprite(mTreasureBox);
        lTreasureBoxScript.completeHandler = null;
    }

    /// <summary>
    /// ゲーム状態から何のアニメーションを再生するか取得.
    /// </summary>
    /// <param name="iState">再生しようとするアニメーション状態</param>
    public void ChangeAnimetion(AnimationState iState)
    {
        var lInstance = InGameManager.Instance;
        if (lInstance == null)
            return;

        // StageClear is final: mNowState is assigned only at the end of this method, and that step
        // is skipped once StageClear is reached.
        if (mNowState == AnimationState.StageClear)
            return;

        // While multiball runs, an active Multi animation is not interrupted.
        if (lInstance.IsNowMultiBall() &&
            mNowState == AnimationState.Multi)
            return;

        switch (iState)
        {
            case AnimationState.Combo:
                mSlotAnimator.Play("ui_FieldLevel_Combo", 0, 0.0f);
                break;
            case AnimationState.FullGauge:
                mSlotAnimator.SetBool("IsMaxGauge", true);
                break;
            case AnimationState.GimmickHit:
                mSlotAnimator.Play("ui_FieldLevel_GimmickGauge_Hit", 0, 0.0f);
                GaugeAnimator.Play("ui_FieldLevel_ScoreEffect_Hit", 0, 0.0f);
                break;
            case AnimationState.MaxSlot:
                mSlotAnimator.SetBool("IsMaxSlot", true);
                mSlotAnimator.SetBool("IsMaxGauge", false);
                GaugeAnimator.SetBool("IsMaxSlot", true);
                break;
            case AnimationState.Multi:
                mSlotAnimator.Play("ui_FieldLevel_MultiBall", 0, 0.0f);
                break;
            case AnimationState.NextWave:
                mSlotAnimator.Play("ui_FieldLevel_Wave", 0, 0.0f);
                break;
            case AnimationState.SlotActive:
                mSlotAnimator.SetBool("IsMaxGauge", true);
                break;
            case AnimationState.StageClear:
                mSlotAnimator.Play("ui_FieldLevel_StageClear", 0, 0.0f);
                GaugeAnimator.Play("ui_FieldLevel_Score_Finish", 0, 0.0f);
                break;
            case AnimationState.StartWave:
                mSlotAnimator.Play("ui_FieldLevel_StageStart", 0, 0.0f);
                break;
            // Idling and any other unlisted state return to the default clip and clear both max
            // flags.
            default:
                mSlotAnimator.Play("ui_FieldLevel_GimmickGauge_Default", 0, 0.0f);
                mSlotAnimator.SetBool("IsMaxGauge", false);
                mSlotAnimator.SetBool("IsMaxSlot", false);
                GaugeAnimator.SetBool("IsMaxSlot", false);
                break;
        }

        // Stored only after the switch, so the guards above compare against the state from the
        // previous call.
        mNowState = iState;
    }

    /// <summary>
    /// ボールゲージのアニメーションを開始.
    /// </summary>
    public void StartChargeGauge()
    {
        // The flag makes repeated calls no-ops until EndChargeGauge clears it, so the effect clip
        // is not restarted on every call.
        if (mIsStartedChargeGauge)
            return;

        mIsStartedChargeGauge = true;
        ChargeGaugeAnimator.Play("Ui_FieldLevel_Label_ChageShotEffect", 0, 0.0f);
        ChargeGaugeAnimator.SetBool("IsCharge", true);
    }

    /// <summary>
    /// チャージラベルのアニメーションを開始
    /// </summary>
    public void StartChargeLabel()
    {
        // Same guard as the gauge: the label clip starts once per charge until EndChargeLabel.
        if (mIsStartedChargeLabel)
            return;

        mIsStartedChargeLabel = true;
        ChargeLabelAnimator.Play("Ui_FieldLevel_Label_ChageShot", 0, 0.0f);
        ChargeLabelAnimator.SetBool("IsCharge", true);
    }

    /// <summary>
    /// Clearing the flag lets the next StartChargeGauge replay the clip from the start.
    /// </summary>
    public void EndChargeGauge()
    {
        mIsStartedChargeGauge = false;
        ChargeGaugeAnimator.SetBool("IsCharge", false);
    }

    /// <summary>
    /// Clearing the flag lets the next StartChargeLabel replay the clip from the start.
    /// </summary>
    public void EndChargeLabel()
    {
        mIsStartedChargeLabel = false;
        ChargeLabelAnimator.SetBool("IsCharge", false);
    }
    #endregion
}
