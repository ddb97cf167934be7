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
		AudioSource source = GetComponent<AudioSource>();
		// The music is not restarted when its clip already plays.
		if(source.clip!=menuClip || !source.isPlaying){
			source.clip = menuClip;
			source.loop = true;
			source.Play();
		}
	}
	public void changeBGClipforGamePlay(){
		AudioSource source = GetComponent<AudioSource>();
		if(source.clip!=gamePlayClip || !source.isPlaying){
			source.clip = gamePlayClip;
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
