/*
 * A singleton that adds two AudioSources in Awake: one for overlapping one-shot effects and one
 * that loops. It plays clips loaded by name from Resources Sound/, and a missing clip is skipped.
 * StopSound stops only the loop.
 */
using UnityEngine;

public class SoundManager : LMMonoSingleton<SoundManager>
{
	private AudioSource mEffectSource;
	private AudioSource mLoopSource;

	void Awake()
	{
		mEffectSource = gameObject.AddComponent<AudioSource>();
		mLoopSource = gameObject.AddComponent<AudioSource>();
		mLoopSource.loop = true;
	}

	public void PlaySound(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>("Sound/" + name);
		if (clip != null)
		{
			mEffectSource.PlayOneShot(clip);
		}
	}

	public void PlayLoopSound(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>("Sound/" + name);
		if (clip != null)
		{
			mLoopSource.clip = clip;
			mLoopSource.Play();
		}
	}

	public void StopSound()
	{
		mLoopSource.Stop();
	}
}
