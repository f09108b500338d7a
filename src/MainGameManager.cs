/*
 * Runs one play session of a roulette game. It builds a wheel of randomly drawn win and loss
 * slices, spins and stops a physics body, maps the resting angle to a slice, and applies that
 * slice's money or transformation effect. Each result is first computed into pending next-money
 * and next-morph values; only the result OK button commits them, and item buttons can change the
 * pending values before that. Win and lose levels raised by results pick the weight tables for
 * later boards, and the current transformation state limits which loss kinds can appear. Ending
 * the run shows a staged game-over popup that adds run earnings to the saved total, marks the
 * reached ending as opened and saves user data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrimeLin;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BrimeLin.MyUtility;
using System;

/// <summary>
/// The public OnPush methods are the entry points for button presses; nothing in this class calls
/// them itself.
/// </summary>
public class MainGameManager : MonoBehaviour
{
    //----- params -----

    [SerializeField]
    private GameObject _boardPartsPref;
    /// <summary>
    /// MakeBoard parents one slice per data entry under this transform after destroying the old
    /// ones, and the stop procedure reads the wheel's resting z rotation from it.
    /// </summary>
    [SerializeField]
    private Transform _boardBgTf;
    /// <summary>
    /// The spin adds torque with zero angular drag; stopping works only by raising the drag and
    /// letting the body coast down.
    /// </summary>
    [SerializeField]
    private Rigidbody2D _boardRb;
    [SerializeField]
    private Image _charaImage;
    [SerializeField]
    private GameObject _spinButtonObj;
    [SerializeField]
    private GameObject _stopButtonObj;
    /// <summary>
    /// Shown after a non-game-over result is committed, offering to continue with a rebuilt board
    /// or to give up.
    /// </summary>
    [SerializeField]
    private GameObject _nextButtonsObj;
    [SerializeField]
    private Text _currentMoneyText;

    [Header("-- リザルトポップアップ -----")]
    [SerializeField]
    private GameObject _resultPopupObj;
    [SerializeField]
    private Text _resultPopupDesc;
    [SerializeField]
    private Image _resultPopupIcon;
    [SerializeField]
    private GameObject _resultPopupOKButtonObj;
    [SerializeField]
    private MyTweenScale _resultPopupBgScale;
    /// <summary>
    /// The double-up button appears only when the hit allows it and at least one item remains.
    /// </summary>
    [SerializeField]
    private GameObject _resultPopupDoubleUpButtonObj;
    /// <summary>
    /// The lost-cancel button appears only for a loss hit with at least one item remaining.
    /// </summary>
    [SerializeField]
    private GameObject _resultPopupLostCancelButtonObj;

    [Header("-- アイテム使用ポップアップ -----")]
    [SerializeField]
    private GameObject _useItemPopupObj;
    [SerializeField]
    private Text _useItemPopupDesc;
    [SerializeField]
    private Image _useItemPopupIcon;
    /// <summary>
    /// Index 0 is the double-up icon and index 1 the lost-cancel icon, matching item table entries
    /// 0 and 1 used in the confirmation text.
    /// </summary>
    [SerializeField]
    private Sprite[] _useItemIcons;
    /// <summary>
    /// Button 1 confirms double-up and button 2 confirms lost-cancel; the item buttons activate
    /// only one of them at a time.
    /// </summary>
    [SerializeField]
    private GameObject _useItemPopupOkButton1Obj;
    [SerializeField]
    private GameObject _useItemPopupOkButton2Obj;

    [Header("-- ゲームオーバーポップアップ -----")]
    [SerializeField]
    private GameObject _gameoverPopupObj;
    [SerializeField]
    private MyTweenPosition _gameoverPopupBgTw;
    [SerializeField]
    private GameObject _gameoverPopupTitleObj;
    [SerializeField]
    private GameObject _gameoverPopupCharaFrameObj;
    [SerializeField]
    private Text _gameoverPopupGetMoney;
    [SerializeField]
    private Text _gameoverPopupTotalMoney;
    /// <summary>
    /// Its sprite is set together with the in-game character sprite on every morph and lost-cancel,
    /// so the popup shows the final look.
    /// </summary>
    [SerializeField]
    private Image _gameoverPopupChara;
    [SerializeField]
    private GameObject _gameoverPopupButtonsObj;

    [Header("-- エンディングポップアップ -----")]
    [SerializeField]
    private GameObject _endingPopupPref;
    [SerializeField]
    private Transform _parentCanvasTf;

    /// <summary>
    /// Saved total money read in Init; run earnings are added to it near the end of the game-over
    /// sequence and written back.
    /// </summary>
    private int _userMoney;

    /// <summary>
    /// Committed run money; ActHitKind starts from it, and the result OK button copies _nextMoney
    /// into it.
    /// </summary>
    private int _currentMoney;
    private GameDefine.MorphStatus _currentMorphStatus;

    /// <summary>
    /// Pending result of the shown spin; item buttons may change it before OK copies it into the
    /// current values.
    /// </summary>
    private int _nextMoney;
    private GameDefine.MorphStatus _nextMorphStatus;

    /// <summary>
    /// Selects the LevelDataArray entry, matched by its Level field, that fixes how many win and
    /// loss slices the wheel has; starts at 1.
    /// </summary>
    private int _currentStageLevel;
    /// <summary>
    /// Index into WinPartsLotTableArray, capped at its last entry.
    /// </summary>
    private int _currentWinLevel;
    /// <summary>
    /// Index into LosePartsLotTableArray, capped at its last entry.
    /// </summary>
    private int _currentLoseLevel;
    /// <summary>
    /// Slice data in wheel order after the shuffle; entry i matches _angleList entry i.
    /// </summary>
    private RoulettePartsData[] _currentPartsDataArray;

    /// <summary>
    /// Set by a GameOver slice, cleared by lost-cancel when nothing else changed; OK then opens the
    /// game-over sequence instead of the next buttons.
    /// </summary>
    private bool _isHitGameOver;
    /// <summary>
    /// When false, boards contain only loss slices.
    /// </summary>
    private bool _isHitEnable = true;

    private int _itemNum_DoubleUp;
    private int _itemNum_LostCancel;

    /// <summary>
    /// Upper angle bound of each slice in degrees, ascending; for 4 slices it holds 90, 180, 270,
    /// 360.
    /// </summary>
    private List<float> _angleList = new List<float>();

    /// <summary>
    /// One flag per loss kind, in the index order of MakeLostKindList, so it needs at least 14
    /// entries.
    /// </summary>
    private List<bool> _isLostEnableList;

    /// <summary>
    /// Cached yield instructions, reused by the coroutines instead of creating a new wait object
    /// per pause.
    /// </summary>
    private WaitForSeconds _waitABit = new WaitForSeconds(0.5f);
    private WaitForSeconds _waitCoinChange = new WaitForSeconds(0.5f);
    private WaitForSeconds _waitMorph = new WaitForSeconds(1f);
    private WaitForSeconds _gameoverWait = new WaitForSeconds(0.6f);

    /// <summary>
    /// Non-null while the game-over coroutine runs; ShowGameOver uses it to ignore repeat calls.
    /// </summary>
    private Coroutine _crGameOver;

    /// <summary>
    /// Keeps the ending button from opening more than one popup.
    /// </summary>
    private GameObject _endingPopupObj;

    //----- methods -----

	// Use this for initialization
	void Start()
    {
        // Config must load first, because MakeBoard inside Init reads _isHitEnable and
        // _isLostEnableList.
        InitConfig();
        Init();
	}

    // Update is called once per frame
	void Update()
    {
		
	}

    /// <summary>
    /// コンフィグ初期化
    /// </summary>
    private void InitConfig()
    {
        // A missing key reads as 1, so hits stay enabled unless 0 was saved.
        _isHitEnable = PlayerPrefs.GetInt(GameDefine.PREFKEY_CONFIG_HIT, 1) != 0;

        var lostStr = PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST, null);
        // An empty or missing string falls back to the default list.
        if(!string.IsNullOrEmpty(lostStr)) {
            _isLostEnableList = ConfigManager.DeserializeLostList(lostStr);
        } else {
            _isLostEnableList = GameDefine.ENDINGCONFIG_DEFALUTLIST;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        _currentMoney = 0;
        _currentMorphStatus = new GameDefine.MorphStatus();
        _nextMorphStatus = new GameDefine.MorphStatus();
        _currentStageLevel = 1;
        _currentWinLevel = 0;
        _currentLoseLevel = 0;
        _isHitGameOver = false;

        // Item counts are copied into fields here; each use decrements the field and writes the
        // new count back to user data.
        _userMoney = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.TotalMoney;

        _itemNum_DoubleUp = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.DoubleUp];
        _itemNum_LostCancel = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.CancelLost];

        // The board is built from the state just reset: stage level 1, win and lose level 0,
        // untransformed status.
        MakeBoard();
        UpdateUIMonay(_currentMoney);
    }

    /// <summary>
    /// 現在の配置データを更新
    /// </summary>
    private void UpdateCurrentPartsDataArray()
    {
        // 必要な数
        var level = GameDefine.LevelDataArray.First(x => x.Level == _currentStageLevel);
        // Example: WinNum 3 and LoseNum 5 give an 8-slice wheel. The array is reused when the size
        // is unchanged, and every slot is overwritten below.
        var size = level.WinNum + level.LoseNum;
        if (_currentPartsDataArray == null || _currentPartsDataArray.Length != size) {
            _currentPartsDataArray = new RoulettePartsData[size];
        }

        // 当たり面
        var winNum = _isHitEnable ? level.WinNum : 0;
        // Each win slot is drawn independently from the current win level's weights, so a kind can
        // repeat; with hits disabled winNum is 0 and this loop does nothing.
        var winList = GameDefine.WinPartsLotTableArray[_currentWinLevel].ToList();
        for(int i=0; i<winNum; i++) {
            _currentPartsDataArray[i] = GameDefine.WinPartsDataArray[Utility.LotProbList(winList)];
        }

        // 外れ面
        var lostList = MakeLostKindList();
        // ToList makes a copy, so zeroing the weights of disallowed kinds leaves the shared table
        // untouched.
        var loseList = GameDefine.LosePartsLotTableArray[_currentLoseLevel].ToList();
        for(int i=0; i<lostList.Count; i++) {
            if(!lostList[i]) {
                loseList[i] = 0;
            }
        }
        // If every kind was excluded, all weight goes to entry 13 so the draw still has a non-zero
        // total.
        if(loseList.Sum() == 0) {
            loseList[13] = 100;
        }
        // Loss slots fill from winNum to the end, so with hits disabled every slot is a loss.
        for(int i=winNum; i<size; i++) {
            _currentPartsDataArray[i] = GameDefine.LosePartsDataArray[Utility.LotProbList(loseList)];
        }

        // Sorting by fresh random GUIDs shuffles the slices, so wins are not grouped at the start
        // of the wheel.
        _currentPartsDataArray = _currentPartsDataArray.OrderBy(i => Guid.NewGuid()).ToArray();
    }

    /// <summary>
    /// ボード作成
    /// </summary>
    private void MakeBoard()
    {
        // ボードパーツリセット
        if(_boardBgTf.childCount > 0) {
            // Destroy is deferred to the end of the frame, so the old slices briefly sit beside
            // the new ones.
            foreach(Transform child in _boardBgTf) {
                Destroy(child.gameObject);
            }
        }
        // Boundaries are rebuilt to match the new slice count.
        _angleList.Clear();
        UpdateCurrentPartsDataArray();

        // ボードパーツ作成
        var fillate = 1f / _currentPartsDataArray.Length;
        // ボードスタート位置
        var startAngle = .0f;
        // Each slice is a radial-fill image covering 1/n of the circle, turned by the running
        // start angle, which goes negative so slices are laid clockwise: for 4 slices, 0, -90,
        // -180 and -270 degrees.
        for(int i=0; i<_currentPartsDataArray.Length; i++) {
            // The prefab must carry an Image component.
            var newParts = Instantiate(_boardPartsPref, _boardBgTf).GetComponent<Image>();
            // パーツの色を設定
            newParts.color = _currentPartsDataArray[i].BgColor;
            // パーツの大きさ
            newParts.fillAmount = fillate;
            // パーツ角度
            newParts.transform.RotateAround(newParts.transform.position, newParts.transform.forward, startAngle);

            // 次のスタート角度
            startAngle -= 360f * fillate;

            // Stores the negated end angle, which is this slice's upper bound for the stop search.
            _angleList.Add(-startAngle);
        }
    }

    /// <summary>
    /// 現在選択可能な外れパターンのリストを生成
    /// </summary>
    /// <returns>外れパターンの可不可リスト</returns>
    private List<bool> MakeLostKindList()
    {
        // Fourteen entries, one per loss kind index; no rule below touches index 13, so only
        // config can turn it off.
        var list = new List<bool>() {
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
            true,
        };
        // A kind stays allowed only if both the config and the state rules allow it.
        for(int i=0; i<list.Count; i++) {
            list[i] = list[i] && _isLostEnableList[i];
        }

        // 【セリフ変化】状態6以降が可能
        if(_currentMorphStatus.status_1 != GameDefine.eStatus_1.Human) {
            // Once status_1 is no longer Human, no further animal transformation can be drawn.
            list[3] = false;    // Lose_Dog
            list[4] = false;    // Lose_Cat
            list[5] = false;    // Lose_Fox
            list[6] = false;    // Lose_Bunny
            list[7] = false;    // Lose_Frog
            list[8] = false;    // Lose_Orca
            list[9] = false;    // Lose_Slime
        }
        // 【外見変化】状態9以降が可能
        if(_currentMorphStatus.status_2 != GameDefine.eStatus_2.None) {
            list[10] = false;   // Lose_Shapeshift
        }
        // 【心境変化】状態11以降が可能
        if(_currentMorphStatus.status_3 != GameDefine.eStatus_3.None) {
            list[11] = false;   // Lose_MindChange
            list[12] = false;   // Lose_PersonalityLess
        }

        // 【おかしな文章】
        if( _currentMorphStatus.status_1 == GameDefine.eStatus_1.Human) {
            // A Human never draws mind change; a Human with Shapeshift also loses all animal
            // kinds.
            list[11] = false;   // Lose_MindChange
            if(_currentMorphStatus.status_2 == GameDefine.eStatus_2.Shapeshift) {
                list[3] = false;    // Lose_Dog
                list[4] = false;    // Lose_Cat
                list[5] = false;    // Lose_Fox
                list[6] = false;    // Lose_Bunny
                list[7] = false;    // Lose_Frog
                list[8] = false;    // Lose_Orca
                list[9] = false;    // Lose_Slime
            }
        }

        // 【性格消失】
        if(_currentMorphStatus.status_3 == GameDefine.eStatus_3.PersonalityLess) {
            // PersonalityLess blocks the animal kinds whatever status_1 is.
            list[3] = false;    // Lose_Dog
            list[4] = false;    // Lose_Cat
            list[5] = false;    // Lose_Fox
            list[6] = false;    // Lose_Bunny
            list[7] = false;    // Lose_Frog
            list[8] = false;    // Lose_Orca
            list[9] = false;    // Lose_Slime
        }

        // Example: Human, status_2 Shapeshift, status_3 None gives false for indexes 3 to 11,
        // leaving 0 to 2, 12 and 13 subject to config.
        return list;
    }

    /// <summary>
    /// 獲得金額表示を更新
    /// </summary>
    /// <param name="money">表示する金額</param>
    private void UpdateUIMonay(int money)
    {
        _currentMoneyText.text = "獲得金額:" + money;
    }

    /// <summary>
    /// [Event] 回すボタンを押した
    /// </summary>
	public void OnPushSpinButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // With zero drag the spin does not decay until the stop button raises the drag.
        _boardRb.angularDrag = 0f;
        _boardRb.AddTorque(1000f);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeRoll, true, 1f, 0.2f);

        // Swapping spin for stop keeps more torque from being added during the spin.
        _spinButtonObj.SetActive(false);
        _stopButtonObj.SetActive(true);
	}

    /// <summary>
    /// [Event] 止めるボタンを押した
    /// </summary>
    public void OnPushStopButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // Hiding stop at once means the stop coroutine starts only once per spin.
        _stopButtonObj.SetActive(false);
        StartCoroutine(CrStopRouletteProc());
    }

    /// <summary>
    /// 回転停止処理
    /// </summary>
    /// <returns>コルーチン用iterator</returns>
    public IEnumerator CrStopRouletteProc()
    {
        // A random drag makes the coast-down distance, and so the result, vary from stop to stop.
        _boardRb.angularDrag = UnityEngine.Random.Range(1.5f, 4f);

        // Polls once per frame; the check is on positive velocity, matching the positive torque.
        while(_boardRb.angularVelocity >= 0.01f) {
            yield return null;
        }
        _boardRb.angularVelocity = 0f;

        // The search returns the first boundary above the resting angle: with 4 slices, 200
        // degrees passes 90 and 180 and stops at 270, giving index 2.
        float angle = _boardBgTf.eulerAngles.z;
        int index = 0;
        while(angle >= _angleList[index]) {
            index++;
        }
        SoundManager.Instance.SE_Stop(eSoundSeKind.SeRoll);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeRollEnd, false, 1f, 0.2f);

        yield return _waitABit;

        // The wheel stays still while the result popup runs its staged reveal.
        ShowResultPopup(_currentPartsDataArray[index]);
    }

    /// <summary>
    /// リザルトポップアップを表示する
    /// </summary>
    /// <param name="hitData">停止した配置データ</param>
    private void ShowResultPopup(RoulettePartsData hitData)
    {
        StartCoroutine(HitPartsProc(hitData));
    }

    /// <summary>
    /// 停止した配置の実行
    /// </summary>
    /// <param name="hitData">停止した配置データ</param>
    /// <returns>コルーチン</returns>
    private IEnumerator HitPartsProc(RoulettePartsData hitData)
    {
        // The icon is loaded from Resources by the path held in the slice data.
        _resultPopupIcon.sprite = Resources.Load<Sprite>(hitData.IconName);
        _resultPopupDesc.text = hitData.TextStr;

        // Everything starts hidden so the popup reveals in order: background scale tween, icon,
        // text, result effect, then buttons.
        _resultPopupIcon.gameObject.SetActive(false);
        _resultPopupDesc.gameObject.SetActive(false);
        _resultPopupOKButtonObj.SetActive(false);
        _resultPopupDoubleUpButtonObj.SetActive(false);
        _resultPopupLostCancelButtonObj.SetActive(false);
        // Closes any item popup still open from the previous spin.
        _useItemPopupObj.SetActive(false);
        _resultPopupObj.SetActive(true);

        _resultPopupBgScale.Play();
        // Waits for the scale tween plus a 0.25 second margin.
        yield return new WaitForSeconds(_resultPopupBgScale.Duration + 0.25f);

        _resultPopupIcon.gameObject.SetActive(true);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeDon, false, 1f, 1f);
        yield return _waitABit;

        _resultPopupDesc.gameObject.SetActive(true);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeDon, false, 1f, 1f);

        yield return _waitABit;

        // 結果反映
        ActHitKind(hitData.Kind);

        // The result has only been computed at this point; the shown money is the pending value,
        // not yet committed.
        if(hitData.IsManeyChange()) {
            UpdateUIMonay(_nextMoney);
            SoundManager.Instance.SE_Play(eSoundSeKind.SeMoney, false, 1f, 1f);
            yield return _waitCoinChange;
        } else if(hitData.IsMorph()) {
            // The effect is spawned as a child of the character image so it plays over it.
            Instantiate(Resources.Load<GameObject>("Effects/Effect_000"), _charaImage.transform);
            SoundManager.Instance.SE_Play(eSoundSeKind.SePon, false, 1f, 1f);
            yield return new WaitForSeconds(0.1f);

            // The lookup uses the pending status, so the new sprite shows the morph before OK
            // commits it.
            var endingData = EndingDataManager.GetEndingData(_nextMorphStatus);
            // With no ending data only OK is shown; the item buttons are skipped for this spin.
            if(endingData == null) {
                Debug.LogError("ゲームオーバーデータ不正:"+_nextMorphStatus.ToEndingId());
                _resultPopupOKButtonObj.SetActive(true);
                yield break;
            }
            // キー文字列のスプライトに差し替える
            _charaImage.sprite = _gameoverPopupChara.sprite = Resources.Load<Sprite>(endingData.ImageName);

            yield return _waitMorph;
        }

        // OK appears only after all result effects have finished.
        _resultPopupOKButtonObj.SetActive(true);
        if(hitData.IsDoubleUppable() && _itemNum_DoubleUp > 0) {
            _resultPopupDoubleUpButtonObj.SetActive(true);
        }
        if(hitData.IsLost() && _itemNum_LostCancel > 0) {
            _resultPopupLostCancelButtonObj.SetActive(true);
        }
    }

    /// <summary>
    /// 停止した面の処理を実行
    /// </summary>
    /// <param name="kind">ヒットした種類</param>
    private void ActHitKind(GameDefine.eHitKind kind)
    {
        // Pending values restart from the committed ones, so an unconfirmed result never stacks on
        // another.
        _nextMoney = _currentMoney;
        _nextMorphStatus.Copy(_currentMorphStatus);

        switch(kind) {
            // 獲得金系
            case GameDefine.eHitKind.Win_AddMoney_100:
            {
                // Win kinds raise the win and stage levels at once; money only changes on commit.
                _nextMoney += 100;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_AddMoney_200:
            {
                _nextMoney += 200;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_AddMoney_1000:
            {
                _nextMoney += 1000;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_MulMoney_2:
            {
                // Multipliers act on the whole pending total: 300 times 3 gives 900, and 0 stays
                // 0.
                _nextMoney *= 2;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_MulMoney_3:
            {
                _nextMoney *= 3;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_MulMoney_5:
            {
                _nextMoney *= 5;
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.Win_MulMoney_10:
            {
                _nextMoney *= 10;
                IncrimentWinLevel();
                break;
            }
            // ここから負け系
            case GameDefine.eHitKind.Lose_LostMoney_100:
            {
                // Clamped at zero: 150 minus 200 gives 0, while 350 minus 200 gives 150.
                _nextMoney = Mathf.Clamp(_nextMoney - 100, 0, _nextMoney);
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_LostMoney_200:
            {
                _nextMoney = Mathf.Clamp(_nextMoney - 200, 0, _nextMoney);
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_LostMoney_ALL:
            {
                _nextMoney = 0;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Dog:
            {
                // Morph kinds replace just one of the three status parts; the other two carry over
                // from the copy.
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Dog;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Cat:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Cat;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Fox:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Fox;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Bunny:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Bunny;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Frog:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Frog;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Orca:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Orca;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Slime:
            {
                _nextMorphStatus.status_1 = GameDefine.eStatus_1.Slime;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_Shapeshift:
            {
                _nextMorphStatus.status_2 = GameDefine.eStatus_2.Shapeshift;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_MindChange:
            {
                _nextMorphStatus.status_3 = GameDefine.eStatus_3.MindChange;
                IncrimentLoseLevel();
                break;
            }
            case GameDefine.eHitKind.Lose_PersonalityLess:
            {
                _nextMorphStatus.status_3 = GameDefine.eStatus_3.PersonalityLess;
                IncrimentLoseLevel();
                break;
            }
            // ここからレベルアップ系
            case GameDefine.eHitKind.LvUp_AddMoney_100:
            {
                // Level-up kinds raise both the lose level and the win and stage levels.
                _nextMoney += 100;
                IncrimentLoseLevel();
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.LvUp_AddMoney_200:
            {
                _nextMoney += 200;
                IncrimentLoseLevel();
                IncrimentWinLevel();
                break;
            }
            case GameDefine.eHitKind.LvUp_MulMoney_2:
            {
                _nextMoney *= 2;
                IncrimentLoseLevel();
                IncrimentWinLevel();
                break;
            }
            // ここからゲームオーバー
            case GameDefine.eHitKind.GameOver:
            {
                // Game over changes no money, status or level; only the flag is set. Kinds matched
                // by no case leave the pending values equal to the current ones.
                _isHitGameOver = true;
                break;
            }
        }
    }

    /// <summary>
    /// [Event] リザルトポップアップOKボタンを押した
    /// </summary>
	public void OnPushResultOKButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // Commits the pending result, including any item changes made since the hit.
        _currentMoney = _nextMoney;
        _currentMorphStatus.Copy(_nextMorphStatus);

        if(!_isHitGameOver) {
            _resultPopupObj.SetActive(false);
            _nextButtonsObj.SetActive(true);
        } else {
            // Hiding OK keeps it from being pressed again during the game-over sequence.
            _resultPopupOKButtonObj.SetActive(false);
            ShowGameOver();
        }
	}

    /// <summary>
    /// 勝ち進力パーセンテージのレベルを上げる
    /// </summary>
    private void IncrimentWinLevel()
    {
        // Example: with 5 win tables the level stops at 4.
        if(_currentWinLevel +1 < GameDefine.WinPartsLotTableArray.Length) {
            _currentWinLevel += 1;
        }
        // The stage level stops growing at the number of LevelDataArray entries.
        if(_currentStageLevel < GameDefine.LevelDataArray.Length) {
            _currentStageLevel++;
        }
    }

    /// <summary>
    /// 負け進行パーセンテージのレベルを上げる
    /// </summary>
    private void IncrimentLoseLevel()
    {
        if(_currentLoseLevel +1 < GameDefine.LosePartsLotTableArray.Length) {
            _currentLoseLevel += 1;
        }
    }

    /// <summary>
    /// [Event] つづけるボタンを押した
    /// </summary>
    public void OnPushContinueButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // The new wheel uses the levels and status just committed.
        MakeBoard();
        _nextButtonsObj.SetActive(false);
        _spinButtonObj.SetActive(true);
    }

    /// <summary>
    /// [Event] こうさんをするボタンを押した
    /// </summary>
    public void OnPushFinishButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // Giving up uses the committed values, as the last result was committed before the next
        // buttons appeared.
        ShowGameOver();
    }

    /// <summary>
    /// [Event] Double Upボタンを押した
    /// </summary>
    public void OnPushResultDoubleUpButton()
    {
        GameManager.Instance.PlayCommonSe_OK();

        // The remaining count shown is the value before this use.
        _useItemPopupDesc.text = string.Format("{0}を使用しますか？\n\n効果：獲得金を2倍にする\n(残り {1} 回)",
            GameDefine.mItemTable[0].Name, _itemNum_DoubleUp);
        _useItemPopupIcon.sprite = _useItemIcons[0];
        _useItemPopupOkButton1Obj.SetActive(true);
        _useItemPopupOkButton2Obj.SetActive(false);
        _useItemPopupObj.SetActive(true);
    }

    /// <summary>
    /// [Event] Lost Cancelボタンを押した
    /// </summary>
    public void OnPushResultLostCancelButton()
    {
        GameManager.Instance.PlayCommonSe_OK();

        _useItemPopupDesc.text = string.Format("{0}を使用しますか？\n\n効果：はずれを取り消す\n(残り {1} 回)",
            GameDefine.mItemTable[1].Name, _itemNum_LostCancel);
        _useItemPopupIcon.sprite = _useItemIcons[1];
        _useItemPopupOkButton1Obj.SetActive(false);
        _useItemPopupOkButton2Obj.SetActive(true);
        _useItemPopupObj.SetActive(true);
    }

    /// <summary>
    /// [Event] アイテム使用確認ポップアップ 使用するボタンを押した（Double Up）
    /// </summary>
    public void OnPushItemUseOKButton_1()
    {
        // The count is a local copy loaded in Init; user data takes the new count and is saved
        // with the game-over sequence.
        _itemNum_DoubleUp--;
        SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.DoubleUp] = _itemNum_DoubleUp;

        // back is this spin's pending gain: 300 to 500 gives back 200, pending 700, and a shown
        // gain of 400.
        var back = _nextMoney - _currentMoney;
        _nextMoney += back;

        // Both item buttons are hidden after any use, so a spin takes at most one item.
        _resultPopupDoubleUpButtonObj.SetActive(false);
        _resultPopupLostCancelButtonObj.SetActive(false);
        _resultPopupDesc.text = string.Format("獲得金額 <color=red>+{0}</color>", back * 2);

        UpdateUIMonay(_nextMoney);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeMoney, false, 1f, 1f);

        _useItemPopupObj.SetActive(false);
    }

    /// <summary>
    /// [Event] アイテム使用確認ポップアップ 使用するボタンを押した（Lost Cancel）
    /// </summary>
    public void OnPushItemUseOKButton_2()
    {
        _itemNum_LostCancel--;
        SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.CancelLost] = _itemNum_LostCancel;

        // Comparing ending IDs tells whether the pending morph changed the look; if so, the status
        // and both sprites return to the committed look.
        if(_currentMorphStatus.ToEndingId() != _nextMorphStatus.ToEndingId()) {           // 見た目が変わった
            _nextMorphStatus.Copy(_currentMorphStatus);
            var endingData = EndingDataManager.GetEndingData(_nextMorphStatus);
            _charaImage.sprite = _gameoverPopupChara.sprite = Resources.Load<Sprite>(endingData.ImageName);
            Instantiate(Resources.Load<GameObject>("Effects/Effect_001"), _charaImage.transform);
            SoundManager.Instance.SE_Play(eSoundSeKind.SePon, false, 1f, 1f);
            
        } else if(_currentMoney != _nextMoney) {                // 見た目は変わっていないがお金が変わった
            // Otherwise a money loss is undone by resetting pending money to the committed amount.
            _nextMoney = _currentMoney;
            UpdateUIMonay(_nextMoney);
            SoundManager.Instance.SE_Play(eSoundSeKind.SeMoney, false, 1f, 1f);
        } else {                                                // どちらも変わっていなかった
            // ゲームオーバーを取り消す
            _isHitGameOver = false;
        }
        // Every branch ends with the item buttons hidden and the result text replaced by a marked
        // message.
        _resultPopupDoubleUpButtonObj.SetActive(false);
        _resultPopupLostCancelButtonObj.SetActive(false);
        _resultPopupDesc.text = string.Format("<color=red>変化なし</color>");

        _useItemPopupObj.SetActive(false);
    }

    /// <summary>
    /// [Event] アイテム使用確認ポップアップ 使用しないボタンを押した
    /// </summary>
    public void OnPushItemUseCancelButton()
    {
        GameManager.Instance.PlayCommonSe_Cancel();
        _useItemPopupObj.SetActive(false);
    }

    /// <summary>
    /// ゲームオーバーポップアップを表示
    /// </summary>
    private void ShowGameOver()
    {
        // Repeat calls during the sequence return here, so the ending is marked only by the first
        // call.
        if(_crGameOver != null) {
            return;
        }

        // StartCoroutine runs the coroutine up to its first yield before returning, so the popup
        // text is set before the ending is marked below.
        _crGameOver = StartCoroutine(CrShowGameOverProc());

        // 到達した結末IDを既読にする
        var id = _currentMorphStatus.ToEndingId();
        // For an unknown ID the error is logged and marking is skipped, but the started sequence
        // still plays and saves the money.
        if(!EndingDataManager.mEndingDataTable.Any(x => x.EndingId == id)) {
            Debug.LogError("[EndingData]ID不正: "+ id.ToString("00000"));
            return;
        }

        // Adds the ending as opened or overwrites an existing entry.
        if(!SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.ContainsKey(id)) {
            SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.Add(id, true);
        } else {
            SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings[id] = true;
        }
        // Saves at once; the coroutine saves again after adding the money.
        SingletonMonoBehaviour<UserDataManager>.Instance.SaveUserData();
    }

    /// <summary>
    /// ゲームオーバーポップアップ表示
    /// </summary>
    private IEnumerator CrShowGameOverProc()
    {
        // UI準備
        _gameoverPopupGetMoney.text = "獲得金額：" + _currentMoney;
        // The total is shown before the run money is added, then updated after the third pause.
        _gameoverPopupTotalMoney.text = "所持金：" + _userMoney;

        _gameoverPopupGetMoney.gameObject.SetActive(false);
        _gameoverPopupTotalMoney.gameObject.SetActive(false);
        _gameoverPopupButtonsObj.SetActive(false);
        _gameoverPopupObj.SetActive(true);
        _gameoverPopupBgTw.Play();

        yield return _gameoverWait;

        _gameoverPopupTitleObj.gameObject.SetActive(true);
        _gameoverPopupCharaFrameObj.gameObject.SetActive(true);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeDon, false, 1f, 1f);

        yield return _gameoverWait;

        _gameoverPopupGetMoney.gameObject.SetActive(true);
        _gameoverPopupTotalMoney.gameObject.SetActive(true);
        SoundManager.Instance.SE_Play(eSoundSeKind.SeDon, false, 1f, 1f);

        yield return _gameoverWait;

        // 所持金に結果を反映
        _userMoney += _currentMoney;
        _gameoverPopupTotalMoney.text = "所持金：" + _userMoney;
        SoundManager.Instance.SE_Play(eSoundSeKind.SeMoney, false, 1f, 1f);

        _gameoverPopupButtonsObj.SetActive(true);

        // Total money is written and saved after the popup buttons appear.
        SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.TotalMoney = _userMoney;
        SingletonMonoBehaviour<UserDataManager>.Instance.SaveUserData();
        // Clears the guard once the sequence has finished.
        _crGameOver = null;
    }

    /// <summary>
    /// [Event] GameOverPopup 戻るボタン
    /// </summary>
    public void OnPushGameoverQuitButton()
    {
        GameManager.Instance.PlayCommonSe_OK();
        // Goes straight to the title scene.
        SceneManager.LoadScene("Title");
    }

    /// <summary>
    /// [Event] GameOverPopup 結末を見るボタン
    /// </summary>
    public void OnPushGameoverEndingButton()
    {
        if(_endingPopupObj != null) {
            return;
        }
        GameManager.Instance.PlayCommonSe_OK();

        // The popup gets the committed status and a callback that loads the title scene when its
        // button is pressed.
        _endingPopupObj = Instantiate(_endingPopupPref, _parentCanvasTf);
        _endingPopupObj.GetComponent<EndingPopup>().Init(_currentMorphStatus, () => {
            SceneManager.LoadScene("Title");
        }, "タイトルへ");
    }
}
