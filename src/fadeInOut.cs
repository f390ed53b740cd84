using UnityEngine;

[System.Serializable]
public class fadeInOut : MonoBehaviour 
{
	public bool fade = false;
	public bool changeLevelFade = false;
	public int levelToLoad = 0;
	private float fadeSpeed = 1.0f;
	public Texture2D zwart;
	
	private float alpha = 0.0f;
	
	/// <summary>
	/// While fade or changeLevelFade is set the screen goes to black in 1 / fadeSpeed seconds, otherwise
	/// it clears again; once black with changeLevelFade set, levelToLoad is loaded.
	/// </summary>
	public virtual void Update ()
	{
		if (fade || changeLevelFade)
			alpha = Mathf.Clamp01(alpha + fadeSpeed * Time.deltaTime);
		else
			alpha = Mathf.Clamp01(alpha - fadeSpeed * Time.deltaTime);
		
		if (changeLevelFade && alpha == 1.0f)
		{
			changeLevelFade = false;
			Application.LoadLevel(levelToLoad);
		}
	}
	
	public virtual void OnGUI ()
	{
		if (alpha > 0.0f)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), zwart);
			GUI.color = Color.white;
		}
	}
}
