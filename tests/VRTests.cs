/*
 * Tests the VR museum, started with Play.Start(vr: true), through its world-space WSMenu and the
 * Fire and Jump buttons. Menus, buttons and pages are found by path, so a hidden WSMenu makes
 * Play.Find return null. Button labels are read back through Labels. Settings carry from one start
 * to the next only when keepSettings is passed, which keeps PlayerPrefs.txt.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;
using Xunit;

public class VRTests
{
	/// <summary>
	/// Labels collects the first Text in or under each Button, in GetComponentsInChildren order:
	/// the menu itself first, then its children depth-first, leaving out inactive ones. The nine
	/// entries cover hoofdMenu's six numbered buttons and the three room buttons under omgeving.
	/// </summary>
	static string[] Labels(string menu) => Play.Find(menu).GetComponentsInChildren(typeof(Button)).Select(b => ((Text)b.GetComponentInChildren(typeof(Text))).text).ToArray();

	[Fact]
	public void V1_the_main_menu_is_labelled_in_the_stored_language()
	{
		Play.Start(vr: true);
		// With the stored settings deleted, the labels come in English.
		Assert.Equal(new[] { "Paintings & drawings", "Photos", "Temporary exhibitions", "Help", "Control layout", "Language & settings", "Museum hall", "Dungeon", "Secret garden" }, Labels("WSMenu/hoofdMenu"));
		// taal 0 is Dutch: the restart that keeps this setting labels the menu in Dutch.
		PlayerPrefs.SetInt("taal", 0);
		var shown = Play.Start(vr: true, keepSettings: true).Changes();
		Assert.Equal("VR museum", Play.Text("WSMenu/menuTitel"));
		Assert.Equal("Schilderijen & tekeningen", Labels("WSMenu/hoofdMenu")[0]);
		Assert.Equal("Geheime tuin", Labels("WSMenu/hoofdMenu")[8]);
		Assert.Equal("Tentoonstelling geopend", Play.Text("statusTekst"));
		// The desktop's ? button is drawn disabled in VR, 8 pixels from the right edge: 1242 + 30
		// + 8 = 1280.
		Assert.Contains("Button (disabled) [1242 8 30 30]: ?", shown);
	}

	[Fact]
	public void V2_the_menu_pages_through_a_category()
	{
		var museum = Play.Start(vr: true);
		// Fire2 hides the menu, so Find, which matches only active objects, returns null; a second
		// Fire2 shows it again.
		museum.Do("button Fire2");
		Assert.Null(Play.Find("WSMenu"));
		museum.Do("button Fire2");
		museum.Do("press WSMenu/hoofdMenu/1");
		// Buttons under hoofdMenu are named from 1 in label order: 1 paintings, 2 photos, 3
		// exhibitions, 4 help, 5 control layout and 6 settings.
		Assert.Equal("Paintings & drawings (1/2)", Play.Text("WSMenu/menuTitel"));
		Assert.Equal("Vermeer and Delft", Play.Text("WSMenu/keuzeMenu/1"));
		Assert.Equal("s1.jpg", Play.Find("WSMenu/keuzeMenu/1/Image").GetComponent<Image>().sprite.name);
		museum.Do("press WSMenu/KnopPijltjes/volgende");
		Assert.Equal("Paintings & drawings (2/2)", Play.Text("WSMenu/menuTitel"));
		Assert.Equal("Cityscapes", Play.Text("WSMenu/keuzeMenu/0"));
		// Page 2 holds one collection, so button 1 is blanked, made not interactable and given the
		// leeg sprite.
		Assert.Equal("", Play.Text("WSMenu/keuzeMenu/1"));
		Assert.False(Play.Find("WSMenu/keuzeMenu/1").GetComponent<Button>().interactable);
		Assert.Equal("leeg", Play.Find("WSMenu/keuzeMenu/1/Image").GetComponent<Image>().sprite.name);
		museum.Do("press WSMenu/KnopPijltjes/volgende");
		// Paging wraps: next from page 2 gives page 1, and previous from page 1 gives page 2.
		Assert.Equal("Paintings & drawings (1/2)", Play.Text("WSMenu/menuTitel"));
		museum.Do("press WSMenu/KnopPijltjes/vorige");
		Assert.Equal("Paintings & drawings (2/2)", Play.Text("WSMenu/menuTitel"));
		museum.Do("press WSMenu/KnopHome");
		Assert.Equal("VR museum", Play.Text("WSMenu/menuTitel"));
		museum.Do("press WSMenu/hoofdMenu/4");
		Assert.StartsWith("<b><color=#6699cc>INSTRUCTIONS", Play.Text("WSMenu/creditsMenu"));
		museum.Do("press WSMenu/KnopHome; press WSMenu/hoofdMenu/5");
		Assert.NotNull(Play.Find("WSMenu/navigatieMenu"));
		museum.Do("press WSMenu/KnopHome; press WSMenu/hoofdMenu/6");
		Assert.NotNull(Play.Find("WSMenu/settingsMenu/volume"));
	}

	[Fact]
	public void V3_a_choice_on_a_page_is_hung()
	{
		var museum = Play.Start(vr: true);
		museum.Do("press WSMenu/hoofdMenu/1");
		museum.Do("press WSMenu/KnopPijltjes/volgende");
		// Page 1, button 0: painting collection 9.
		museum.Do("press WSMenu/keuzeMenu/0");
		// A choice closes the menu, which is why each later choice first reopens it with Fire2,
		// and hangs that collection's single work.
		Assert.Null(Play.Find("WSMenu"));
		Assert.Equal(new[] { "1" }, Play.Works);
		Assert.Equal("dam1668.jpg", Play.Material("alleWerken/1").mainTexture.name);

		// A second choice while the exhibition downloads, a frame a step.
		museum.Do("button Fire2; press WSMenu/hoofdMenu/3");
		Play.Press("WSMenu/keuzeMenu/0");
		Engine.Frame();
		// Fire2 reopens the menu that the exhibition choice closed, before photos are picked.
		Engine.buttons.Add("Fire2");
		Engine.Frame();
		Play.Press("WSMenu/hoofdMenu/2");
		Engine.Frame();
		Play.Press("WSMenu/keuzeMenu/0");
		// The photo choice, made while the exhibition downloads, is refused in the status text.
		Assert.Equal("Try again in a moment.\nDownload in progress.", Play.Text("statusTekst"));
		museum.Do("wait 1");
		// After a further second the exhibition from the first choice hangs, the same four works
		// as at the start.
		Assert.Equal(new[] { "1", "2", "4", "5" }, Play.Works);
	}

	[Fact]
	public void V4_language_and_volume_are_set_and_kept_for_the_next_start()
	{
		var museum = Play.Start(vr: true);
		museum.Do("press WSMenu/hoofdMenu/6");
		museum.Do("slide WSMenu/settingsMenu/volume 0.3");
		// The slider sets AudioListener.volume at once.
		Assert.Equal(0.3f, AudioListener.volume);
		museum.Do("press WSMenu/settingsMenu/2");
		// settingsMenu/2 switches to Dutch, 1 back to English, and 3 sets Engine.quit.
		Assert.Equal("Foto's", Labels("WSMenu/hoofdMenu")[1]);

		museum = Play.Start(vr: true, keepSettings: true);
		Assert.Equal("Foto's", Labels("WSMenu/hoofdMenu")[1]);
		// After a restart with the settings kept, both the language and the volume come back, and
		// the slider opens at 0.3.
		Assert.Equal(0.3f, AudioListener.volume);
		museum.Do("press WSMenu/hoofdMenu/6");
		Assert.Equal(0.3f, Play.Find("WSMenu/settingsMenu/volume").GetComponent<Slider>().value);
		museum.Do("press WSMenu/settingsMenu/1");
		Assert.Equal("Photos", Labels("WSMenu/hoofdMenu")[1]);
		museum.Do("press WSMenu/hoofdMenu/6");
		museum.Do("press WSMenu/settingsMenu/3");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void V5_the_room_buttons_load_the_rooms()
	{
		var museum = Play.Start(vr: true);
		museum.Do("press WSMenu/hoofdMenu/omgeving/2");
		// omgeving buttons follow level numbers: 2 loads level 2, which leaves out work 1 and
		// hangs work 2 at a height of 1.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(new[] { "2", "4", "5" }, Play.Works);
		Assert.Equal(1, Play.Find("alleWerken/2").transform.position.y);
		museum.Do("press WSMenu/hoofdMenu/omgeving/1");
		// omgeving/1 is the Dungeon, where work 2 hangs at 0.1 as in D6.
		Assert.Equal(0.1f, Play.Find("alleWerken/2").transform.position.y);
		museum.Do("press WSMenu/hoofdMenu/omgeving/0");
		Assert.Equal(new[] { "1", "2", "4", "5" }, Play.Works);
	}

	[Fact]
	public void V6_a_viewed_canvas_lights_up_and_shows_its_page()
	{
		var museum = Play.Start(vr: true);
		museum.Do("button Fire1");
		// Fire1 with no work looked at leaves P1 on the start picture.
		Assert.Equal("100.jpg", Play.Material("P1").mainTexture.name);
		museum.Do("look alleWerken/2");
		// Looking at a work lifts its colour to 0.9, and looking away returns it to 0.6.
		Assert.Equal(0.9f, Play.Material("alleWerken/2").color.r, 3);
		var shown = museum.Do("button Fire1");
		Assert.Equal("melkmeisje.jpg", Play.Material("P1").mainTexture.name);
		Assert.Equal("catalogus.php?z=e2", Play.Material("P2").mainTexture.name);
		Assert.Contains("sound P2: bladerGeluid", shown);
		// A second Fire1 on the same work plays no page sound.
		Assert.DoesNotContain("sound P2", museum.Do("button Fire1"));
		museum.Do("look alleWerken/4");
		Assert.Equal(0.6f, Play.Material("alleWerken/2").color.r, 3);

		// Photos have their text page on fototekst.php, paintings on tekst.php.
		museum.Do("press WSMenu/hoofdMenu/2");
		// The first photo collection's work 3 has its text page on fototekst.php. The menu, closed
		// by that choice, must be reopened with Fire2 before painting collection 1 is picked.
		museum.Do("press WSMenu/keuzeMenu/0");
		museum.Do("look alleWerken/3; button Fire1");
		Assert.Equal("fototekst.php?z=NA-3", Play.Material("P2").mainTexture.name);
		museum.Do("button Fire2; press WSMenu/hoofdMenu/1");
		museum.Do("press WSMenu/keuzeMenu/1");
		museum.Do("look alleWerken/1; button Fire1");
		Assert.Equal("tekst.php?z=SK-X-1", Play.Material("P2").mainTexture.name);
	}

	[Fact]
	public void V7_Fire3_switches_biography_and_help_and_Jump_recentres()
	{
		var museum = Play.Start(vr: true);
		museum.Do("button Fire3");
		// Fire3 swaps P1 and P2 between the help pages and the biography, and back.
		Assert.Equal("HelpPagina1", Play.Material("P1").mainTexture.name);
		Assert.Equal("HelpPagina2", Play.Material("P2").mainTexture.name);
		museum.Do("button Fire3");
		Assert.Equal("100.jpg", Play.Material("P1").mainTexture.name);
		Assert.Equal("biografie.php?z=100&t=1", Play.Material("P2").mainTexture.name);
		museum.Do("press WSMenu/hoofdMenu/6; press WSMenu/settingsMenu/2");
		museum.Do("button Fire3");
		// In Dutch the help page carries the NL name and the biography t=0, against t=1 in
		// English.
		Assert.Equal("HelpPagina2NL", Play.Material("P2").mainTexture.name);
		museum.Do("button Fire3");
		Assert.Equal("biografie.php?z=100&t=0", Play.Material("P2").mainTexture.name);
		int recentred = InputTracking.recentred;
		museum.Do("button Jump");
		// Jump recentres the headset once, which shows in the InputTracking counter.
		Assert.Equal(recentred + 1, InputTracking.recentred);
	}
}
