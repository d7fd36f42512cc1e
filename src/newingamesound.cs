/*
 * Switches one AudioSource between a gameplay clip and three mode clips, replacing the clip and
 * restarting playback on each call; Start begins with the gameplay clip.
 */
using UnityEngine;

public class newingamesound : MonoBehaviour {
	
	
	public AudioClip gameplayaudio;
    
	public AudioClip t1;
    
    public AudioClip t2;
    
    
    public AudioClip t3;
    
   
	
	// Use this for initialization
	void Start ()
	{
	
		GamePlayAudio();
	}
	
	// Update is called once per frame
	void Update () {
		
	
		
	}
    
    void GamePlayAudio()
    {
    
    audio.volume = 1;
	audio.clip = gameplayaudio;
	audio.Play();
    
    }
	
	
    void TunnelAudio()
    {
    
    audio.volume = 1;
	audio.clip = t1;
	audio.Play();
    
    }
    
    void SideAudio()
    {
    audio.volume = 1;
	audio.clip = t2;
	audio.Play();
    }
    
    void AirAudio()
    {
    // The only clip played at 0.75 volume; the other methods set the volume back to 1.
    audio.volume = .75f;
	audio.clip = t3;
	audio.Play();
    }
    
    
    
    
	
	
}
