using UnityEngine;

/// <summary>
/// Button click and menu music, each played only when its setting in Constants is on. Sits on the
/// object that holds Fading.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource buttonClickSound;
	public AudioSource mainMenuMusic;

	public void ButtonClick()
	{
		if (Constants.isSoundOn())
		{
			buttonClickSound.Play();
		}
	}

	public void PlayMainMenuMusic()
	{
		if (Constants.isMusicOn())
		{
			mainMenuMusic.Play();
		}
	}
}
