/*
 * Tweens a transform's localScale between two vectors as a coroutine. Each frame the inherited
 * animation curve turns a 0–1 progress factor into a weight, and the scale becomes From plus that
 * weight times (To − From), so a curve value of 0 gives From and 1 gives To. The reverse coroutine
 * mirrors the forward one by evaluating the curve at 1 − factor.
 */
using System.Collections;
using UnityEngine;

namespace BrimeLin
{
    [AddComponentMenu("MyTween/TweenScale", 12)]
    public class MyTweenScale : MyTween_Base
    {
        //元Sizeからどのくらい大きくするか
        [SerializeField]
        private Vector3 _fromScale = Vector3.zero;

        //元Sizeからどのくらい大きくするか
        [SerializeField]
        private Vector3 _toScale = Vector3.one;



        #region OverrideParameters
        public Vector3 From
        {
            get { return _fromScale; }
            set { _fromScale = value; }
        }
        public Vector3 To
        {
            get { return _toScale; }
            set { _toScale = value; }
        }
        #endregion



        /// <summary>
        /// Tween the value.
        /// </summary>

        protected override IEnumerator CrPlayTween()
        {
            Vector3 diff = _toScale - _fromScale;
            // 指定された時間になるまでループする
            transform.localScale = _animationCurve.Evaluate(0) * diff + _fromScale;
            float time = 0;
            float factor = 0;
            // Factor is recomputed only after the yield, so every Evaluate inside the loop sees a
            // value within 0..1; a duration of 0.5 at 0.1 s frames steps roughly 0, 0.2, 0.4 and
            // so on, and ends once factor passes 1.
            while (factor <= 1f)
            {
                transform.localScale = _animationCurve.Evaluate(factor) * diff + _fromScale;
                // 経過時間を足す
                time += Time.deltaTime;
                // ループで１フレーム切り上げ
                yield return null;
                factor = time / _duration;
            }
            // Snaps to the curve's end value, since the last frame inside the loop usually falls
            // short of factor 1.
            transform.localScale = _animationCurve.Evaluate(1) * diff + _fromScale;
        }
        protected override IEnumerator CrPlayTweenRv()
        {
            Vector3 diff = _toScale - _fromScale;
            // 指定された時間になるまでループする
            transform.localScale = _animationCurve.Evaluate(1) * diff + _fromScale;
            float time = 0;
            float factor = 0;
            while (factor <= 1f)
            {
                transform.localScale = _animationCurve.Evaluate(1-factor) * diff + _fromScale;
                // 経過時間を足す
                time += Time.deltaTime;
                // ループで１フレーム切り上げ
                yield return null;
                factor = time / _duration;
            }
            transform.localScale = _animationCurve.Evaluate(0) * diff + _fromScale;
        }
    }
}
