/*
 * Moves the transform's local position from From to To over the inherited duration, following the
 * inherited curve, while the base class picks the forward or reverse coroutine.
 */
using UnityEngine;

using System.Collections;

namespace BrimeLin
{
	// ローカル座標を変更し、移動するのに任意の秒数かかるようにします。
	[AddComponentMenu("MyTween/TweenPosition", 10)]
	public class MyTweenPosition : MyTween_Base
	{
		[SerializeField]
		private Vector3 _fromPos = Vector3.zero;
		public Vector3 From
		{
			set { _fromPos = value; }
			get { return _fromPos; }
		}

		[SerializeField]
		private Vector3 _toPos = Vector3.one;
		public Vector3 To
		{
			set { _toPos = value; }
			get { return _toPos; }
		}


		protected override IEnumerator CrPlayTween()
		{
			// The curve value scales the whole offset, so values outside 0 to 1 overshoot. With
			// From 0, To 10 on one axis and a curve value of 1.2, the position is 12.
			Vector3 diff = _toPos - _fromPos;

			transform.localPosition = _animationCurve.Evaluate(0.0f) * diff + _fromPos;

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				transform.localPosition = _animationCurve.Evaluate(ratio) * diff + _fromPos;

				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}

			transform.localPosition = _animationCurve.Evaluate(1.0f) * diff + _fromPos;
		}

		protected override IEnumerator CrPlayTweenRv()
		{
			Vector3 diff = _toPos - _fromPos;

			transform.localPosition = _animationCurve.Evaluate(1.0f) * diff + _fromPos;

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				// Reverse samples the same curve at 1 - ratio, so it retraces the forward motion
				// backwards in time.
				transform.localPosition = _animationCurve.Evaluate(1.0f - ratio) * diff + _fromPos;

				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}

			transform.localPosition = _animationCurve.Evaluate(0.0f) * diff + _fromPos;
		}
	}
}
