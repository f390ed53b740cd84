using UnityEngine;

[System.Serializable]
public class klik : MonoBehaviour 
{
	/// <summary>
	/// The canvas is named by its work's number, which ToonWerk shows enlarged.
	/// </summary>
	public virtual void OnMouseDown ()
	{
		webmuseum museum = (webmuseum) FindObjectOfType(typeof(webmuseum));
		
		museum.StartCoroutine(museum.ToonWerk(int.Parse(name)));
	}
}
