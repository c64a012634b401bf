using UnityEngine;

/// <summary>
/// Plays the game's sounds on its own AudioSources: music on BackgroundSoundSource, the player's
/// steps on a player source (stopRunSound stops it), everything else once on an effects source.
/// Clips are picked by index from the arrays below; an empty slot plays nothing. A muted channel
/// stays silent until it is unmuted.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager> {

	public AudioSource BackgroundSoundSource;
	public AudioClip gameplayMusic;
	public AudioClip[] stateSounds;		// indexed by GameManager.SoundState
	public AudioClip[] playerSounds;	// 0: step / run
	public AudioClip[] otherSounds;		// world sounds: crashes, explosions, rockets, thunder
	public AudioClip[] humanSounds;

	AudioSource effectSource;
	AudioSource playerSource;
	bool soundMuted;
	bool musicMuted;

	protected override void Awake () {
		base.Awake ();
		SetUpSources ();
	}

	// Creates the sources once, muted as the saved preferences say. Also called lazily, since
	// Instance may be used before this object's Awake.
	void SetUpSources () {
		if (effectSource != null) {
			return;
		}
		if (BackgroundSoundSource == null) {
			BackgroundSoundSource = gameObject.AddComponent<AudioSource> ();
		}
		BackgroundSoundSource.loop = true;
		effectSource = gameObject.AddComponent<AudioSource> ();
		playerSource = gameObject.AddComponent<AudioSource> ();
		soundMuted = !UserPrefs.isSound;
		musicMuted = !UserPrefs.isMusic;
		ApplyMute ();
	}

	void ApplyMute () {
		BackgroundSoundSource.mute = musicMuted;
		effectSource.mute = soundMuted;
		playerSource.mute = soundMuted;
	}

	public void MuteSound () {
		SetUpSources ();
		soundMuted = true;
		playerSource.Stop ();
		effectSource.Stop ();
		ApplyMute ();
	}

	public void UnMuteSound () {
		SetUpSources ();
		soundMuted = false;
		ApplyMute ();
	}

	public void MuteMusic () {
		SetUpSources ();
		musicMuted = true;
		BackgroundSoundSource.Stop ();
		ApplyMute ();
	}

	public void UnMuteMusic () {
		SetUpSources ();
		musicMuted = false;
		ApplyMute ();
		if (!BackgroundSoundSource.isPlaying && BackgroundSoundSource.clip != null) {
			BackgroundSoundSource.Play ();
		}
	}

	/// <summary>
	/// GAMEPLAYSOUND starts the level music; any other state plays its clip once; NONE plays
	/// nothing.
	/// </summary>
	public void setGameLevelSounds (GameManager.SoundState state) {
		SetUpSources ();
		if (state == GameManager.SoundState.NONE) {
			return;
		}
		if (state == GameManager.SoundState.GAMEPLAYSOUND) {
			if (gameplayMusic != null) {
				BackgroundSoundSource.clip = gameplayMusic;
			}
			if (!musicMuted && BackgroundSoundSource.clip != null) {
				BackgroundSoundSource.Play ();
			}
			return;
		}
		PlayOnce (Clip (stateSounds, (int)state));
	}

	public void playPlayerSound (int index) {
		SetUpSources ();
		AudioClip clip = Clip (playerSounds, index);
		if (soundMuted || clip == null) {
			return;
		}
		// A step that is already sounding is not restarted.
		if (playerSource.clip != clip || !playerSource.isPlaying) {
			playerSource.clip = clip;
			playerSource.Play ();
		}
	}

	public void playOtherSound (int index) {
		SetUpSources ();
		PlayOnce (Clip (otherSounds, index));
	}

	public void playHumanSound (int index) {
		SetUpSources ();
		PlayOnce (Clip (humanSounds, index));
	}

	public void stopRunSound () {
		SetUpSources ();
		playerSource.Stop ();
	}

	void PlayOnce (AudioClip clip) {
		if (!soundMuted && clip != null) {
			effectSource.PlayOneShot (clip);
		}
	}

	static AudioClip Clip (AudioClip[] clips, int index) {
		if (clips == null || index < 0 || index >= clips.Length) {
			return null;
		}
		return clips [index];
	}
}
