/*
 * Plays the clip in clips whose name matches, once, through the AudioSource on the same object.
 */
using UnityEngine;

/// <summary>
/// Plays the sound effects by name.
/// </summary>
public class SoundManager : MonoBehaviour {
	static SoundManager _instance = null;
	public static SoundManager instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType (typeof(SoundManager)) as SoundManager;
			}
			return _instance;
		}
	}

	public AudioClip[] clips;

	public void PlaySFX(string name)
	{
		// A name that matches no clip plays nothing; with duplicate names, the first clip in the
		// array plays.
		foreach (AudioClip clip in clips)
		{
			if (clip.name == name)
			{
				GetComponent<AudioSource>().PlayOneShot(clip);
				return;
			}
		}
	}
}
