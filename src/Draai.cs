/*
 * Turns this object each frame to face the camera around its vertical axis only.
 */
using UnityEngine;

[System.Serializable]
public class Draai : MonoBehaviour 
{
	public Camera cameraToLookAt;
	
	public virtual void Update ()
	{
		var v = cameraToLookAt.transform.position - transform.position;
		
		// The look target becomes (camera x, own y, camera z), so the object never tilts.
		v.x = v.z = 0.0f;
		
		transform.LookAt(cameraToLookAt.transform.position - v);
	}
}
