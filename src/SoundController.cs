using UnityEngine;

/// <summary>
/// Plays the looping background music and the button sounds. It lives on across scenes: the Menu
/// scene brings it, and the controllers destroy it on the way back to the menu.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioClip menuClip, gamePlayClip, buttonClip, buttonBulletClip;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	public void changeBGClipforMenus(){
		changeBGClip(menuClip);
	}
	public void changeBGClipforGamePlay(){
		changeBGClip(gamePlayClip);
	}
	// The looping music is switched to the clip, and not restarted when that clip already plays.
	void changeBGClip(AudioClip clip){
		AudioSource source = GetComponent<AudioSource>();
		if(source.clip!=clip || !source.isPlaying){
			source.clip = clip;
			source.loop = true;
			source.Play();
		}
	}
	public void playButtonsSound(){
		GetComponent<AudioSource>().PlayOneShot(buttonClip);
	}
	public void playButtonBulletSound(){
		GetComponent<AudioSource>().PlayOneShot(buttonBulletClip);
	}
}
