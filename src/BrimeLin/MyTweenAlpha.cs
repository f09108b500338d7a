/*
 * Fades a SpriteRenderer's alpha from From to To over the inherited duration, shaped by the
 * inherited curve, while the base class starts and chains these coroutines. Each one writes its
 * start value at once, updates once per frame and ends by writing the exact end value.
 */
using UnityEngine;

using System.Collections;

namespace BrimeLin
{
	// SpriteRendererのAlpha値を任意の秒数かけて変更させる
	[AddComponentMenu("MyTween/TweenAlpha", 13)]
	public class MyTweenAlpha : MyTween_Base
	{
		[SerializeField]
		private float _fromAlpha = 1.0f;
		public float From
		{
			set { _fromAlpha = value; }
			get { return _fromAlpha; }
		}

		[SerializeField]
		SpriteRenderer _target;
		public SpriteRenderer Target
		{
			set { _target = value; }
			get { return _target; }
		}

		[SerializeField]
		private float _toAlpha;
		public float To
		{
			set { _toAlpha = value; }
			get { return _toAlpha; }
		}


		protected override IEnumerator CrPlayTween()
		{
			// Only alpha changes. The RGB read here is written back every frame, so any color set
			// elsewhere during the tween is overwritten.
			var col = _target.color;

			float diff = _toAlpha - _fromAlpha;

			col.a = _animationCurve.Evaluate(0.0f) * diff + _fromAlpha;
			_target.color = col;

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				col.a = _animationCurve.Evaluate(ratio) * diff + _fromAlpha;
				_target.color = col;

				// Time is added before the yield. With a 1 s duration and 0.25 s frames, the curve
				// is sampled at 0, 0.25, 0.5, 0.75 and 1, and the next ratio of 1.25 ends the
				// loop.
				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}

			col.a = _animationCurve.Evaluate(1.0f) * diff + _fromAlpha;
			_target.color = col;
		}

		protected override IEnumerator CrPlayTweenRv()
		{
			var col = _target.color;

			float diff = _toAlpha - _fromAlpha;

			col.a = _animationCurve.Evaluate(1.0f) * diff + _fromAlpha;
			_target.color = col;

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				col.a = _animationCurve.Evaluate(1.0f - ratio) * diff + _fromAlpha;
				_target.color = col;

				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}
			col.a = _animationCurve.Evaluate(0.0f) * diff + _fromAlpha;
			_target.color = col;
		}
	}
}
