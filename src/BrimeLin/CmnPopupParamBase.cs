namespace BrimeLin
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ポップアップ初期化パラメータのベース
    /// </summary>
    public class CmnPopupParamBase
    {
        /// <summary>
        /// タイトル（これはポップアップの種類に問わず共通）
        /// </summary>
        public string Title;

        /// <summary>
        /// 表示後イベント
        /// </summary>
        public Action OnOpenedEvt = null;

        /// <summary>
        /// 非表示後イベント
        /// </summary>
        public Action OnClosedEvt = null;

        /// <summary>
        /// プレハブパス
        /// </summary>
        public virtual string PREFAB_PATH
        {
            // The default path loads the common dialog prefab.
            get { return "Prefabs/Popup/CommonDialogPopupPrefab"; }
        }
    }
}
