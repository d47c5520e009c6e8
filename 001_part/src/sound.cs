/*
 * Plays all music and effects through one AudioSource on an object kept across scene loads.
 * Effects use PlayOneShot and are skipped when userData.IsSFX is false. Music is set as the
 * source's clip and plays only when userData.IsBGM is true. Stopping music is a fade: isFadeOut is
 * set, and Update lowers the volume each frame until it stops the source.
 */
using UnityEngine;

public class sound : MonoBehaviour {
	userData userData;
	
	public AudioClip bgmLobby;
	public AudioClip bgmIngame;
	public AudioClip bgmResult;

	public AudioClip sfxBtnClick;
	public AudioClip sfxClockItem;
	public AudioClip sfxPointPress;
	public AudioClip sfxPaintPress;
	public AudioClip sfxTimer;
	public AudioClip sfxItemIconCreate;
	public AudioClip bgmClear;
	public AudioClip bgmFail;
	public AudioClip sfxIncorrect;

	public AudioClip sfxClockIn;

	public AudioClip sfxGalleryOpen;

	AudioSource audioSource;
	public bool isFadeOut;
	float timer;
	float volumeValue;

	// Use this for initialization
	public void Start () {
		// Keeps this object through scene changes, so later scenes can still find it by the name
		// "_sound".
		DontDestroyOnLoad (this.gameObject);
		userData = GameObject.Find ("_var").GetComponent("userData") as userData;
		audioSource = GetComponent (typeof(AudioSource)) as AudioSource;
		isFadeOut = false;
		timer = 0;
		volumeValue = 0.8f;
	}
	
	/// <summary>
	/// The fade runs per frame, not per second. Starting from 0.8, the volume is multiplied by 0.9
	/// each frame and drops to 0.03 or below after 32 frames, about half a second at 60 frames per
	/// second. timer only adds up the elapsed seconds for the print.
	/// </summary>
	public void Update(){
		if (isFadeOut == true) {
			audioSource.volume = audioSource.volume * 0.9f;
			timer = timer + Time.deltaTime;
			if (audioSource.volume <= 0.03f) {
				audioSource.Stop();
				print (timer);
				isFadeOut = false;
			}
		}
	}

	public void PlaySfxBtnPoint(){
		if (!userData.IsSFX ()) return;
		// Volume belongs to the whole source, so this also resets the level of any music playing
		// or fading on it.
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxPointPress);
	}

	public void PlaySfxGalleryOpen(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxGalleryOpen);
	}

	public void PlaySfxBtnPaint(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxPaintPress);
	}
	public void PlaySfxTimer(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxTimer);
	}
	public void PlaySfxItemIconCreate(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxItemIconCreate);
	}
	public void PlaySfxBtnClick(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxBtnClick);
	}
	public void PlaySfxClockItem(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxClockItem);
	}
	public void PlaySfxClockIn(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxClockIn);
	}

	public void SoundFadeOut(){
		isFadeOut = true;
	}
	
	public void PlaySfxIncorrect(){
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (sfxIncorrect);
	}
	public void PlaySfxClear(){
		// The source is stopped and the fade is cancelled before the SFX check, so the music ends
		// even when effects are off.
		isFadeOut = false;
		audioSource.Stop ();
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (bgmClear);
	}
	public void PlaySfxFail(){
		isFadeOut = false;
		audioSource.Stop ();
		if (!userData.IsSFX ()) return;
		audioSource.volume = volumeValue;
		audioSource.PlayOneShot (bgmFail);
	}

	public void PlayBgm(string typeString) {
		// The source is stopped in every case, and an unknown typeString keeps the previous clip,
		// so with music off this call only silences it.
		audioSource.Stop ();
		switch (typeString) {	
		case "lobby":
			audioSource.clip = bgmLobby;
			break;
		case "ingame":
			audioSource.clip = bgmIngame;
			break;
		case "result":
			audioSource.clip = bgmResult;
			break;
		}
		if(userData.IsBGM() == true) {
			isFadeOut = false;
			audioSource.volume = 0.8f;
			audioSource.Play ();
		}
	}
	
	public void StopBgm() {
		isFadeOut = true;
	}
	
	public bool IsPlaying() {
		return audioSource.isPlaying;
	}
}
