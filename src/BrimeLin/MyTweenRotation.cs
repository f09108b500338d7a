/*
 * Rotates the transform locally from the From to the To Euler angles over the inherited duration,
 * following the inherited curve, while the base class picks the forward or reverse coroutine.
 */
using UnityEngine;

using System.Collections;

namespace BrimeLin
{
	// オブジェクトの回転を任意の秒数かけて指定した回転になるように変更します。
	[AddComponentMenu("MyTween/TweenRotation", 11)]
	public class MyTweenRotation : MyTween_Base
	{
		[SerializeField]
		private Vector3 _fromRot = Vector3.zero;
		public Vector3 From
		{
			set { _fromRot = value; }
			get { return _fromRot; }
		}

		[SerializeField]
		private Vector3 _toRot = Vector3.one;
		public Vector3 To
		{
			set { _toRot = value; }
			get { return _toRot; }
		}


		protected override IEnumerator CrPlayTween()
		{
			// Angles are interpolated per axis in degrees before conversion. So From (0,0,0) and
			// To (0,360,0) make a full turn, and a curve value of 0.5 with a diff of (0,90,0)
			// gives Euler(0,45,0).
			Vector3 diff = _toRot - _fromRot;

			transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(0.0f) * diff + _fromRot);

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(ratio) * diff + _fromRot);

				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}

			transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(1.0f) * diff + _fromRot);
		}

		protected override IEnumerator CrPlayTweenRv()
		{
			Vector3 diff = _toRot - _fromRot;

			transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(1.0f) * diff + _fromRot);

			float time = 0.0f;
			float ratio = 0.0f;

			while (ratio <= 1.0f)
			{
				transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(1.0f - ratio) * diff + _fromRot);

				time += Time.deltaTime;
				yield return null;
				ratio = time / _duration;
			}

			transform.localRotation = Quaternion.Euler(_animationCurve.Evaluate(0.0f) * diff + _fromRot);
		}
	}
}
