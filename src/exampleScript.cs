/*
 * When space is pressed, sets the fadeInOut component on OVRCameraController to load level 0 and
 * raises its changeLevelFade flag.
 */
using UnityEngine;

[System.Serializable]
public class exampleScript : MonoBehaviour 
{
	public Transform OVRCameraController;
	
		
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// GetKeyDown is true only in the frame of the press, so holding space does not repeat it.
		if(Input.GetKeyDown("space"))
		{
			((fadeInOut) OVRCameraController.GetComponent(typeof(fadeInOut))).levelToLoad = 0;
			((fadeInOut) OVRCameraController.GetComponent(typeof(fadeInOut))).changeLevelFade = true;
		}

	}
}
