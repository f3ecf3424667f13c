using UnityEngine;

/// <summary>
/// Music holder that persists across scene loads.
/// </summary>
public class MenuMusic : MonoBehaviour 
{	
	public AudioClip audioClip;
	
	void Awake()
	{
		DontDestroyOnLoad(this);		
	}
		
	public void SetAudioClip(AudioClip clip)
	{
		// is the same clip already playing?
		AudioSource soundSource = (AudioSource)GetComponent(typeof(AudioSource));
		if (soundSource != null)
		{
			// check the condition for a restart
			if ((clip == null) || (soundSource.clip == null) || (clip.name != soundSource.clip.name))
			{
				soundSource.clip = clip;
				soundSource.Play();
			}
		}
		audioClip = clip;
	}
}
