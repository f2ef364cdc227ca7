using UnityEngine;
using System.Collections;

/// <summary>
/// Plays back the first microphone through this object's AudioSource.
/// </summary>
public class SoundFun : MonoBehaviour
{
	AudioSource aud;
	public float gain;

	void Awake(){
		foreach (string device in Microphone.devices)
		{
			Debug.Log("Name: " + device);
		}
		aud = GetComponent<AudioSource>();
		// Records into a 10 second buffer at 44100 Hz that loops, so the live sound goes on, from
		// the first device. With no microphone there is nothing to record.
		if (Microphone.devices.Length > 0)
		{
			aud.clip = Microphone.Start(Microphone.devices[0], true, 10, 44100);
		}
	}

	IEnumerator Start()
	{

		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam | UserAuthorization.Microphone);
		if (Application.HasUserAuthorization(UserAuthorization.WebCam | UserAuthorization.Microphone))
		{
			aud.loop = true;
			aud.Play();
		}
	}

	/// <summary>
	/// Runs on the audio thread and scales every interleaved sample by gain.
	/// </summary>
	void OnAudioFilterRead(float[] data,int channels)
	{
		for (int i = 0; i < data.Length; ++i)
			data[i] = data[i] * gain;
	}

}
