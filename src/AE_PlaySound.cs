/*
 * Plays the configured sound effect through the shared AudioManager whenever PlaySound is invoked.
 */
using UnityEngine;

public class AE_PlaySound : MonoBehaviour
{
	public AudioManager.SoundType sound;

	public void PlaySound()
	{
		AudioManager.instance.PlaySoundEffect(sound);
	}
}
