/*
 * Button handlers that pass clicks on to the webmuseum component on scriptHouder. Several of them
 * parse the button's GameObject name with int.Parse, so those buttons need all-digit names or a
 * FormatException is thrown.
 */
using UnityEngine;

[System.Serializable]
public class KnopGeklikt : MonoBehaviour 
{
	public GameObject scriptHouder;
	
	/// <summary>
	/// Passes the number from the name to hangOp, then hides WSMenu.
	/// </summary>
	public virtual void PrintNaam ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).hangOp(int.Parse(name));

		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).WSMenu.SetActive(false);
	}
	
	public virtual void hoofdMenu ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).wisselMenu(int.Parse(name));
	}
	
	/// <summary>
	/// Fixed code 0 for the home menu.
	/// </summary>
	public virtual void homeMenu ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).wisselMenu(0);
	}
	
	/// <summary>
	/// Fixed code -1 for the previous page.
	/// </summary>
	public virtual void vorigePagina ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).wisselMenu(-1);
	}
	
	/// <summary>
	/// Fixed code 99 for the next page.
	/// </summary>
	public virtual void volgendePagina ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).wisselMenu(99);
	}
	
	public virtual void veranderOmgeving ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).veranderOmgeving(int.Parse(name));
	}
	
	public virtual void stelIn ()
	{
		((webmuseum)scriptHouder.GetComponent(typeof(webmuseum))).stelIn(int.Parse(name));
	}
}
