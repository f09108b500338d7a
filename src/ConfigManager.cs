/*
 * Runs the settings screen, which has a Normal panel for sound volume and save deletion and a
 * Roulette panel for the roulette outcome toggles. Only one panel is active at a time, chosen by
 * _currentMode. Slider handlers apply volume to SoundManager at once but write PlayerPrefs only on
 * OK. Entering Roulette mode through ChangeMode reloads the hit flag and the outcome list from
 * PlayerPrefs. The toggle handlers then edit those fields, and OK saves them back. Dirty flags set
 * by the handlers decide whether Cancel asks before throwing edits away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BrimeLin;
using UnityEngine.SceneManagement;


public class ConfigManager : MonoBehaviour
{
    /// <summary>
    /// Set by either volume slider handler. Cleared at the end of Start. OnPushCancelButton reads
    /// it to decide whether to confirm leaving for Title without saving.
    /// </summary>
    private bool _isChangeNormalSettings;
    /// <summary>
    /// Set by every roulette toggle handler and cleared on every mode switch. Cancel in Roulette
    /// mode reads it to decide whether to confirm.
    /// </summary>
    private bool _isChangeRouletteSettings;


    [Header("音量")]
    [SerializeField]
    private Text _seVolumeValueTxt;
    [SerializeField]
    private Slider _seVolumeValueSlider;

    [SerializeField]
    private Text _bgmVolumeValueTxt;
    [SerializeField]
    private Slider _bgmVolumeValueSlider;

    /// <summary>
    /// Working volumes in the 0 to 1 slider range. They reach PlayerPrefs only when OK is pressed
    /// in Normal mode.
    /// </summary>
    private float _seVolume;
    private float _bgmVolume;

    [Header("ルーレット出目")]
    [SerializeField]
    private GameObject _rouletteConfigButtonObj;
    [SerializeField]
    private GameObject _noremalConfigObj;
    [SerializeField]
    private GameObject _rouletteConfigObj;

    /// <summary>
    /// Picks the active panel and decides whether OK and Cancel act on volumes and the Title scene
    /// or on roulette settings and a return to Normal.
    /// </summary>
    private eMode _currentMode;

    /// <summary>
    /// Reloaded from PlayerPrefs each time Roulette mode is entered; a missing key reads as 1,
    /// which means enabled.
    /// </summary>
    private bool _isHitEnable=true;
    /// <summary>
    /// Empty until ChangeMode first enters Roulette mode and fills it. Entries 0 to 2 are driven
    /// together by toggle 1, and each entry k of 3 or more is driven by toggle k-1.
    /// </summary>
    private List<bool> _isLostEnableList;
    private enum eMode
    {
        Normal,
        Roulette,
    }

    [SerializeField]
    private Toggle[] _rouletteConfigToggles;
    /// <summary>
    /// While false, OnPushRouletteToggle returns at once. The code clears it around its own isOn
    /// writes so that those writes are not recorded as user edits. It stays false until Roulette
    /// mode is first entered.
    /// </summary>
    private bool _isSettingToggles;

    /// <summary>
    /// True when the SecretOpen level reaches 1, 2 or 3 respectively. OnPushRouletteAllEnable uses
    /// them to keep locked outcomes off.
    /// </summary>
    private bool _secret1;
    private bool _secret2;
    private bool _secret3;
    [SerializeField]
    private Transform _secretTf1;
    [SerializeField]
    private Toggle _secretToggle1;
    [SerializeField]
    private Text _secretToggleText1;
    [SerializeField]
    private Transform _secretTf2;
    [SerializeField]
    private Toggle _secretToggle2;
    [SerializeField]
    private Text _secretToggleText2;
    [SerializeField]
    private Transform _secretTf3;
    [SerializeField]
    private Toggle _secretToggle3;
    [SerializeField]
    private Text _secretToggleText3;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key falls back to 0.1, the same default TitleManager uses. It shows on the
        // label as ten percent through the "P0" format.
        _seVolume = PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_SEVOL, 0.1f);
        _bgmVolume = PlayerPrefs.GetFloat(GameDefine.PREFKEY_CONFIG_BGMVOL, 0.1f);

        _seVolumeValueSlider.value = _seVolume;
        _seVolumeValueTxt.text = _seVolume.ToString("P0");

        _bgmVolumeValueSlider.value = _bgmVolume;
        _bgmVolumeValueTxt.text = _bgmVolume.ToString("P0");
        // Cleared after the slider writes above, so a change handler reached by those writes does
        // not leave the screen marked as edited.
        _isChangeNormalSettings = false;

        _currentMode = eMode.Normal;

        _noremalConfigObj.SetActive(true);
        _rouletteConfigObj.SetActive(false);

        // A nonzero ConfigOpen item count shows the roulette button. When the count is zero the
        // secret toggles are not touched at all.
        if(SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.ConfigOpen]!=0)
        {
            _rouletteConfigButtonObj.SetActive(true);

            // The level checks are cumulative. For example, level 2 unlocks toggles 1 and 2 and
            // leaves toggle 3 locked.
            int secretlv = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.SecretOpen];

            if(secretlv>=1)
            {
                _secret1 = true;
                _secretToggle1.interactable = true;
                _secretToggleText1.text = "獣化(シャチ)";
                _secretToggleText1.color = Color.white;
            }
            else
            {
                // A locked toggle is moved to the end of its sibling order, forced off, made
                // non-interactable and labelled with a gray placeholder.
                _secretTf1.SetAsLastSibling();
                _secretToggle1.isOn = false;
                _secretToggle1.interactable = false;
                _secretToggleText1.text = "??????";
                _secretToggleText1.color = Color.gray;
            }

            if (secretlv >= 2)
            {
                _secret2 = true;
                _secretToggle2.interactable = true;
                _secretToggleText2.text = "スライム化";
                _secretToggleText2.color = Color.white;
            }
            else
            {
                _secretTf2.SetAsLastSibling();
                _secretToggle2.isOn = false;
                _secretToggle2.interactable = false;
                _secretToggleText2.text = "??????";
                _secretToggleText2.color = Color.gray;
            }

            if (secretlv >= 3)
            {
                _secretTf3.SetAsLastSibling();
                _secret3 = true;
                _secretToggle3.interactable = true;
                _secretToggleText3.text = "無個性化";
                _secretToggleText3.color = Color.white;
            }
            else
            {
                _secretToggle3.isOn = false;
                _secretToggle3.interactable = false;
                _secretToggleText3.text = "??????";
                _secretToggleText3.color = Color.gray;
            }
        }
        else
        {
            _rouletteConfigButtonObj.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Applies the volume right away as a preview. If Cancel leaves for Title, TitleManager.Start
    /// re-applies the saved volumes there.
    /// </summary>
    public void OnChangeBGMSlider()
    {
        _bgmVolume = _bgmVolumeValueSlider.value;
        SingletonMonoBehaviour<SoundManager>.Instance.Volume_Set(SoundManager.eSoundCategory.Bgm, _bgmVolume);
        _bgmVolumeValueTxt.text = _bgmVolume.ToString("P0");
        _isChangeNormalSettings = true;
    }

    public void OnChangeSESlider()
    {
        _seVolume = _seVolumeValueSlider.value;
        SingletonMonoBehaviour<SoundManager>.Instance.Volume_Set(SoundManager.eSoundCategory.Se, _seVolume);
        _seVolumeValueTxt.text = _seVolume.ToString("P0");
        _isChangeNormalSettings = true;

    }

    /// <summary>
    /// Opens two nested dialogs. The lambdas capture dlg1 and dlg2, which get their values only
    /// when OpenCommonDialog returns, so the callbacks rely on running after that. OK on the second
    /// dialog closes both. The volumes go back to 0.1 in the fields and sliders, but this method
    /// does not write them to PlayerPrefs.
    /// </summary>
    public void OnPushDeleteDataButton()
    {
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        CommonDialogPopup dlg1 = null;
        CommonDialogPopup dlg2 = null;
        dlg1 = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(
            PopupManager.eDialogType.Two_OkCancelBtn,
            "確認",
            "セーブデータをすべて削除します。\n<color=red>一度消したデータは元に戻せません</color>\n\n本当に消してよろしいですか？",
            () =>
            {
                SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                SingletonMonoBehaviour<UserDataManager>.Instance.ResetUserData();

                _seVolume = 0.1f;
                _bgmVolume = 0.1f;

                _seVolumeValueSlider.value = _seVolume;
                _seVolumeValueTxt.text = _seVolume.ToString("P0");

                _bgmVolumeValueSlider.value = _bgmVolume;
                _bgmVolumeValueTxt.text = _bgmVolume.ToString("P0");
                // Hides the roulette entry point, as Start does when ConfigOpen is zero.
                _rouletteConfigButtonObj.SetActive(false);



                dlg2 = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(
                    PopupManager.eDialogType.One_OkBtn,
                    "確認",
                    "セーブデータを削除しました。",
                    () =>
                    {
                        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                        dlg1.Close();
                        dlg2.Close();
                    },
                    null
                    );
            },
            () =>
            {
                SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
                dlg1.Close();
            }
            );
    }

    public void OnPushRouletteConfigButton()
    {
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        ChangeMode(eMode.Roulette);
    }

    /// <summary>
    /// Returns early for the current mode, so a repeated press does not reload prefs over unsaved
    /// toggle edits. Every entry into Roulette mode reloads the saved state, so edits discarded by
    /// Cancel are gone on the next visit.
    /// </summary>
    void ChangeMode(eMode mode)
    {
        if(_currentMode==mode)
        {
            return;
        }

        _currentMode = mode;

        _isChangeRouletteSettings = false;

        if(_currentMode == eMode.Normal)
        {
            _noremalConfigObj.SetActive(true);
            _rouletteConfigObj.SetActive(false);
        }
        else
        {
            _noremalConfigObj.SetActive(false);
            _rouletteConfigObj.SetActive(true);

            _isHitEnable = (PlayerPrefs.GetInt(GameDefine.PREFKEY_CONFIG_HIT,1)!=0);

            // A missing key returns an empty string, which selects the default list below.
            var lost = PlayerPrefs.GetString(GameDefine.PREFKEY_CONFIG_LOST);

            if(!string.IsNullOrEmpty(lost))
            {
                _isLostEnableList = DeserializeLostList(lost);
            }
            else
            {
                // A copy, so toggle edits never change GameDefine.ENDINGCONFIG_DEFALUTLIST.
                _isLostEnableList = new List<bool>(GameDefine.ENDINGCONFIG_DEFALUTLIST);
            }

            _isSettingToggles = false;
            // Toggle 0 shows the hit flag, toggle 1 shows entry 0, and toggle i from 2 up shows
            // entry i+1. With toggles 0 to 11, as the switch in OnPushRouletteToggle handles, the
            // last toggle reads entry 12, so the list needs at least 13 entries.
            _rouletteConfigToggles[0].isOn = _isHitEnable;
            _rouletteConfigToggles[1].isOn = _isLostEnableList[0];
            for (int i=2;i<_rouletteConfigToggles.Length;++i)
            {
                _rouletteConfigToggles[i].isOn = _isLostEnableList[i+1];
            }
            _isSettingToggles = true;
        }
    }

    /// <summary>
    /// Reads the new state from the toggle at index. Index 1 sets entries 0, 1 and 2 together, and
    /// index n from 2 to 11 sets entry n+1. Any other index changes nothing but still marks the
    /// settings as changed.
    /// </summary>
    public void OnPushRouletteToggle(int index)
    {
        if(!_isSettingToggles)
        {
            return;
        }

        var isEnable = _rouletteConfigToggles[index].isOn;

        switch (index)
        {
            case 0:
                _isHitEnable = isEnable;
                break;
            case 1:
                _isLostEnableList[0] = isEnable;
                _isLostEnableList[1] = isEnable;
                _isLostEnableList[2] = isEnable;
                break;
            case 2:
                _isLostEnableList[3] = isEnable;
                break;
            case 3:
                _isLostEnableList[4] = isEnable;
                break;
            case 4:
                _isLostEnableList[5] = isEnable;
                break;
            case 5:
                _isLostEnableList[6] = isEnable;
                break;
            case 6:
                _isLostEnableList[7] = isEnable;
                break;
            case 7:
                _isLostEnableList[8] = isEnable;
                break;
            case 8:
                _isLostEnableList[9] = isEnable;
                break;
            case 9:
                _isLostEnableList[10] = isEnable;
                break;
            case 10:
                _isLostEnableList[11] = isEnable;
                break;
            case 11:
                _isLostEnableList[12] = isEnable;
                break;
        }

        _isChangeRouletteSettings = true;

    }

    /// <summary>
    /// Turns on every toggle whose secret is unlocked. The second loop then rewrites every list
    /// entry, keeping entries 8, 9 and 12 off while their secrets are locked. Those are the entries
    /// that toggles 7, 8 and 11 show.
    /// </summary>
    public void OnPushRouletteAllEnable()
    {
        _isSettingToggles = false;

        for(int i=0;i<_rouletteConfigToggles.Length;++i)
        {
            // シークレットを解放してないなら、切り替わらない
            if ((i == 7 && !_secret1) || (i == 8 && !_secret2) || (i == 11 && !_secret3))
            {
                _isLostEnableList[i]=false;
                continue;
            }
            _rouletteConfigToggles[i].isOn = true;
        }

        _isHitEnable = true;
        for (int i = 0; i < _isLostEnableList.Count; ++i)
        {
            // シークレットを解放してないなら、切り替わらない
            if ((i == 8 && !_secret1) || (i == 9 && !_secret2) || (i == 12 && !_secret3))
            {
                _isLostEnableList[i] = false;
                continue;
            }
            _isLostEnableList[i] = true;
        }
        _isSettingToggles = true;

        _isChangeRouletteSettings = true;
    }

    /// <summary>
    /// Switches off every toggle and every entry, including locked secrets, with the toggle handler
    /// suppressed during the writes.
    /// </summary>
    public void OnPushRouletteAllDisnable()
    {
        _isSettingToggles = false;
        foreach (var item in _rouletteConfigToggles)
        {
            item.isOn = false;
        }

        _isHitEnable = false;
        for (int i = 0; i < _isLostEnableList.Count; ++i)
        {
            _isLostEnableList[i] = false;
        }
        _isSettingToggles = true;
        _isChangeRouletteSettings = true;
    }


    /// <summary>
    /// Writes one "1" or "0" per entry, separated by commas. For example, true, false, true becomes
    /// "1,0,1".
    /// </summary>
    public static string SerializeLostList(List<bool> list)
    {
        string str = "";
        foreach (var val in list)
        {
            str += (val ? "1" : "0") + ",";
        }
        return str.TrimEnd(','); // 最後のカンマを削除
    }

    /// <summary>
    /// Splits on commas and reads any part other than "0" as true, so "1,0,x" gives true, false,
    /// true. The list has one more entry than the string has commas.
    /// </summary>
    public static List<bool> DeserializeLostList(string str)
    {
        var list = new List<bool>();
        var parts = str.Split(',');
        foreach (var part in parts)
        {
            list.Add(part != "0");
        }
        return list;
    }

    /// <summary>
    /// In Normal mode, saves the volumes and leaves for Title. In Roulette mode, saves the hit flag
    /// as 1 or 0 and the serialized list, then goes back to Normal; ChangeMode clears the roulette
    /// dirty flag.
    /// </summary>
    public void OnPushOKButton()
    {
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();

        if (_currentMode == eMode.Normal)
        {
            PlayerPrefs.SetFloat(GameDefine.PREFKEY_CONFIG_SEVOL, _seVolume);
            PlayerPrefs.SetFloat(GameDefine.PREFKEY_CONFIG_BGMVOL, _bgmVolume);

            PlayerPrefs.Save();
            SceneManager.LoadScene("Title");
        }
        else
        {
            PlayerPrefs.SetInt(GameDefine.PREFKEY_CONFIG_HIT, (_isHitEnable ? 1 : 0));
            PlayerPrefs.SetString(GameDefine.PREFKEY_CONFIG_LOST, SerializeLostList(_isLostEnableList));
            PlayerPrefs.Save();

            ChangeMode(eMode.Normal);
        }
    }


    /// <summary>
    /// With no edits, Cancel leaves at once. With edits, a confirm dialog comes first. Leaving
    /// Roulette mode without saving is enough to discard its edits, because ChangeMode reloads them
    /// from PlayerPrefs.
    /// </summary>
    public void OnPushCancelButton()
    {
        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
        if (_currentMode == eMode.Normal)
        {
            if (_isChangeNormalSettings)
            {
                CommonDialogPopup dlg = null;

                dlg = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(
                    PopupManager.eDialogType.Two_OkCancelBtn,
                    "確認",
                    "設定を保存せずに\nタイトルに戻りますか？",
                    () =>
                    {
                        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                        // Unity loads the scene at the end of the frame, so dlg.Close still runs
                        // after this call.
                        SceneManager.LoadScene("Title");
                        dlg.Close();
                    },
                    () =>
                    {
                        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
                        dlg.Close();
                    }
                    );
            }
            else
            {
                SceneManager.LoadScene("Title");
            }
        }
        else
        {
            if (_isChangeRouletteSettings)
            {
                CommonDialogPopup dlg = null;

                dlg = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(
                    PopupManager.eDialogType.Two_OkCancelBtn,
                    "確認",
                    "設定を保存せずに\n戻りますか？",
                    () =>
                    {
                        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                        ChangeMode(eMode.Normal);
                        dlg.Close();
                    },
                    () =>
                    {
                        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
                        dlg.Close();
                    }
                    );
            }
            else
            {
                SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                ChangeMode(eMode.Normal);
            }
        }
    }
}
