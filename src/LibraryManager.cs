/*
 * Runs the ending library screen. Start reads the unlock items from saved user data, works out the
 * page count and the opened-count label, then fills page 1. Each page maps a run of the ending
 * table onto the fixed LibraryItem slots, and the slots report presses back through OnPushItem. An
 * opened ending starts a coroutine that asks for confirmation, plays a mask tween and shows an
 * ending popup, while a locked one shows a hint dialog. While that coroutine runs,
 * _crPlayEndingProc is non-null and every button handler returns early.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrimeLin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LibraryManager : MonoBehaviour
{
    [SerializeField] List<LibraryItem> _items;
    [SerializeField] Text _pageText;
    [SerializeField] Text _openNumText;

    [Header("-- エンディングポップアップ -----")]
    [SerializeField] GameObject _endingPopupPref;
    [SerializeField] Transform _popupParentCanvasTf;
    [SerializeField] MyTweenUIImageAlpha _maskTw;

    int _page = 1;
    int _maxPage = 1;

    bool _isAllOpen;
    bool _secret1;
    bool _secret2;
    bool _secret3;



    Coroutine _crPlayEndingProc;
    //=======================================================
    // Start is called before the first frame update
    void Start()
    {
        // Any nonzero OpenLibrary count opens every ending, subject to the secret checks in
        // UpdatePageItem.
        _isAllOpen = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.OpenLibrary] != 0;
        int secretlv = SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.Items[mItemData.eItemKind.SecretOpen];
        // The thresholds are cumulative: a SecretOpen count of 2 sets _secret1 and _secret2, and 3
        // or more sets all three.
        if(secretlv >= 1)
        {
            _secret1 = true;
        }
        if(secretlv >= 2)
        {
            _secret2 = true;
        }
        if(secretlv >= 3)
        {
            _secret3 = true;
        }



        // Rounds up so that a partial last page exists; 25 endings and 10 slots give 3 pages.
        _maxPage = Mathf.CeilToInt((float)EndingDataManager.mEndingDataTable.Count / _items.Count);

        if(_isAllOpen == false)
        {
            // Counts saved entries marked true; the secret flags play no part on this path.
            _openNumText.text = $"解放: {SingletonMonoBehaviour<UserDataManager>.Instance.myUserData.OpenEndings.Count(x => x.Value == true)}/{EndingDataManager.mEndingDataTable.Count}";
        }
        else
        {
            // The four filters are disjoint, so no ending is counted twice. Non-secret endings
            // always count. Secret1-only ones count at level 1, Secret2 ones without Secret3 at
            // level 2, and any Secret3 one at level 3.
            int cnt = EndingDataManager.mEndingDataTable.Count(x => x.Secret1 == false && x.Secret2 == false && x.Secret3 == false);
            if(_secret1)
                cnt += EndingDataManager.mEndingDataTable.Count(x => x.Secret1 == true && x.Secret2 == false && x.Secret3 == false);
            if (_secret2)
                cnt += EndingDataManager.mEndingDataTable.Count(x => x.Secret2 == true && x.Secret3 == false);
            if (_secret3)
                cnt += EndingDataManager.mEndingDataTable.Count(x => x.Secret3 == true);

            _openNumText.text = $"解放: {cnt}/{EndingDataManager.mEndingDataTable.Count}";
        }
        UpdatePageItem(1);
    }
    // Update is called once per frame
    void Update()
    {
    }


    void UpdatePageItem(int page)
    {
        _page = page;
        _pageText.text = $"P.{_page}/{_maxPage}";
        int index = 0;
        // Page 2 with 10 slots starts at ending index 10; slots past the end of the table are
        // hidden, not removed.
        int dataIndex = (_page - 1) * _items.Count;
        while(index < _items.Count)
        {
            if(dataIndex < EndingDataManager.mEndingDataTable.Count)
            {
                mEndingData data = EndingDataManager.mEndingDataTable[dataIndex];
                _items[index].gameObject.SetActive(true);
                // The secret checks can only turn isOpen off. When _isAllOpen is false, every slot
                // gets false here, and LibraryItem falls back to the saved record, which ignores
                // the secret flags.
                bool isOpen = _isAllOpen;
                if(data.Secret1 == true && _secret1 == false)
                {
                    isOpen = false;
                }
                if(data.Secret2 == true && _secret2 == false)
                {
                    isOpen = false;
                }
                if(data.Secret3 == true && _secret3 == false)
                {
                    isOpen = false;
                }
                _items[index].Init(data, this, isOpen);
            }
            else
            {
                _items[index].gameObject.SetActive(false);
            }
            index++;
            dataIndex++;
        }
    }

    public void OnPushItem(mEndingData endingData,bool isOpened)
    {
        if(_crPlayEndingProc != null)
            return;

        if (isOpened == true)
        {
            SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
            _crPlayEndingProc = StartCoroutine(CrPlayEndingProc(endingData));
        }
        else
        {
            SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
            // Words tied to each locked secret level are masked in the hint text before it is
            // shown.
            string desc = endingData.HintText;
            if(_secret1 == false)
            {
                desc = desc.Replace("シャチ", "??????");
            }
            if (_secret2 == false)
            {
                desc = desc.Replace("スライム", "??????");
            }
            if (_secret3 == false)
            {
                desc = desc.Replace("無個性化", "??????");
            }
            CommonDialogPopup dlg = null;
            // dlg is assigned once the call returns, and the OK callback reads it only when
            // pressed, so the closure sees the opened dialog.
            dlg = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(PopupManager.eDialogType.One_OkBtn, "ヒント", desc, () =>
            {
                SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
                dlg.Close();
            }, null, "", "");
        }
    }

    IEnumerator CrPlayEndingProc(mEndingData endingData)
    {
        CommonDialogPopup dlg = null;
        bool isPlayEnding = false;
        // The confirm button sets isPlayEnding and starts the mask tween; the cancel button only
        // plays a sound and closes.
        dlg = SingletonMonoBehaviour<PopupManager>.Instance.OpenCommonDialog(PopupManager.eDialogType.Custom_TwoBtn, "確認", "\n" + endingData.Title + "\n\nこのエンディングを見ますか？", () =>
        {
            isPlayEnding = true;
            dlg.Close();

            _maskTw.Play();
        }, () =>
        {
            SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_Cancel();
            dlg.Close();

        }, "見る", "やめる");
        // Suspends until dlg compares equal to null, then acts on the flag the buttons set.
        yield return new WaitUntil(() => dlg == null);

        if(isPlayEnding)
        {
            var endingPopupObj = Instantiate(_endingPopupPref, _popupParentCanvasTf);
            // The popup's close callback destroys it and nulls the local, which ends the wait
            // below and lets the mask tween play in reverse.
            endingPopupObj.GetComponent<EndingPopup>().Init(endingData.EndingId, () =>
            {
                Destroy(endingPopupObj);
                endingPopupObj = null;
            }, "もどる");
            yield return new WaitUntil(() => endingPopupObj == null);
            _maskTw.PlayReverse();
        }

        // Clearing the handle re-enables every button handler; both the play path and the cancel
        // path reach this line.
        _crPlayEndingProc = null;
    }

    //=======================================================
    public void OnPushLeftButton()
    {
        if(_crPlayEndingProc != null)
            return;

        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        // Going left from page 1 wraps to the last page.
        _page--;
        if(_page <= 0)
        {
            _page = _maxPage;
        }
        UpdatePageItem(_page);
    }

    //=======================================================
    public void OnPushRightButton()
    {
        if (_crPlayEndingProc != null)
            return;

        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        _page++;
        // Going right past the last page wraps to page 1.
        if(_page > _maxPage)
        {
            _page = 1;
        }
        UpdatePageItem(_page);
    }

    //=======================================================
    public void OnPushCancelButton()
    {
        if (_crPlayEndingProc != null)
            return;

        SingletonMonoBehaviour<GameManager>.Instance.PlayCommonSe_OK();
        // Leaves the library by loading the scene named Title; like the other buttons, it is
        // blocked while an ending is being shown.
        SceneManager.LoadScene("Title");
    }

}
