/*
 * Runs a per-frame tween as a Unity coroutine, either once, looped or back and forth, and raises
 * OnFinished when a single run ends. Play or PlayReverse wraps the subclass's forward or reverse
 * coroutine in CrTween, which yields each run as a nested coroutine so the next run starts only
 * after it ends. _crTween marks a running tween and blocks a second start. Stop, which is also
 * called on disable, halts every coroutine on the component and clears that mark.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace BrimeLin
{
	public abstract class MyTween_Base : MonoBehaviour
	{
		[SerializeField]
		protected float _duration = 1.0f;
		public float Duration
		{
			set { _duration = value; }
			get { return _duration; }
		}

		[SerializeField]
		protected AnimationCurve _animationCurve = AnimationCurve.Linear(0f, .0f, 1f, 1f);
		public AnimationCurve AnimationCurve
		{
			set { _animationCurve = value; }
			get { return _animationCurve; }
		}

		[SerializeField]
		protected bool _playOnAwake = false;
		public bool PlayOnAwake
		{
			set { _playOnAwake = value; }
			get { return _playOnAwake; }
		}

		[SerializeField]
		protected eLoopType _loopType = eLoopType.None;
		public eLoopType LoopType
		{
			set { _loopType = value; }
			get { return _loopType; }
		}

		public enum eLoopType
		{
			None,
			Loop,
			Pingpong,
		};

		IEnumerator _crTween = null;

		IEnumerator _crPlayTween = null;

		/// <summary>
		/// True from Play or PlayReverse until a single run finishes or Stop is called. Loop and
		/// Pingpong stay true until Stop.
		/// </summary>
		public bool IsPlay
		{
			get
			{
				if(_crTween != null)
					return true;
				return false;
			}
		}


		[SerializeField]
		private UnityEvent _onFinished;
		public UnityEvent OnFinished
		{
			set { _onFinished = value; }
			get { return _onFinished; }
		}


		/// <summary>
		/// Start runs once per component, so PlayOnAwake does not replay when the object is
		/// disabled and enabled again.
		/// </summary>
		void Start()
		{
			if (_playOnAwake)
			{
				Play();
			}
		}


		void OnDisable()
		{
			Stop();
		}


		/// <summary>
		/// 再生開始
		/// </summary>
		public void Play()
		{
			// A new tween is only made and started when none exists. Otherwise the running one
			// carries on.
			if (_crTween == null)
			{
				_crPlayTween = null;
				_crTween = CrTween(false);
				StartCoroutine(_crTween);
			}
		}


		/// <summary>
		/// 逆再生
		/// </summary>
		public void PlayReverse()
		{
			if (_crTween == null)
			{
				_crPlayTween = null;
				_crTween = CrTween(true);
				StartCoroutine(_crTween);
			}
		}


		/// <summary>
		/// 再生終了
		/// </summary>
		public void Stop()
		{
			// Halts every coroutine on this component, including the nested run. The value stays
			// where it was and OnFinished is not raised.
			StopAllCoroutines();
			_crTween = null;
			_crPlayTween = null;
		}


		private IEnumerator CrTween(bool isRev)
		{
			if (isRev == false)
			{
				switch (_loopType)
				{
					case eLoopType.None:
						_crPlayTween = CrPlayTween();
						yield return _crPlayTween;
						break;

					case eLoopType.Loop:
						// Loop never leaves this loop, so OnFinished is never raised for Loop or
						// Pingpong.
						while (true)
						{
							_crPlayTween = CrPlayTween();
							yield return _crPlayTween;
						}

					case eLoopType.Pingpong:
						while (true)
						{
							_crPlayTween = CrPlayTween();
							yield return _crPlayTween;
							_crPlayTween = CrPlayTweenRv();
							yield return _crPlayTween;
						}
				}
			}
			else
			{
				switch (_loopType)
				{
					case eLoopType.None:
						_crPlayTween = CrPlayTweenRv();
						yield return _crPlayTween;
						break;

					case eLoopType.Loop:
						while (true)
						{
							_crPlayTween = CrPlayTweenRv();
							yield return _crPlayTween;
						}

					case eLoopType.Pingpong:
						while (true)
						{
							_crPlayTween = CrPlayTweenRv();
							yield return _crPlayTween;
							_crPlayTween = CrPlayTween();
							yield return _crPlayTween;
						}
				}
			}

			// The tween is cleared before OnFinished, so a handler can call Play or PlayReverse to
			// start a new run.
			_crTween = null;
			_crPlayTween = null;

			if (_onFinished != null)
			{
				_onFinished.Invoke();
			}
		}

		protected abstract IEnumerator CrPlayTween();

		protected abstract IEnumerator CrPlayTweenRv();
	}
}
