/*
 * Fades a UI Image's alpha between From and To over the inherited curve and duration, leaving red,
 * green and blue as they were. The forward coroutine walks the curve from 0 to 1, and the reverse
 * one evaluates it at 1 − factor, so it retraces the forward pass. Target must be assigned before
 * either coroutine starts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BrimeLin
{
    [AddComponentMenu("MyTween/MyTweenUIImageAlpha", 14)]
    public class MyTweenUIImageAlpha : MyTween_Base
    {
        [SerializeField]
        private Image _target;

        //rgbaのrgはそのままα値だけ変更する
        [SerializeField]
        private float _fromAlpha = 1f;

        //rgbaのrgはそのままα値だけ変更する
        [SerializeField]
        private float _toAlpha;

        #region OverrideParameters
        public Image Target
        {
            get { return _target; }
            set { _target = value; }
        }
        public float From
        {
            get { return _fromAlpha; }
            set { _fromAlpha = value; }
        }
        public float To
        {
            get { return _toAlpha; }
            set { _toAlpha = value; }
        }
        #endregion

        /// <summary>
        /// Tween the value.
        /// </summary>
        protected override IEnumerator CrPlayTween()
        {
            // The color is copied once at the start, so its RGB is written back every frame and
            // overrides any RGB change made to the Image while the fade runs.
            Color col = _target.color;
            float diff = _toAlpha - _fromAlpha;
            // 指定された時間になるまでループする
            col.a = _animationCurve.Evaluate(0) * diff + _fromAlpha;
            _target.color = col;
            float time = 0;
            float factor = 0;
            while (factor <= 1f)
            {
                col.a = _animationCurve.Evaluate(factor) * diff + _fromAlpha;
                _target.color = col;
                // 経過時間を足す
                time += Time.deltaTime;
                // ループで１フレーム切り上げ
                yield return null;
                factor = time / _duration;
            }
            col.a = _animationCurve.Evaluate(1) * diff + _fromAlpha;
            _target.color = col;
        }
        protected override IEnumerator CrPlayTweenRv()
        {
            Color col = _target.color;
            float diff = _toAlpha - _fromAlpha;
            // 指定された時間になるまでループする
            col.a = _animationCurve.Evaluate(1) * diff + _fromAlpha;
            _target.color = col;
            float time = 0;
            float factor = 0;
            // With a zero duration the first recomputed factor is infinite or NaN, so the loop
            // ends after one frame and the assignment after the loop sets the end value.
            while (factor <= 1f)
            {
                col.a = _animationCurve.Evaluate(1-factor) * diff + _fromAlpha;
                _target.color = col;
                // 経過時間を足す
                time += Time.deltaTime;
                // ループで１フレーム切り上げ
                yield return null;
                factor = time / _duration;
            }
            col.a = _animationCurve.Evaluate(0) * diff + _fromAlpha;
            _target.color = col;
        }



    }
}
