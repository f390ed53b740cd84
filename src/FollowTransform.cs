/*
 * Each frame moves this object onto the target's position and, when faceForward is set, also
 * copies its forward direction.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour 
{
	public Transform targetTransform;
	public bool faceForward = false;
	
	private Transform thisTransform;
	
	public virtual void Start ()
	{
		// Cached here for Update, so Update assumes Start has run.
		thisTransform = transform;
	}
	
	public virtual void Update ()
	{
		thisTransform.position = targetTransform.position;
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
