/*
 * Wraps one AudioSource: the static Play assigns backgroundScore1 and starts it only when nothing
 * is playing, and Stop halts it. Both need Start to have set instance first.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	
	public AudioClip backgroundScore1;
	
	public static Music instance;
	
	void Start()
	{
		instance = this;
	}
	
	void Update()
	{
		
	}
	
	private void FindClip1()
	{
		audio.clip = backgroundScore1;
	}
	
	private void PlayMusic()
	{
		instance.audio.Play();
	}
	
	private void StopMusic()
	{
		instance.audio.Stop();
	}
	
	public static void Play()
	{
		if(!instance.audio.isPlaying)
		{
			instance.FindClip1();
			instance.PlayMusic();
		}
	}
	
	public static void Stop()
	{
		instance.StopMusic();
	}
}
