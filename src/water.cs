/*
 * Each frame, scales the material's main texture by cosine and sine of time, making a slow wobble
 * within 2% of its size.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public class water : MonoBehaviour
{
	public water()
	{
	}

	public virtual void Update()
	{
		float x = Mathf.Cos(Time.time) * 0.02f + 1;
		float y = Mathf.Sin(Time.time) * 0.02f + 1;
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(x, y));
	}

	public virtual void Main()
	{
	}
}
