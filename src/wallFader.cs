/*
 * Sets the fadeInOut fade flag on OVRCameraController while a collider tagged "Fade" enters this
 * trigger, and clears it on exit.
 */
using UnityEngine;

[System.Serializable]
public class wallFader : MonoBehaviour 
{
	public Transform OVRCameraController;
	
	
	public virtual void Start ()
	{
		
	}

	public virtual void Update ()
	{

	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Fade")
			((fadeInOut) OVRCameraController.GetComponent(typeof(fadeInOut))).fade = true;
	}

	/// <summary>
	/// Any exiting collider tagged "Fade" clears the flag, even if another collider with that tag
	/// still overlaps.
	/// </summary>
	public virtual void OnTriggerExit (Collider other)
	{
		if(other.tag == "Fade")
			((fadeInOut) OVRCameraController.GetComponent(typeof(fadeInOut))).fade = false;
	}
}
