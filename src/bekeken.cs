using UnityEngine;

[System.Serializable]
public class bekeken : MonoBehaviour 
{
	private Color kleur;
	
	/// <summary>
	/// In VR the pointer is the centre of the view: the canvas looked at is the viewed work, named by
	/// its number, and lights up until the view leaves it.
	/// </summary>
	public virtual void OnMouseEnter ()
	{
		webmuseum.bekekenKunstwerk = int.Parse(name);
		
		kleur = GetComponent<Renderer>().material.color;
		GetComponent<Renderer>().material.color = new Color(kleur.r * 1.5f, kleur.g * 1.5f, kleur.b * 1.5f, kleur.a);
	}
	
	public virtual void OnMouseExit ()
	{
		webmuseum.bekekenKunstwerk = 0;
		
		GetComponent<Renderer>().material.color = kleur;
	}
}
