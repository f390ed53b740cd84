/*
 * At start, builds a sprite from plaatje and puts it on the first Image found on this object or
 * its children.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MenuPlaatje : MonoBehaviour 
{
	public Texture2D plaatje;

	public virtual void Start ()
	{
		Image img = (Image)gameObject.GetComponentInChildren(typeof(Image));

		// Uses a fixed 128x128 region from the corner with a centred pivot, so plaatje must be at
		// least that size.
		img.sprite = Sprite.Create(plaatje, new Rect(0,0,128,128), new Vector2(0.5f, 0.5f));
	}
}
