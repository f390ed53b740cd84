/*
 * Plays randomized footstep sounds from a coroutine started in Awake, while the attached
 * CharacterController is grounded and moving faster than 0.3. Each step picks a random clip,
 * varies the pitch and sets the volume from speed, then waits about one step length; otherwise it
 * rechecks next frame.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
[Serializable]
public class voetstap : MonoBehaviour
{
	public AudioClip[] walkSounds;

	public float pitchRandom;

	public float audioStepLength;

	public float tempoRandom;

	public voetstap()
	{
		pitchRandom = 0.05f;
		audioStepLength = 0.5f;
		tempoRandom = 0.025f;
	}

	public virtual void Awake()
	{
		StartCoroutine_Auto(PlayStepSounds());
	}

	public virtual IEnumerator PlayStepSounds()
	{
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		while (true)
		{
			if (characterController.isGrounded && characterController.velocity.magnitude > 0.3f)
			{
				GetComponent<AudioSource>().clip = walkSounds[UnityEngine.Random.Range(0, walkSounds.Length)];
				GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(1f - pitchRandom, 1f + pitchRandom);
				// Volume rises with speed: at 2 units/s it is 0.1 + 0.6 = 0.7, and at 3 or more it
				// is clamped to 1.
				GetComponent<AudioSource>().volume = Mathf.Clamp01(0.1f + characterController.velocity.magnitude * 0.3f);
				GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
				// With the defaults the wait falls between 0.475 and 0.525 seconds.
				yield return new WaitForSeconds(UnityEngine.Random.Range(audioStepLength - tempoRandom, audioStepLength + tempoRandom));
			}
			else
			{
				yield return null;
			}
		}
	}

	public virtual void Main()
	{
	}
}
