// Starts the example's museum for a test, as a player starts it, on the sample museum in stubs/web.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static Museum Start(bool vr = false, bool keepSettings = false)
	{
		if (!keepSettings)
			File.Delete("PlayerPrefs.txt");
		var folder = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(folder, "stubs", "web")))
			folder = Path.GetDirectoryName(folder);
		Environment.SetEnvironmentVariable("WWW_ROOT", Path.Combine(folder, "stubs", "web"));
		// A new start of the program: webmuseum's statics as they begin.
		webmuseum.menu = 1;
		webmuseum.status = "Initialiseren...";
		webmuseum.bekekenKunstwerk = 0;
		return new Museum(vr);
	}

	public static GameObject Find(string path) => GameObject.Find(path);
	public static string Text(string path) => ((Text)Find(path).GetComponentInChildren(typeof(Text))).text;
	public static Material Material(string path) => Find(path).GetComponent<Renderer>().material;
	public static string[] Works => Enumerable.Range(0, Find("alleWerken").transform.childCount).Select(i => Find("alleWerken").transform.GetChild(i).name).ToArray();
	public static void Press(string path) => Find(path).GetComponent<Button>().onClick.Invoke();
	public static bool Shows(string text) => Engine.gui.Any(call => call.Contains(text));
}
