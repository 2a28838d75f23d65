/*
 * Plays menu music and numbered sound effects, each gated by a PlayerPrefs switch that defaults to
 * on when unset. The Enable/Disable methods only write those switches, so they affect later Play
 * calls; audio already playing keeps going until a Stop method is called.
 */
using UnityEngine;

public class SoundEffectManagerScript : MonoBehaviour
{
	//Sources and clips are set on _SoundManager in the scene
	public AudioSource MenuMusic;
	public AudioSource GameMusic;
	public AudioSource Effects;
	//Numbered effects: 0 button click, 1 weapon throw, 2 blood splash, the others as the panels and the player ask
	public AudioClip[] EffectClips;

	public void PlayMenuMusic()
	{
		// The isPlaying check keeps a repeated call from restarting the track from its beginning.
		if (PlayerPrefs.GetInt("IsMusicSoundOn", 1) == 1 && !MenuMusic.isPlaying){
			MenuMusic.Play();
		}
	}

	public void StopMenuMusic()
	{
		MenuMusic.Stop();
	}

	public void StopGameMusic()
	{
		GameMusic.Stop();
	}

	public void PlayButtonClickEffect()
	{
		PlaySpecificEffect(0, false);
	}

	public void PlayThrowWeaponEffect()
	{
		PlaySpecificEffect(1, false);
	}

	public void PlayBloodSplashEffect()
	{
		PlaySpecificEffect(2, false);
	}

	public void PlayRandomEffect()
	{
		// Integer Random.Range excludes the upper bound, so with 5 clips it picks an index from 0
		// to 4.
		PlaySpecificEffect(Random.Range(0, EffectClips.Length), false);
	}

	public void PlaySpecificEffect(int number, bool loop)
	{
		if (PlayerPrefs.GetInt("IsEffectSoundOn", 1) == 1){
			if (loop){
				Effects.clip = EffectClips[number];
				Effects.loop = true;
				Effects.Play();
			}
			else{
				Effects.PlayOneShot(EffectClips[number]);
			}
		}
	}

	public void StopAllEffects()
	{
		Effects.Stop();
	}

	public void EnableDisableMusicSounds(bool on)
	{
		PlayerPrefs.SetInt("IsMusicSoundOn", on ? 1 : 0);
	}

	public void EnableDisableEffectSounds(bool on)
	{
		PlayerPrefs.SetInt("IsEffectSoundOn", on ? 1 : 0);
	}
}
