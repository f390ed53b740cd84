/*
 * Shows a hologram and plays a crackle plus a spoken clip when something enters this object's
 * trigger, and hides it and stops the audio on exit. The object's name picks which part of the
 * hologram texture is shown and which greeting goes to the webmuseum status line. The language
 * comes from the webmuseum taal value. Any other name still shows the hologram with its current
 * offset, but sends no text.
 */
using UnityEngine;

[System.Serializable]
public class Activeer : MonoBehaviour 
{
	public GameObject hologram;
	public AudioClip geluid;
	public AudioClip geluid2;
	public AudioClip knetter;
	public AudioSource oren;
	/// <summary>
	/// Must carry a webmuseum component, which is looked up again on each use.
	/// </summary>
	public GameObject scriptHouder;
	
	public virtual void OnTriggerEnter ()
	{
		// Lets this source ignore AudioListener.volume, so the greeting plays at its own volume.
		oren.ignoreListenerVolume = true;
		
		Vector2 offset;
		
		if (transform.name == "Cornelis")
		{
			offset = hologram.GetComponent<Renderer>().material.mainTextureOffset;
			
			// An x offset of 0 versus 0.5 shifts the texture by half its width, which selects
			// which part of the image faces the viewer.
			offset.x = 0.0f;
			
			hologram.GetComponent<Renderer>().material.mainTextureOffset = offset;
			
			// A taal value of 0 picks the Dutch text; any other value picks English.
			if (((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).taal == 0)
			{
				((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).updateStatus("Mijn naam is Cornelis de Graeff. Ik ben sinds 1643 de burgemeester van Amsterdam. Johan de Witt is een aangetrouwde neef van mij. Welkom in het virtuele museum.");
			}
			else
			{
				((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).updateStatus("My name is Cornelis de Graeff. Since the year 1643, I am the mayor of Amsterdam. Welcome to the virtual reality museum.");
			}
		}
		else if (transform.name == "Catharina")
		{
			offset = hologram.GetComponent<Renderer>().material.mainTextureOffset;
			
			offset.x = 0.5f;
			
			hologram.GetComponent<Renderer>().material.mainTextureOffset = offset;
			
			if (((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).taal == 0)
			{
				((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).updateStatus("Mijn naam is Catharina Hooft. Ik ben sinds mijn 18e getrouwd met Cornelis. P.C. Hooft is een neef van mij. Welkom in het virtuele museum.");
			}
			else
			{
				((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).updateStatus("My name is Catharina Hooft. I am married to Cornelis de Graeff, the mayor of Amsterdam. Welcome to the virtual reality museum.");
			}
		}
		
		hologram.SetActive(true);
		
		// Each PlayOneShot call layers its clip on this source, so the crackle and the voice
		// overlap.
		oren.PlayOneShot(knetter);
		
		// The same taal test as above, so the spoken clip matches the language of the status text.
		if (((webmuseum) scriptHouder.GetComponent(typeof(webmuseum))).taal == 0)
		{
			oren.PlayOneShot(geluid);
		}
		else
		{
			oren.PlayOneShot(geluid2);
		}
	}

	public virtual void OnTriggerExit ()
	{
		hologram.SetActive(false);
		
		// Stop also cuts off one-shot clips that are still playing on this source.
		oren.Stop();
	}
}
