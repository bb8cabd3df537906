// Stand-in for Unity's sound (AudioSource, AudioClip): nothing is heard; Play logs the clip it plays
// and the volume it plays at, and a new volume of a clip already played is logged too, so a run
// shows the music and sounds the game asks for.
namespace UnityEngine
{
	public class AudioClip
	{
		public string name;

		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource
	{
		public AudioClip clip;
		public bool loop;
		private float volume_ = 1f;
		private AudioClip played_;

		public float volume
		{
			get { return volume_; }
			set
			{
				if (played_ != null && played_ == clip && value != volume_) Debug.Log("sound: " + clip.name + " now at volume " + value);
				volume_ = value;
			}
		}

		public void Play()
		{
			played_ = clip;
			Debug.Log("sound: " + clip.name + " at volume " + volume_ + (loop ? " (loop)" : ""));
		}
	}
}
