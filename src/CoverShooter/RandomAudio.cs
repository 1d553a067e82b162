using UnityEngine;

namespace CoverShooter {
[RequireComponent (typeof (AudioSource))]
public class RandomAudio : MonoBehaviour {
	[UnityEngine.Tooltip("Array of possible audio clips to be played.")]
	public AudioClip[] Clips;							
	[UnityEngine.Tooltip("Should the clip selection happen during the object's awakening.")]
	public bool PlayOnAwake = true;						

	/// <summary>
	/// Picking in Awake lets the clip start before Start runs on any object.
	/// </summary>
	private void Awake()
	{
		if (PlayOnAwake) {
			Play();
		}
	}

	public void Play()
	{
		// Make sure it has things to play.
		if (Clips.Length == 0) {
			return;
		}
		
		// The int overload of Random.Range excludes its maximum, so with 3 clips the index is 0, 1
		// or 2.
		var audio = GetComponent<AudioSource>();

		// Make sure it has an audio point.
		if (audio == null) {
			return;
		}

		// Set new clip.
		audio.clip = Clips[Random.Range(0, Clips.Length)];

		// Play audio point.
		audio.Play();
	}
}
}
