// Stand-in for the Unity engine, written for this project: audio sources that keep time but make no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool playOnAwake = true;

        bool _playing, _paused;
        float _startTime, _pausedAt;

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            _playing = clip != null;
            _paused = false;
            _startTime = Time.time + delay;
        }

        public void Stop() => _playing = false;

        public void Pause()
        {
            if (!_playing || _paused) return;
            _paused = true;
            _pausedAt = Time.time;
        }

        public void UnPause()
        {
            if (!_paused) return;
            _paused = false;
            // Only the time paused after the start holds the clip back; a delay runs on the audio clock.
            _startTime += System.Math.Max(0f, Time.time - System.Math.Max(_pausedAt, _startTime));
        }

        // Playing from the start time for the clip's length, or without end when looping.
        public bool isPlaying
        {
            get
            {
                if (!_playing || _paused || Time.time < _startTime) return false;
                if (!loop && Time.time - _startTime >= clip.length)
                {
                    _playing = false;
                    return false;
                }
                return true;
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public float angularVelocity;
        public float angularDrag = 0.05f;
        float _torque;

        public void AddTorque(float torque) => _torque += torque;

        // One physics step: the torque acts for the step (unit inertia, radians to degrees),
        // the drag slows the turn, and the object turns about z.
        internal void Step(float dt)
        {
            angularVelocity += _torque * dt * 180f / (float)System.Math.PI;
            _torque = 0f;
            angularVelocity *= 1f / (1f + dt * angularDrag);
            transform.localRotation = transform.localRotation * Quaternion.Euler(new Vector3(0f, 0f, angularVelocity * dt));
        }
    }
}
