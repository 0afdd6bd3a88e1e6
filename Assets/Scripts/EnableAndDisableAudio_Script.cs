/*
 * Manages two audio switches, sound effects and music, saved in PlayerPrefs under "GameSound" and
 * "GameMusic", where 1 means on and a missing key counts as on. Start restores the button sprites
 * and mute states from those keys. The button handlers flip the saved value, mute or unmute the
 * sources and swap the sprite. The unmute methods act only while the saved setting is on, so
 * callers cannot override the player's choice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnableAndDisableAudio_Script : MonoBehaviour
{
	public GameObject menuMusic_Prefab;
	public GameObject gameMusic_Prefab;
	public Image music_Image;
	public Image sound_Image;
	public Sprite sound_enable;
	public Sprite sound_disable;
	public Sprite music_enable;
	public Sprite music_disable;
	public AudioSource musicSource;
	public AudioSource carSoundSource;
	public AudioSource zombieSoundSource;

	public HomeScreenAnimation_Script homescreen_script;

	// Use this for initialization
	public void Start()
	{
		setSoundImage (PlayerPrefs.GetInt ("GameSound", 1));
		setMusicImage (PlayerPrefs.GetInt ("GameMusic", 1));
		// Unmuting first and then muting when off leaves the music matching the preference,
		// whatever mute state the scene started with.
		unmuteMusic ();
		if (PlayerPrefs.GetInt ("GameMusic", 1) != 1) {
			muteMusic ();
		}
		if (PlayerPrefs.GetInt ("GameSound", 1) != 1) {
			muteCarSound ();
		}
	}

	public void soundButtonClicked ()
	{
		int gameSoundKey = PlayerPrefs.GetInt ("GameSound", 1);
		// Any saved value other than 1 counts as off, so toggling from 2 stores 1.
		if (gameSoundKey == 1) {
			gameSoundKey = 0;
			carSoundSource.mute = true;
			zombieSoundSource.mute = true;
		} else {
			gameSoundKey = 1;
			carSoundSource.mute = false;
			zombieSoundSource.mute = false;
		}
		PlayerPrefs.SetInt ("GameSound", gameSoundKey);
		setSoundImage (gameSoundKey);
	}

	public void musicButtonClicked ()
	{
		int gameMusicKey = PlayerPrefs.GetInt ("GameMusic", 1);
		if (gameMusicKey == 1) {
			gameMusicKey = 0;
			
			musicSource.mute = true;
		} else {
			gameMusicKey = 1;
			
			musicSource.mute = false;
		}
		PlayerPrefs.SetInt ("GameMusic", gameMusicKey);
		setMusicImage (gameMusicKey);
	}

	void setSoundImage (int gameSound)
	{
		if (gameSound == 1) {
			sound_Image.sprite = sound_enable;
		} else {
			sound_Image.sprite = sound_disable;
		}
	}

	public void setMusicImage (int gameMusic)
	{
		if (gameMusic == 1) {
			music_Image.sprite = music_enable;
		} else {
			music_Image.sprite = music_disable;
		}
	}

	/// <summary>
	/// Leaves PlayerPrefs untouched, so unmuteCarSound can restore the sound later when the setting
	/// is on.
	/// </summary>
	public void muteCarSound ()
	{
		carSoundSource.mute = true;
		zombieSoundSource.mute = true;
	}

	public void unmuteCarSound ()
	{
		if (PlayerPrefs.GetInt ("GameSound", 1) == 1) {
			carSoundSource.mute = false;
			zombieSoundSource.mute = false;
		}
	}

	public void muteMusic(){
		musicSource.mute = true;
		music_Image.sprite = music_disable;
	}

	public void unmuteMusic(){
		if (PlayerPrefs.GetInt ("GameMusic", 1) == 1) {
			musicSource.mute = false;
			music_Image.sprite = music_enable;
		}
	}


}
