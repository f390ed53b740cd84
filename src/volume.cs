/*
 * Copies a UI slider's value into the global audio listener volume and saves it under the "volume"
 * preference key.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class volume : MonoBehaviour
{
	public GameObject fader;

	public volume()
	{
	}

	public virtual void stelVolume()
	{
		AudioListener.volume = ((Slider)fader.GetComponent(typeof(Slider))).value;
		PlayerPrefs.SetFloat("volume", ((Slider)fader.GetComponent(typeof(Slider))).value);
	}

	public virtual void Main()
	{
	}
}
