// Stand-in for ClockStone Audio Toolkit's AudioController: plays nothing, but keeps which music and sounds
// were started and each category's volume.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject
{
	public string audioID;
}

public class AudioController : MonoBehaviour
{
	private static string currentMusic;
	private static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	public static AudioObject Play(string audioID)
	{
		AudioObject audio = new AudioObject();
		audio.audioID = audioID;
		return audio;
	}

	public static AudioObject PlayMusic(string audioID)
	{
		currentMusic = audioID;
		return Play(audioID);
	}

	public static bool StopMusic()
	{
		bool wasPlaying = currentMusic != null;
		currentMusic = null;
		return wasPlaying;
	}

	public static bool IsPlaying(string audioID)
	{
		return currentMusic == audioID;
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
	}

	public static float GetCategoryVolume(string name)
	{
		float volume;
		return categoryVolumes.TryGetValue(name, out volume) ? volume : 1f;
	}
}
