/*
 * Awake stores the latest instance; the clip plays and stops on the AudioSource of the same
 * object.
 */
using UnityEngine;

/// <summary>
/// Plays the menu music.
/// </summary>
public class GameHandler : MonoBehaviour
{
	public static GameHandler instance;
	public AudioClip _MenuClip;

	void Awake()
	{
		instance = this;
	}

	public void PlayMenuClip()
	{
		audio.clip = _MenuClip;
		audio.Play();
	}

	public void StopMenuClip()
	{
		audio.Stop();
	}
}
