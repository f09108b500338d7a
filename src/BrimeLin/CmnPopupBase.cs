/*
 * Base behaviour for popup windows: it plays optional scale tweens on open and close, tracks a
 * state value that gates user input, and passes open and close notifications to callbacks supplied
 * at initialisation. The expected order is Awake, which wires the tweens, then Init with a
 * parameter object, then Open. Once the close tween ends, OnClosed unregisters the popup from
 * PopupManager and destroys its GameObject. Subclasses extend Init to fill their own widgets.
 */
namespace BrimeLin
{
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class CmnPopupBase : MonoBehaviour
    {
        [SerializeField] protected Text _titleTxt = null;
        [SerializeField] protected Button _closeBtn = null;
        [SerializeField] protected GameObject _frameObj = null;
        [SerializeField] protected GameObject _contentsObj = null;

        // Tween
        protected MyTweenScale _openAnimation = null;
        protected MyTweenScale _closeAnimation = null;

        // イベント通知
        protected Action _onOpenedEvt = null;
        protected Action _onClosedEvt = null;

        /// <summary>
        /// Starts at NotInit and returns to NotInit on close. Init does not change it, so the popup
        /// accepts the close button only after Open has reached Ready.
        /// </summary>
        private eState _state = eState.NotInit;

        public enum eState
        {
            NotInit = 0,
            Inited = 1,
            OpenAnimation = 2,
            Ready = 3,
            CloseAnimation = 4,
        }

        #region アクセサ
        /// <summary>
        /// アニメーション中かどうか
        /// </summary>
        public bool IsAnimation()
        {
            return _state == eState.OpenAnimation || _state == eState.CloseAnimation;
        }

        /// <summary>
        /// 操作有効かどうか
        /// </summary>
        public bool IsInteract()
        {
            return _state == eState.Ready;
        }
        #endregion

        #region ライフサイクル
        /// <summary>
        /// 生成時処理
        /// </summary>
        private void Awake()
        {
            // アニメーションセット
            var animations = _frameObj.GetComponents<MyTweenScale>();
            // The first MyTweenScale on the frame object is the open tween and the second is the
            // close tween, so component order on the frame matters. With none or only one, the
            // missing step runs at once without animation.
            _openAnimation = animations.Length > 0 ? animations[0] : null;
            if (_openAnimation != null)
            {
                _openAnimation.OnFinished.AddListener(OnOpened);
            }
            _closeAnimation = animations.Length > 1 ? animations[1] : null;
            if (_closeAnimation != null)
            {
                _closeAnimation.OnFinished.AddListener(OnClosed);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public virtual void Init<T>(T param) where T : CmnPopupParamBase
        {
            // パラメータセット
            _titleTxt.text = param.Title;
            _onOpenedEvt = param.OnOpenedEvt;
            _onClosedEvt = param.OnClosedEvt;
        }

        /// <summary>
        /// ポップアップを閉じる
        /// </summary>
        public void OnPushCloseBtn(GameObject obj)
        {
            // Presses while opening, while closing or before opening are ignored, so a second
            // press during the close tween cannot start another close.
            if (!IsInteract())
            {
                Debug.LogWarning("[Popup]操作無効中に閉じるボタン押下");
                return;
            }
            Close();
        }
        #endregion


        #region 表示/非表示アニメーション
        /// <summary>
        /// 表示
        /// </summary>
        public virtual void Open()
        {
            if (_openAnimation != null)
            {
                // アニメーション開始
                _state = eState.OpenAnimation;
                _openAnimation.Play();
            }
            else
            {
                // そのまま
                OnOpened();
            }
        }

        /// <summary>
        /// アニメーション完了イベント
        /// </summary>
        protected virtual void OnOpened()
        {
            _state = eState.Ready;
            _onOpenedEvt?.Invoke();
        }

        /// <summary>
        /// 非表示
        /// </summary>
        public virtual void Close()
        {
            // Close itself does not check the state; only OnPushCloseBtn guards against calls made
            // while the popup is not Ready.
            if (_closeAnimation != null)
            {
                // アニメーション開始
                _state = eState.CloseAnimation;
                _closeAnimation.Play();
            }
            else
            {
                // そのまま
                OnClosed();
            }
        }

        protected virtual void OnClosed()
        {
            _state = eState.NotInit;
            // The closed callback runs before the popup leaves the manager's list and before the
            // destroy request.
            _onClosedEvt?.Invoke();

            // 管理マネージャで削除する
            PopupManager.Instance.RemovePopupList(this);
            Destroy(this.gameObject);
        }
        #endregion
    }
}
