/*
 * Singleton that creates popups from prefabs under a shared canvas and keeps them in a list whose
 * last entry is treated as the topmost popup. CreatePopup loads the prefab named by the
 * parameter's PREFAB_PATH, instantiates it under the canvas, calls Init and Open, and then appends
 * it to the list. Popups remove themselves through RemovePopupList when their close finishes.
 * OpenCommonDialog maps a preset dialog type to button labels and callbacks before going through
 * CreatePopup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BrimeLin
{
    public class PopupManager : SingletonMonoBehaviour<PopupManager>
    {
        /// <summary> 全てのポップアップの親オブジェクト </summary>
        private Transform _popupParentTf = null;

        /// <summary>
        /// Ordered by creation: each new popup is appended after Init and Open, so the last element
        /// is the most recently created one.
        /// </summary>
        [SerializeField][ReadOnly] private List<CmnPopupBase> _popupList = new List<CmnPopupBase>();

        #region Lifecycle
        private void Awake()
        {
        }

        private void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 親キャンバスから初期化
        /// </summary>
        protected override void OnCreate()
        {
            // 親キャンバスを子に生成
            var objCanvas = Instantiate(Resources.Load("Prefabs/Popup/CommonPopupCanvas") as GameObject, transform);
            if (objCanvas == null)
            {
                Debug.LogError("[Popup]キャンバスの生成失敗");
                return;
            }
            // Parent for every popup that CreatePopup instantiates; it stays null if the canvas
            // prefab could not be created.
            _popupParentTf = objCanvas.transform;
        }
        #endregion

        #region ポップアップ生成系
        /// <summary>
        /// ポップアップの生成
        /// </summary>
        public PopupType CreatePopup<PopupType, ParamType>(ParamType param) where PopupType : CmnPopupBase, new()
                                                                         where ParamType : CmnPopupParamBase
        {
            // プレハブインスタンス生成
            string path = param.PREFAB_PATH;
            var prefab = Resources.Load(path) as GameObject;
            if (prefab == null)
            {
                Debug.LogError($"[Popup]プレハブ取得失敗:{path}");
                return null;
            }
            GameObject obj = Instantiate(prefab, _popupParentTf);
            if (obj == null)
            {
                Debug.LogError($"[Popup]インスタンス生成失敗:{path}");
                return null;
            }

            // The prefab's root must carry a component of PopupType. Otherwise null is returned,
            // and the instance is neither initialised, opened nor listed.
            PopupType popup = obj.GetComponent<PopupType>();
            if (popup == null)
            {
                Debug.LogError($"[Popup]コンポーネント取得失敗:{path}");
                return null;
            }
            popup.Init(param);
            popup.Open();

            // The popup is listed only after Open, so a popup without an open tween is already
            // Ready when it is added.
            _popupList.Add(popup);

            return popup;
        }
        #endregion

        #region ポップアップ操作
        /// <summary>
        /// 一番上のポップアップを閉じる
        /// </summary>
        public void CloseTopPopup()
        {
            if (_popupList == null || _popupList.Count == 0) return;
            // Goes through the close-button path, so the request is ignored with a warning unless
            // the top popup is Ready.
            _popupList[_popupList.Count - 1].OnPushCloseBtn(null);
        }

        /// <summary>
        /// 一番上のポップアップ取得
        /// </summary>
        public CmnPopupBase GetTopPopup()
        {
            if (_popupList == null || _popupList.Count == 0) return null;
            return _popupList[_popupList.Count - 1];
        }

        /// <summary>
        /// ポップアップをリストから外す
        /// </summary>
        /// <param name="popup"></param>
        public void RemovePopupList(CmnPopupBase popup)
        {
            if (_popupList == null || _popupList.Count == 0) return;
            // Popups that are not in the list are ignored, and only the first matching entry is
            // removed.
            if (_popupList.Contains(popup))
            {
                _popupList.Remove(popup);
            }
        }

        #endregion

        #region 共通処理
        /// <summary>
        /// ダイアログ表示種別
        /// </summary>
        public enum eDialogType
        {
            NoBtn = 0,
            One_OkBtn,
            One_YesBtn,
            One_CloseBtn,
            One_CancelBtn,
            Two_OkCancelBtn,
            Two_YesNoBtn,
            Custom_OneBtn,
            Custom_TwoBtn
        }

        /// <summary>
        /// 共通ダイアログ表示
        /// </summary>
        public CommonDialogPopup OpenCommonDialog(eDialogType dialogType, string title, string desc, System.Action onPushBtn1, System.Action onPushBtn2, string btn1CustomStr = "", string btn2CustomStr = "")
        {
            CommonDialogPopupParam param = null;
            // One-button types ignore onPushBtn2, and only the Custom types use the custom labels.
            // NoBtn and any unlisted value fall through to a dialog without buttons.
            switch (dialogType)
            {
                case eDialogType.One_OkBtn:
                    param = new CommonDialogPopupParam(desc, "OK", onPushBtn1);
                    break;
                case eDialogType.One_YesBtn:
                    param = new CommonDialogPopupParam(desc, "Yes", onPushBtn1);
                    break;
                case eDialogType.One_CloseBtn:
                    param = new CommonDialogPopupParam(desc, "閉じる", onPushBtn1);
                    break;
                case eDialogType.One_CancelBtn:
                    param = new CommonDialogPopupParam(desc, "Cancel", onPushBtn1);
                    break;
                case eDialogType.Custom_OneBtn:
                    param = new CommonDialogPopupParam(desc, btn1CustomStr, onPushBtn1);
                    break;
                case eDialogType.Two_OkCancelBtn:
                    param = new CommonDialogPopupParam(desc, "OK", onPushBtn1, "Cancel", onPushBtn2);
                    break;
                case eDialogType.Two_YesNoBtn:
                    param = new CommonDialogPopupParam(desc, "Yes", onPushBtn1, "No", onPushBtn2);
                    break;
                case eDialogType.Custom_TwoBtn:
                    // Example: Custom_TwoBtn with labels "Retry" and "Quit" puts "Retry" and
                    // onPushBtn1 on the left button, and "Quit" and onPushBtn2 on the right.
                    param = new CommonDialogPopupParam(desc, btn1CustomStr, onPushBtn1, btn2CustomStr, onPushBtn2);
                    break;
                case eDialogType.NoBtn:
                default:
                    param = new CommonDialogPopupParam(desc);
                    break;
            }
            // The title is set after construction because the parameter constructors take only the
            // description and the buttons.
            param.Title = title;
            return CreatePopup<CommonDialogPopup, CommonDialogPopupParam>(param);
        }
        #endregion

    }

}
