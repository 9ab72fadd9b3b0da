/*
 * Keeps the music and sound-effect on/off settings and turns game events into clips played through
 * AudioController. On Start, LoadData reads both flags from ES2 storage, saving true for any key
 * that is missing, and applies them by setting the "Music" or "SFX" category volume to 0 or 1.
 * While enabled, the component is subscribed to EventsManager's audio and option events, and each
 * handler either plays a named clip or mutes or unmutes a category. Every mute or unmute call
 * saves its flag at once, so storage holds the last state that was applied.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private readonly string musicName = "Music";
	private readonly string soundName = "SFX";
	private string musicKey = "KnT_Music";
	private string soundKey = "KnT_Sound";
	
	public static AudioManager _instance;
	public bool isMusicOn;
	public bool isSoundOn;
	
	public GameObject _audioController;
	
	// Singleton
	public static AudioManager Instance
	{
        // Resolves lazily. It first uses any AudioManager already in the scene, and only if none
        // exists does it create a new "_AudioManager" object with the component added and kept
        // across scene loads.
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
                if (!_instance) 
                {
                    _instance = new GameObject("_AudioManager").AddComponent<AudioManager>();
                    DontDestroyOnLoad(_instance);
				}
			}
			return _instance;
        }
    }
	
	#region EventsManager
	/// <summary>
	/// Each subscription here is removed again in OnDisable, so a disabled or destroyed manager
	/// stops receiving the static events; add any new handler to both lists.
	/// </summary>
	void OnEnable()
	{
		EventsManager.music_PlayUIBgmE += PlayUIBgm;
		EventsManager.music_PlayGameplayBgmE += PlayGameplayBgm;
		EventsManager.correctItemE += Play_ItemCorrectSound ;
		EventsManager.wrongItemE += Play_ItemWrongSound;
		EventsManager.specialItemE += Play_ItemSpecialSound;
		EventsManager.sound_HintUsageE += Play_HintUsageSound;
		EventsManager.sound_ButtonClickE += Play_ButtonClick;
		EventsManager.sound_LevelCompleteE += Play_LevelComplete;
		// Options
		EventsManager.turnMusicOnE += UnmuteMusic;
		EventsManager.turnMusicOffE += MuteMusic;
		EventsManager.turnSoundOnE += UnmuteSound;
		EventsManager.turnSoundOffE += MuteSound;
	}
	
	void OnDisable()
	{
		EventsManager.music_PlayUIBgmE -= PlayUIBgm;
		EventsManager.music_PlayGameplayBgmE -= PlayGameplayBgm;
		EventsManager.correctItemE -= Play_ItemCorrectSound ;
		EventsManager.wrongItemE -= Play_ItemWrongSound ;
		EventsManager.specialItemE -= Play_ItemSpecialSound;
		EventsManager.sound_HintUsageE -= Play_HintUsageSound;
		EventsManager.sound_ButtonClickE -= Play_ButtonClick;
		EventsManager.sound_LevelCompleteE -= Play_LevelComplete;
		// Options
		EventsManager.turnMusicOnE -= UnmuteMusic;
		EventsManager.turnMusicOffE -= MuteMusic;
		EventsManager.turnSoundOnE -= UnmuteSound;
		EventsManager.turnSoundOffE -= MuteSound;
	}
	#endregion
	
	
	void Start() 
	{
		LoadData();
	}
	
	
	#region audio specific methods
	public void LoadData()
	{
		// A missing key means no choice has been saved yet: music defaults to on and that default
		// is saved, so later loads take the first branch.
		if (ES2.Exists( musicKey ))
		{
			isMusicOn = ES2.Load<bool>(musicKey);
		}
		else
		{
			isMusicOn = true;
			ES2.Save(true , musicKey);
		}
		
		if (ES2.Exists( soundKey ))
		{
			isSoundOn = ES2.Load<bool>(soundKey);
		}
		else
		{
			isSoundOn = true;	
			ES2.Save(true , soundKey);
		}
		
		// Applying through these methods sets the AudioController volume as well as the flag, and
		// saves the value that was just loaded a second time.
		if (isMusicOn)
			UnmuteMusic();
		else
			MuteMusic();
		
		if (isSoundOn)
			UnmuteSound();
		else
			MuteSound();
	}
	
	public void MuteMusic()
	{
		print ("mute music");
		isMusicOn = false;
		
		ES2.Save(isMusicOn , musicKey);
		// Only 0 or 1 is ever set by this class, so a category is either silent or at full level.
		AudioController.SetCategoryVolume(musicName , 0);
	}
	
	public void MuteSound()
	{
		print ("MUTE SOUND");
		isSoundOn = false;
		
		ES2.Save(isSoundOn , soundKey);
		AudioController.SetCategoryVolume(soundName , 0);
	}
	
	public void UnmuteMusic()
	{
		print ("unmute music");
		isMusicOn = true;
		
		ES2.Save(isMusicOn , musicKey );
		AudioController.SetCategoryVolume(musicName , 1);
	}
	
	public void UnmuteSound()
	{
		print ("unmute sound");
		isSoundOn = true;
		
		ES2.Save(isSoundOn , soundKey);
		AudioController.SetCategoryVolume(soundName , 1);
	}
	
	/// <summary>
	/// Both all-methods just chain the two category methods, so each category also saves its own
	/// flag.
	/// </summary>
	public void MuteAll()
	{
		print ("MUTE ALL");
		MuteSound();
		MuteMusic();
	}
	
	public void UnmuteAll()
	{
		print("UNMUTE ALL");
		UnmuteSound();
		UnmuteMusic();
	}
	
	// EXTRAs
	public void PlayMusic(string music)
	{
		// Skips the call when that track is already playing, so a repeated request does not start
		// it again.
		if (!AudioController.IsPlaying(music))
			AudioController.PlayMusic(music);
	}
	
	public void StopMusic()
	{
		AudioController.StopMusic();
	}
	
	public void PlaySound(string sound)
	{
		AudioController.Play(sound);
	}
	
	#endregion
	
	void PlayGameplayBgm()
	{
		// Needs StageData.Instance.currentStage to be set. The Kokoro chapter gets one track and
		// every other chapter gets the other, and unlike PlayUIBgm there is no is-playing check.
		if(StageData.Instance.currentStage.info.chapter == Config.KOKORO)
		{
			AudioController.PlayMusic("japan-level");
		}
		else
		{
			AudioController.PlayMusic("indonesia-level");	
		}
	}
	
	void PlayUIBgm()
	{
		PlayMusic("main-menu");
	}
	
	void Play_ItemCorrectSound()
	{
		PlaySound("correct-item");
	}
	
	void Play_ItemSpecialSound()
	{
		// Plays the same clip as Play_LevelComplete.
		PlaySound("level-complete");
	}
	
	void Play_ItemWrongSound()
	{
		PlaySound("wrong-item");
	}
	
	void Play_HintUsageSound()
	{
		PlaySound("hint-used");
	}
	
	void Play_ButtonClick()
	{
		PlaySound("button-pressed");
	}
	
	void Play_LevelComplete()
	{
		PlaySound("level-complete");
	}
	
}
