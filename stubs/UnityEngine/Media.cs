// Stand-in for Unity's media and physics parts that src/ touches: Texture / Texture2D (name,
// size read from a PNG or JPEG header), AudioClip (a named placeholder), AudioSource
// (Play prints "[sound] <clip>"; one that does not loop ends by the next frame), BoxCollider2D
// (only its enabled flag), and the yield instructions WaitForSeconds and WaitForEndOfFrame.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name, byte[] bytes)
		{
			this.name = name;
			if (bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == (byte)'P')
			{
				width = Big(bytes, 16); height = Big(bytes, 20);
			}
			else if (bytes.Length > 4 && bytes[0] == 0xFF && bytes[1] == 0xD8)
			{
				for (int i = 2; i + 9 < bytes.Length; )
				{
					int marker = bytes[i + 1], length = (bytes[i + 2] << 8) | bytes[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3) { height = (bytes[i + 5] << 8) | bytes[i + 6]; width = (bytes[i + 7] << 8) | bytes[i + 8]; break; }
					i += 2 + length;
				}
			}
		}

		static int Big(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		bool playing;
		int playedFrame;
		/// <summary>There are no clip lengths here: a source that does not loop stops by the next frame.</summary>
		public bool isPlaying { get { return playing && (loop || Player.frameCount == playedFrame); } }

		public void Play() { playing = true; playedFrame = Player.frameCount; Player.Print("[sound] " + (clip == null ? "none" : clip.name)); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class BoxCollider2D : Behaviour { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
