using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public enum SoundType
	{
		PresentAwardSmall,
		PresentAwardMedium,
		PresentAwardLarge
	}

	public static AudioManager instance;

	/// <summary>
	/// One clip a sound type, in the order of SoundType; the art is blank placeholders.
	/// </summary>
	public AudioClip[] soundEffects = { new AudioClip(), new AudioClip(), new AudioClip() };

	AudioSource source;

	void Awake()
	{
		instance = this;
		source = GetComponent<AudioSource>();
	}

	public void PlaySoundEffect(SoundType type)
	{
		source.PlayOneShot(soundEffects[(int)type]);
	}
}
