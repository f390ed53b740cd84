/*
 * Plays randomized footstep sounds from a coroutine that Awake starts and that never ends. Each
 * time the CharacterController is grounded and moving, it plays one step and then waits about one
 * step length.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FPSPlayer : MonoBehaviour 
{
	public AudioClip[] walkSounds;
	 
	public float pitchRandom = 0.05f;
	 
	public float audioStepLength= 0.5f;
	 
	public float tempoRandom = 0.025f;
	 
	public virtual void Awake ()
	{
		StartCoroutine(PlayStepSounds());
	}
	 
	public virtual IEnumerator PlayStepSounds ()
	{
		CharacterController player = (CharacterController)GetComponent(typeof(CharacterController));
		
		for(;;)
		{
			while (true)
			{
				// Speeds of 0.3 or less count as standing still.
				if (player.isGrounded && (player.velocity.magnitude > 0.3f))
				{
					// walkSounds must not be empty; the integer Range excludes its upper bound, so
					// any clip can be picked.
					GetComponent<AudioSource>().clip = walkSounds[UnityEngine.Random.Range(0, walkSounds.Length)];
					GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(1.0f - pitchRandom, 1.0f + pitchRandom);
					// Louder with speed: 2.5 gives 0.5, and 5 or more is capped at 1.
					GetComponent<AudioSource>().volume = Mathf.Clamp01(player.velocity.magnitude*0.2f);
					GetComponent<AudioSource>().PlayOneShot (GetComponent<AudioSource>().clip);
					// With the defaults, this waits between 0.475 and 0.525 seconds.
					yield return new WaitForSeconds(UnityEngine.Random.Range(audioStepLength - tempoRandom, audioStepLength + tempoRandom));
				}
				else
				{
					// Checks again on the next frame.
					yield return null;
				}
			}
		}
	}
}
