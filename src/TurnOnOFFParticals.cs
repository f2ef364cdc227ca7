/*
 * Plays the attached particle system whenever the object is enabled and stops it when disabled,
 * once Awake has cached it and turned off its play-on-awake.
 */
using UnityEngine;

public class TurnOnOFFParticals : MonoBehaviour
{

	private ParticleSystem ps;
	private ParticleSystem.EmissionModule em;
	private ParticleSystem.MainModule mm;
    void OnEnable()
    {
        ps.Play();
    }

    void OnDisable()
    {
        ps.Stop();
    }

    void Awake()
    {
        if (gameObject.activeSelf == true)
        {
            ps = GetComponent<ParticleSystem>();
            em = ps.emission;
			mm = ps.main;
			mm.playOnAwake = false;
        }
    }
}
