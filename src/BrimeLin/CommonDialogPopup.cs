/*
 * Dialog popup that fills a description and either one or two labelled buttons from a
 * CommonDialogPopupParam, on top of the title and callbacks handled by CmnPopupBase.
 */
namespace BrimeLin
{
    using UnityEngine;
    using UnityEngine.UI;

    public class CommonDialogPopup : CmnPopupBase
    {
        [Header("--- 以下独自 -------------------------------")]
        [SerializeField] private Text _descTxt = null;      // 説明テキスト

        [SerializeField] private GameObject _oneBtnObj = null;      // ボタン1つ
        [SerializeField] private Button _oneBtn = null;             // ボタン1つ
        [SerializeField] private Text _oneBtnTxt = null;            // ボタン1つ

        [SerializeField] private GameObject _twoBtnObj = null;      // ボタン2つ
        [SerializeField] private Button _twoBtn_Left = null;        // ボタン2つ
        [SerializeField] private Button _twoBtn_Right = null;       // ボタン2つ
        [SerializeField] private Text _twoBtn_LeftTxt = null;       // ボタン2つ
        [SerializeField] private Text _twoBtn_RightTxt = null;      // ボタン2つ

        public override void Init<T>(T param)
        {
            // パラメータ型チェック
            if (param is CommonDialogPopupParam == false)
            {
                // With a wrong parameter type the method returns before base.Init, so neither the
                // title nor the open and close callbacks are set.
                Debug.LogError($"[Popup]パラメータ型不正:{param.GetType()}");
                return;
            }
            // 共通設定
            base.Init(param);

            // 独自設定
            var dat = param as CommonDialogPopupParam;
            _descTxt.text = dat.DescStr;

            // Zero matches no case, so neither button group is activated here.
            switch (dat.BtnNum)
            {
                case CommonDialogPopupParam.eBtnNum.One:
                    // ボタンひとつ
                    _oneBtnObj.SetActive(true);
                    _oneBtnTxt.text = dat.OneBtnStr;
                    // Each button only invokes the action captured from the parameter and does not
                    // close the dialog. Every call to Init adds another listener rather than
                    // replacing the old one.
                    _oneBtn.onClick.AddListener(() =>
                    {
                        dat.OneBtn_OnPushed();
                    });
                    break;
                case CommonDialogPopupParam.eBtnNum.Two:
                    // ボタンふたつ
                    _twoBtnObj.SetActive(true);
                    _twoBtn_LeftTxt.text = dat.TwoBtnLeftStr;
                    // Left and right texts and actions come from the two-button fields, which the
                    // one-button constructor leaves null.
                    _twoBtn_Left.onClick.AddListener(() =>
                    {
                        dat.LeftBtn_OnPushed();
                    });
                    _twoBtn_RightTxt.text = dat.TwoBtnRightStr;
                    _twoBtn_Right.onClick.AddListener(() =>
                    {
                        dat.RightBtn_OnPushed();
                    });
                    break;
            }
        }

    }
}
