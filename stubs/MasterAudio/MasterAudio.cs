// Stand-in for DarkTonic Master Audio (MasterAudio): the sound device. Playing a sound prints
// `sound: NAME`, starting a playlist prints `playlist: NAME`, muting prints `mute: on|off`.
// While everything is muted, one-shot sounds are silent (nothing is printed for them).
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	// The scene's "MasterAudio" object carries this component; the API is static.
	public class MasterAudio : MonoBehaviour
	{
		static bool mMuted;
		static string mPlaylist;

		static MasterAudio()
		{
			Engine.OnReset += () => { mMuted = false; mPlaylist = null; };
		}

		// Plays the sound group SOUNDGROUPNAME once, not positioned.
		public static bool PlaySoundAndForget(string soundGroupName, float volumePercentage = 1f, float? pitch = null,
			float delaySoundTime = 0f, string variationName = null)
		{
			return Play(soundGroupName, volumePercentage);
		}

		// Plays the sound group SOUNDGROUPNAME once at the position of SOURCETRANS.
		public static bool PlaySound3DAndForget(string soundGroupName, Transform sourceTrans, bool attachToSource = false,
			float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
		{
			return Play(soundGroupName, volumePercentage);
		}

		static bool Play(string name, float volume)
		{
			if (string.IsNullOrEmpty(name) || volume <= 0f) return false;
			if (!mMuted) Engine.Print("sound: " + name);
			return true;
		}

		// Starts the playlist PLAYLISTNAME (background music), replacing the one playing.
		public static void StartPlaylist(string playlistName)
		{
			mPlaylist = playlistName;
			Engine.Print("playlist: " + playlistName);
		}

		public static void MuteEverything()
		{
			mMuted = true;
			Engine.Print("mute: on");
		}

		public static void UnmuteEverything()
		{
			mMuted = false;
			Engine.Print("mute: off");
		}
	}
}
