/*
 * Initialisation data for CommonDialogPopup: the constructor that is called fixes the button count
 * and fills only the matching text and action fields.
 */
namespace BrimeLin
{
    using System;

    public class CommonDialogPopupParam : CmnPopupParamBase
    {
        public enum eBtnNum
        {
            Zero = 0,
            One = 1,
            Two = 2,
        }
        /// <summary>
        /// CommonDialogPopup.Init reads this to choose which button group to show.
        /// </summary>
        public eBtnNum BtnNum;


        #region パス
        public override string PREFAB_PATH
        {
            // Returns the same path as the base class, so this dialog loads the common dialog
            // prefab either way.
            get { return "Prefabs/Popup/CommonDialogPopupPrefab"; }
        }
        #endregion


        public string DescStr = "";

        public string OneBtnStr = "";
        public Action OneBtn_OnPushed = null;

        public string TwoBtnLeftStr = "";
        public Action LeftBtn_OnPushed = null;

        public string TwoBtnRightStr = "";
        public Action RightBtn_OnPushed = null;

        /// <summary>
        /// ボタンなし初期化
        /// </summary>
        public CommonDialogPopupParam(string descStr)
        {
            // All three constructors go through SetParam, which also overwrites the empty-string
            // defaults of unused fields with null. For example, the one-button form leaves
            // TwoBtnLeftStr and TwoBtnRightStr null.
            SetParam(eBtnNum.Zero, descStr, null, null, null, null, null, null);
        }
        /// <summary>
        /// ひとつボタン初期化
        /// </summary>
        public CommonDialogPopupParam(string descStr, string btnStr, Action evt)
        {
            SetParam(eBtnNum.One, descStr, btnStr, evt, null, null, null, null);
        }
        /// <summary>
        /// ふたつボタン初期化
        /// </summary>
        public CommonDialogPopupParam(string descStr, string btn1Str, Action evt1, string btn2Str, Action evt2)
        {
            // The first text and action become the left button, and the second text and action
            // become the right button.
            SetParam(eBtnNum.Two, descStr, null, null, btn1Str, evt1, btn2Str, evt2);
        }

        private void SetParam(eBtnNum btnNum, string descStr, string oneBtnStr, Action oneEvt, string twoBtn1Str, Action twoBtnevt1, string twoBtn2Str, Action twoBtnevt2)
        {
            BtnNum = btnNum;
            DescStr = descStr;
            OneBtnStr = oneBtnStr;
            OneBtn_OnPushed = oneEvt;

            TwoBtnLeftStr = twoBtn1Str;
            LeftBtn_OnPushed = twoBtnevt1;
            TwoBtnRightStr = twoBtn2Str;
            RightBtn_OnPushed = twoBtnevt2;
        }
    }
}
