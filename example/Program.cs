// Plays Unity's part: builds the scene, runs its frames at 60 a second, takes one command a line
// and prints what a player would see and hear change. `--vr` starts the VR museum.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;

/// <summary>
/// Keeps what it last printed and reports only differences: commands and Changes add lines to
/// output, and Changes compares the scene with seen, screen and the numbers last printed.
/// </summary>
public class Museum
{
	/// <summary>
	/// Lines gathered from commands and from Changes; Changes returns them and empties the buffer,
	/// so each line is printed once.
	/// </summary>
	readonly StringBuilder output = new StringBuilder();
	/// <summary>
	/// Maps each visible object's path key to the state last printed for it; a key that is missing
	/// from the next scan is printed with "-" and removed.
	/// </summary>
	readonly Dictionary<string, string> seen = new Dictionary<string, string>();
	List<string> screen = new List<string>();
	int recentred;
	/// <summary>
	/// The scriptHouder found last time; each level build makes a new one, so a different object
	/// means a level was loaded.
	/// </summary>
	GameObject holder;
	/// <summary>
	/// Both start at -1 so that the first Changes prints them, since Engine.Begin sets the volume
	/// to 1 and the ambient light to black.
	/// </summary>
	float ambient = -1, master = -1;
	/// <summary>
	/// The target of the last look command; it gets OnMouseExit when the view moves to another
	/// object.
	/// </summary>
	GameObject looked;

	public static void Main(string[] args)
	{
		var museum = new Museum(args.Contains("--vr"));
		Console.Write(museum.Changes());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(museum.Do(line));
	}

	public Museum(bool vr)
	{
		// Builds level 0 at once; the same lambda builds each level loaded later, and vr is
		// captured so every level keeps the mode.
		Engine.Begin(level => Scene.Build(vr), Scene.levels);
		// A second of frames lets Start and the first updates run before the opening state is
		// printed.
		Frames(60);
	}

	static GameObject Player => GameObject.Find("Speler");

	// The player walks on at its speed; the frames stop when the game quits.
	void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			// Looked up each frame, since a level load replaces Speler. The controller only holds
			// a velocity, so the position is advanced here: walk 3 moves 3 / 60 = 0.05 a frame,
			// which is 3 units a second.
			var controller = Player.GetComponent<CharacterController>();
			Player.transform.position = Player.transform.position + controller.velocity * Time.deltaTime;
			Engine.Frame();
		}
	}

	// Each command of the line in a frame of its own, then a second of frames.
	public string Do(string line)
	{
		// Empty pieces are skipped, so "key e;; wait 2" runs two commands.
		foreach (var command in line.Split(';').Select(c => c.Trim()).Where(c => c.Length > 0))
		{
			Command(command);
			// Keys, buttons and the click are cleared at the end of every frame, so the scripts
			// see each command in exactly one frame.
			Frames(1);
		}
		Frames(60);
		return Changes();
	}

	void Command(string command)
	{
		string verb = command.Split(' ')[0], rest = command.Substring(verb.Length).Trim();
		// The last word of rest read as a number with "." as the decimal point, else 0: "slide
		// volume 0.5" gives 0.5, and "walk" gives 0.
		float number = float.TryParse(rest.Split(' ').Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0;
		bool onObject = verb is "press" or "mouse" or "look" or "enter" or "exit" or "slide";
		// For slide, the value is the last word and the path is everything before it; other verbs
		// take the whole rest as the path.
		string path = verb == "slide" && rest.Contains(' ') ? rest.Substring(0, rest.LastIndexOf(' ')) : rest;
		var target = onObject ? GameObject.Find(path) : null;
		if (onObject && target == null)
			output.AppendLine("no object " + path);
		else if (verb == "key")
			Engine.keys.Add(rest);
		else if (verb == "button")
			Engine.buttons.Add(rest);
		else if (verb == "click")
			Engine.click = rest;
		else if (verb == "press" && target.GetComponent<Button>() is Button button && button.interactable)
			button.onClick.Invoke();
		else if (verb == "slide")
			target.GetComponent<Slider>().value = number;
		else if (verb == "mouse")
			target.SendMessage("OnMouseDown");
		else if (verb == "look")
		{
			looked?.SendMessage("OnMouseExit");
			target.SendMessage("OnMouseEnter");
			looked = target;
		}
		else if (verb is "enter" or "exit")
		{
			string message = verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			target.SendMessage(message, Player.GetComponent<Collider>());
			Player.SendMessage(message, target.GetComponent<Collider>());
		}
		else if (verb == "walk")
			Player.GetComponent<CharacterController>().velocity = Player.transform.forward * number;
		else if (verb == "wait")
			Frames((int)(number * 60));
		else if (verb != "press")
			output.AppendLine("unknown command " + command);
	}

	/// <summary>
	/// Rounds to two decimals with no trailing zeros, and a result of -0 becomes 0: -0.004 prints
	/// "0", 1.5 prints "1.5" and 2.0 prints "2".
	/// </summary>
	static string F(float f) => (MathF.Round(f, 2) is float r && r != 0 ? r : 0).ToString("0.##", CultureInfo.InvariantCulture);
	static string F(Vector3 v) => F(v.x) + " " + F(v.y) + " " + F(v.z);
	static string F(Color c) => F(c.r) + " " + F(c.g) + " " + F(c.b) + " " + F(c.a);

	static string State(GameObject g)
	{
		var t = g.transform;
		var state = new StringBuilder($"at {F(t.position)}");
		// Compares the printed text, so a facing or scale within rounding of the default is left
		// out.
		if (F(t.forward) != "0 0 1")
			state.Append($" facing {F(t.forward)}");
		if (F(t.localScale) != "1 1 1")
			state.Append($" scale {F(t.localScale)}");
		if (g.GetComponent<Renderer>()?.material is Material m)
		{
			// The texture scale and colour are printed even when the material has no texture.
			var scale = m.GetTextureScale("_MainTex");
			if (m.mainTexture != null)
				state.Append($"; texture {m.mainTexture.name} {m.mainTexture.width}x{m.mainTexture.height}");
			state.Append($"; offset {F(m.mainTextureOffset.x)} {F(m.mainTextureOffset.y)} scale {F(scale.x)} {F(scale.y)} colour {F(m.color)}");
		}
		if (g.GetComponent<Text>() is Text text)
			state.Append($"; text \"{text.text.Replace("\n", " | ")}\" colour {F(text.color)}");
		if (g.GetComponent<Image>() is Image image)
			state.Append($"; sprite {image.sprite?.name} {F(image.sprite?.rect.width ?? 0)}x{F(image.sprite?.rect.height ?? 0)}");
		if (g.GetComponent<Button>() is Button button && !button.interactable)
			state.Append("; disabled");
		if (g.GetComponent<Slider>() is Slider slider)
			state.Append($"; value {F(slider.value)}");
		return state.ToString();
	}

	// What changed since the last time: the level, the visible objects, the screen, the sounds.
	public string Changes()
	{
		if (GameObject.Find("scriptHouder") != holder)
		{
			holder = GameObject.Find("scriptHouder");
			output.AppendLine("level " + Application.loadedLevel + " " + Scene.levels[Application.loadedLevel]);
		}
		var visible = new Dictionary<string, string>();
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			string path = Engine.PathOf(g), key = path;
			// Objects with the same path are told apart by their order in Engine.objects: the
			// second becomes "path #2" and the third "path #3".
			for (int i = 2; visible.ContainsKey(key); i++)
				key = path + " #" + i;
			visible[key] = State(g);
		}
		var hidden = seen.Keys.Except(visible.Keys).ToList();
		foreach (var gone in hidden)
		{
			// Only the top of a hidden subtree is printed: if WSMenu and WSMenu/hoofdMenu both
			// vanish, the child's parent path is in hidden, so only "- WSMenu" appears.
			if (!hidden.Contains(gone.Substring(0, Math.Max(0, gone.LastIndexOf('/')))))
				output.AppendLine("- " + gone);
			seen.Remove(gone);
		}
		foreach (var (path, state) in visible.Where(v => !seen.TryGetValue(v.Key, out var old) || old != v.Value))
			output.AppendLine(path + ": " + (seen[path] = state));
		// Any difference in the GUI calls reprints the whole screen list.
		if (!Engine.gui.SequenceEqual(screen))
		{
			screen = Engine.gui.ToList();
			output.AppendLine("screen:");
			screen.ForEach(call => output.AppendLine("  " + call));
		}
		foreach (var source in Engine.objects.Select(g => g.GetComponent<AudioSource>()).Where(s => s != null && s.played.Count > 0))
		{
			output.AppendLine($"sound {Engine.PathOf(source.gameObject)}: {string.Join(", ", source.played)} (volume {F(source.volume)}, pitch {F(source.pitch)})");
			// Cleared after printing so that each play is reported once.
			source.played.Clear();
		}
		// Only the red channel of the ambient light is compared and printed.
		if (RenderSettings.ambientLight.r != ambient)
			output.AppendLine("ambient light " + F(ambient = RenderSettings.ambientLight.r));
		if (AudioListener.volume != master)
			output.AppendLine("master volume " + F(master = AudioListener.volume));
		if (InputTracking.recentred != recentred)
			output.AppendLine("view recentred " + (recentred = InputTracking.recentred));
		string changes = output.ToString();
		output.Clear();
		return changes;
	}
}
