using UnityEngine;

namespace slots {
public class scr_play_sound : MonoBehaviour {

	//plays sound at volume 1 with the given audioclip
	public void PlaySound(AudioClip clip){
        // A new AudioSource is added on each call and removed once its clip has played.
        AudioSource audiosource = gameObject.AddComponent<AudioSource>();
        audiosource.clip = clip;
        audiosource.Play();
        Destroy(audiosource, clip.length);
	}

	//plays clip at volume you set
	public void PlaySoundAtVolume(AudioClip clip, float volume = 1){
        AudioSource audiosource = gameObject.AddComponent<AudioSource>();
        audiosource.clip = clip;
		audiosource.volume = volume;
        audiosource.Play();
        Destroy(audiosource, clip.length);
	}

	//plays clip at 1/2 volume
	public void PlaySoundAtHalfVolume(AudioClip clip){
        AudioSource audiosource = gameObject.AddComponent<AudioSource>();
        audiosource.clip = clip;
		audiosource.volume = 0.5f;
        audiosource.Play();
        Destroy(audiosource, clip.length);
	}
}
}
