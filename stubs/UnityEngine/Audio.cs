// Stand-in for Unity's sound (AudioSource, AudioClip): nothing is heard; Play logs the clip it plays
// and the volume it plays at, so a run shows the music and sounds the game asks for.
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
		public float volume = 1f;
		public bool loop;

		public void Play()
		{
			Debug.Log("sound: " + clip.name + " at volume " + volume + (loop ? " (loop)" : ""));
		}
	}
}
