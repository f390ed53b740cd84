// Builds in code the scene that the Unity editor would hold, for level 0 "Museum", 1 "Dungeon" and
// 2 "Secret garden": the same objects in each; the scripts give each room its own walls.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build makes one level's objects and wires them into the scripts; Museum hands it to
/// Engine.Begin, which calls it for level 0 and again after each level load, on an emptied object
/// list.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The index is the level number, as used by Application.LoadLevel(string) and by Museum's
	/// level line.
	/// </summary>
	public static readonly string[] levels = { "Museum", "Dungeon", "Secret garden" };

	/// <summary>
	/// Square textures, 256 pixels unless another size is given; the name is what the state lines
	/// print.
	/// </summary>
	static Texture2D Texture(string name, int size = 256) => new Texture2D(size, size) { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The texture goes on the renderer's material; when it is left null, the state line has no
	/// texture part.
	/// </summary>
	static GameObject WithRenderer(string name, Transform parent = null, Texture texture = null)
	{
		var g = Make(name, parent);
		g.AddComponent<Renderer>().material.mainTexture = texture;
		return g;
	}

	// A world-space button: a Text and an Image child, and a KnopGeklikt that the click calls.
	static GameObject Knop(string name, Transform parent, GameObject scriptHouder, System.Func<KnopGeklikt, UnityEngine.Events.UnityAction> action)
	{
		var g = Make(name, parent);
		var button = g.AddComponent<Button>();
		Make("Text", g.transform).AddComponent<Text>();
		Make("Image", g.transform).AddComponent<Image>();
		var knop = g.AddComponent<KnopGeklikt>();
		knop.scriptHouder = scriptHouder;
		// action(knop) binds the chosen KnopGeklikt method to this button's own component, so each
		// button calls its own instance; with k => k.hoofdMenu, a click calls hoofdMenu.
		button.onClick.AddListener(action(knop));
		return g;
	}

	public static void Build(bool vr)
	{
		// Named scriptHouder so that Museum can find it and tell a new level by a new object.
		var houder = Make("scriptHouder");
		var museum = houder.AddComponent<webmuseum>();
		museum.VRmode = vr;
		// Every public Texture2D field of webmuseum gets a texture named after the field;
		// HelpPagina1 and HelpPagina2, used for P1 and P2 below, are filled here, so this loop
		// must come first.
		foreach (var field in typeof(webmuseum).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
			field.SetValue(museum, Texture(field.Name));
		museum.hamerTik = Clip("hamerTik");
		museum.bladerGeluid = Clip("bladerGeluid");
		// The sprite covers the whole 256 by 256 texture, so it prints with the name leeg and the
		// size 256x256.
		museum.leeg = Sprite.Create(Texture("leeg"), new Rect(0, 0, 256, 256), new Vector2(0.5f, 0.5f));

		museum.doek = WithRenderer("doek");
		museum.doek.GetComponent<Renderer>().material.color = new Color(0.6f, 0.6f, 0.6f, 1);
		museum.lijst = WithRenderer("lijst");
		museum.lijst2 = WithRenderer("lijst2");
		museum.alleWerken = Make("alleWerken");
		museum.alleLijsten = Make("alleLijsten");
		museum.P1 = WithRenderer("P1", null, museum.HelpPagina1);
		museum.P2 = WithRenderer("P2", null, museum.HelpPagina2);
		// The clips are set above, so P2's source gets bladerGeluid rather than null.
		museum.P2.AddComponent<AudioSource>().clip = museum.bladerGeluid;
		museum.reflectieBol = Make("reflectieBol").AddComponent<ReflectionProbe>();
		museum.geluidBron = Make("geluidBron").AddComponent<AudioSource>();
		museum.statusTekst = Make("statusTekst");
		Make("Text", museum.statusTekst.transform).AddComponent<Text>();

		var menu = museum.WSMenu = Make("WSMenu");
		museum.menuTitel = Make("menuTitel", menu.transform);
		museum.menuTitel.AddComponent<Text>();
		museum.hoofdMenu = Make("hoofdMenu", menu.transform);
		// Buttons are named by number: 1 to 6 here, 0 to 2 under omgeving, 0 to 8 in keuzeMenu and
		// 1 to 3 in settingsMenu; the same name under different parents gives different paths.
		for (int i = 1; i <= 6; i++)
			Knop(i.ToString(), museum.hoofdMenu.transform, houder, k => k.hoofdMenu);
		var omgeving = Make("omgeving", museum.hoofdMenu.transform);
		for (int i = 0; i <= 2; i++)
			Knop(i.ToString(), omgeving.transform, houder, k => k.veranderOmgeving);
		museum.keuzeMenu = Make("keuzeMenu", menu.transform);
		for (int i = 0; i <= 8; i++)
			Knop(i.ToString(), museum.keuzeMenu.transform, houder, k => k.PrintNaam);
		museum.navigatieMenu = Make("navigatieMenu", menu.transform);
		var plaatje = Make("plaatje", museum.navigatieMenu.transform);
		plaatje.AddComponent<Image>();
		plaatje.AddComponent<MenuPlaatje>().plaatje = Texture("besturing", 512);
		museum.settingsMenu = Make("settingsMenu", menu.transform);
		for (int i = 1; i <= 3; i++)
			Knop(i.ToString(), museum.settingsMenu.transform, houder, k => k.stelIn);
		museum.volumeSchuif = Make("volume", museum.settingsMenu.transform);
		var schuif = museum.volumeSchuif.AddComponent<Slider>();
		var volume = museum.volumeSchuif.AddComponent<volume>();
		volume.fader = museum.volumeSchuif;
		// The slider's value is not passed on; stelVolume is called on every change.
		schuif.onValueChanged.AddListener(value => volume.stelVolume());
		museum.creditsMenu = Make("creditsMenu", menu.transform);
		Make("Text", museum.creditsMenu.transform).AddComponent<Text>();
		museum.KnopPijltjes = Make("KnopPijltjes", menu.transform);
		Knop("vorige", museum.KnopPijltjes.transform, houder, k => k.vorigePagina);
		Knop("volgende", museum.KnopPijltjes.transform, houder, k => k.volgendePagina);
		museum.KnopHome = Knop("KnopHome", menu.transform, houder, k => k.homeMenu);
		// Every page except hoofdMenu starts hidden, and the menu as a whole is shown only in VR.
		foreach (var page in new[] { museum.keuzeMenu, museum.navigatieMenu, museum.settingsMenu, museum.creditsMenu, museum.KnopPijltjes })
			page.SetActive(false);
		menu.SetActive(vr);

		var speler = Make("Speler", null, 0, 1, 0);
		// Always on the ground, since nothing in this code changes it.
		speler.AddComponent<CharacterController>().isGrounded = true;
		speler.AddComponent<AudioSource>();
		var stappen = new[] { Clip("stap1"), Clip("stap2"), Clip("stap3") };
		// VR uses voetstap and the desktop uses FPSPlayer, both with the same three step clips.
		if (vr)
			speler.AddComponent<voetstap>().walkSounds = stappen;
		else
			speler.AddComponent<FPSPlayer>().walkSounds = stappen;
		// The rig starts where the player does and follows it; the same rig transform also goes to
		// exampleScript, wallFader and webmuseum.
		var rig = Make("OVRCameraController", null, 0, 1, 0);
		var camera = rig.AddComponent<Camera>();
		rig.AddComponent<fadeInOut>().zwart = Texture("zwart");
		rig.AddComponent<FollowTransform>().targetTransform = speler.transform;
		rig.AddComponent<exampleScript>().OVRCameraController = rig.transform;
		speler.AddComponent<wallFader>().OVRCameraController = rig.transform;
		museum.OVRCameraController = rig.transform;

		var hologram = WithRenderer("hologram", null, Texture("hologram"));
		// Placed, then hidden: both triggers below share this one hologram and its AudioSource.
		hologram.transform.position = new Vector3(5, 2, 5);
		hologram.AddComponent<AudioSource>();
		hologram.AddComponent<Draai>().cameraToLookAt = camera;
		hologram.SetActive(false);
		foreach (var persoon in new[] { "Cornelis", "Catharina" })
		{
			// Both triggers stand at the same spot and differ only in their clips, which are named
			// after the person with NL and EN.
			var trigger = Make(persoon, null, 5, 0, 4);
			trigger.AddComponent<Collider>();
			var activeer = trigger.AddComponent<Activeer>();
			activeer.hologram = hologram;
			activeer.oren = hologram.GetComponent<AudioSource>();
			activeer.scriptHouder = houder;
			activeer.geluid = Clip(persoon + " NL");
			activeer.geluid2 = Clip(persoon + " EN");
			activeer.knetter = Clip("knetter");
		}
		var muur = Make("Muur", null, -10, 0, 0);
		muur.tag = "Fade";
		muur.AddComponent<Collider>();

		var waterVlak = WithRenderer("water", null, Texture("golven"));
		waterVlak.AddComponent<water>();
		var spiegel = Make("reflectieCamera", null, 0, -1, -5);
		spiegel.AddComponent<Camera>();
		// The reflection camera is given the water plane's transform as its plane.
		spiegel.AddComponent<ObliqueNear>().plane = waterVlak.transform;
	}
}
