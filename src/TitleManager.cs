/*
 * Runs the title screen. Start sets the title, plays the BGM and applies the saved volumes, then
 * logs any missing singleton manager. Every button first checks _isTransision, so only one scene
 * change or dialog starts. On the first start, the prologue is recorded as opened and saved, then
 * shown in an EndingPopup whose button moves on to the main game. The quit dialog clears the guard
 * again when cancelled.
 */
using UnityEngine;
using BrimeLin;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    [SerializeField]
    private Text _titleText;

    /// <summary>
    /// These must match scene names in the build settings, since SceneManager.LoadScene looks
    /// scenes up by name.
    /// </summary>
    private string SCENENAME_MAIN = "MainGame";
    private string SCENENAME_CONFIG = "GameConfig";
    private string SCENENAME_SHOP = "Shop";
    private string SCENENAME_LIBRARY = "Library";

    private const string TITLE_STR = "わくわくルーレット";

    [SerializeField]
    private GameObject _debugObj;

    /// <summary>
    /// Set by the first button press and cleared only when the quit dialog is cancelled, since
    /// every other path leaves the scene.
    /// </summary>
    private bool _isTransision;

    [SerializeField]
    private GameObject _endingPopupPref;
    [SerializeField]
    private Transform _popupParentCanvasTf;

    // Start is called before the first frame update
    void Start()
    {
        _titleText.text = TITLE_STR;

        SingletonMonoBehaviour<SoundManager>
            .Instance.BGM_Play(eSoundBgmKind.MainBgm01,true,SoundManager.eBgmSwitchType.Stop);

        // Uses the same keys and 0.1 default as ConfigManager, so volumes saved there take effect
        // here.
        var se = PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_SEVOL, 0.1f);
        var bgm = PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_BGMVOL, 0.1f);

        SingletonMonoBehaviour<SoundManager>.Instance.Volume_Set(SoundManager.eSoundCategory.Bgm, bgm);
        SingletonMonoBehaviour<SoundManager>.Instance.Volume_Set(SoundManager.eSoundCategory.Se, se);


        // These checks only log; Start carries on even if a manager is missing.
        if (SingletonMonoBehaviour<GameManager>.Instance == null)
        {
            Debug.LogError("ゲームマネージャ生成失敗");
        }
        if (SingletonMonoBehaviour<PopupManager>.Instance == null)
        {
            Debug.LogError("ポップアップマネージャ生成失敗");
        }

        if (SingletonMonoBehaviour<UserDataManager>.Instance == null)
        {
            Debug.LogError("ユーザーデータマネージャ生成失敗");
        }

        _isTransision = false;

        _debugObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPushStartButton()
    {
        if (_isTransision)
        {
            return;
        }

        _isTransision = true;

        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();

        // The prologue is recorded and saved before the popup opens, so later starts skip it even
        // if its button is never pressed.
        if (!SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.ContainsKey(EndingDataManager.PROLOUGE_ID))
        {
            SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.Add(EndingDataManager.PROLOUGE_ID, true);
            SingletonMonoBehaviour<UserDataManager>.Instance.SaveUserData();

            // The popup is created under the given canvas. Its button label and callback lead to
            // the main game scene.
            var endingPopup = Instantiate(_endingPopupPref, _popupParentCanvasTf).GetComponent<EndingPopup>();

            endingPopup.Init(EndingDataManager.PROLOUGE_ID,
                () =>
                {
                    TransitionScene(SCENENAME_MAIN);
                },
                "はじめる");
        }
        else
        {
            TransitionScene(SCENENAME_MAIN);
        }
    }

    public void OnPushShopButton()
    {
        if (_isTransision)
        {
            return;
        }

        _isTransision = true;
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        TransitionScene(SCENENAME_SHOP);
    }

    public void OnPushLibraryButton()
    {
        if (_isTransision)
        {
            return;
        }

        _isTransision = true;
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        TransitionScene(SCENENAME_LIBRARY);
    }

    public void OnPushConfigButton()
    {
        if (_isTransision)
        {
            return;
        }

        _isTransision = true;
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        TransitionScene(SCENENAME_CONFIG);
    }

    private void TransitionScene(string scenename)
    {
        SceneManager.LoadScene(scenename);
    }

    /// <summary>
    /// The guard stays set while the dialog is open, which blocks other buttons. Cancel clears it,
    /// and OK quits the application.
    /// </summary>
    public void OnPushEndButton()
    {
        if (_isTransision)
        {
            return;
        }

        _isTransision = true;
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();

        CommonDialogPopup dlg = null;

        dlg = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(
            PopupManager.eDialogType.Two_OkCancelBtn,
            "確認",
            "ゲームを終了しますか？",
            () =>
            {
                Application.Quit();
            },
            () =>
            {
                _isTransision = false;
                SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
                dlg.Close();
            }
            );
    }

    public void OnPushDebugButton_MoneyReset()
    {
        
    }

    public void OnPushDebugButton_ItemReset()
    {
       
    }

    public void OnPushDebugButton_EndingReset()
    {
        
    }

}
