/*
 * Drives the desktop museum with command strings passed to Museum.Do, then reads back the scene
 * and what was drawn. Hung works are the children of alleWerken and frames are the children of
 * alleLijsten. Drawn GUI is checked through Play.Shows, which matches a substring of any call
 * recorded in Engine.gui. State is checked through webmuseum.status, RenderSettings.ambientLight
 * and Application.loadedLevel. Every test begins with Play.Start, which deletes the stored
 * settings and resets webmuseum's statics.
 */
using UnityEngine;
using Xunit;

public class DesktopTests
{
	[Fact]
	public void D1_the_start_hangs_the_first_exhibition()
	{
		var shown = Play.Start().Changes();

		// Work 3 is too tall for the museum's walls; the others hang on the first wall, turned to it.
		Assert.Equal(new[] { "1", "2", "4", "5" }, Play.Works);
		var nachtwacht = Play.Find("alleWerken/1").transform;
		// Expected x is -14 + 2.185 + 0.5 = -11.315: half of the canvas's 4.37 m width, placed 0.5
		// m past x = -14.
		Assert.Equal(-14 + 4.37f / 2 + 0.5f, nachtwacht.position.x, 3);
		Assert.Equal(1.5f, nachtwacht.position.y, 3);
		Assert.Equal(3.99f, nachtwacht.position.z, 3);
		// A forward.z of -1 means the canvas's face points along negative z.
		Assert.Equal(-1, nachtwacht.forward.z, 3);
		// The scale is the canvas size in metres, 4.37 wide by 3.63 high. This matches the caption
		// in D5, which gives height first: 363 x 437 cm.
		Assert.Equal(4.37f, nachtwacht.localScale.x, 3);
		Assert.Equal(3.63f, nachtwacht.localScale.y, 3);
		Assert.Equal(0.455f, Play.Find("alleWerken/2").transform.localScale.y, 3);
		// Over 1.5 m the large image, else the small one.
		Assert.Equal("nachtwacht_groot.jpg", Play.Material("alleWerken/1").mainTexture.name);
		Assert.Equal("melkmeisje.jpg", Play.Material("alleWerken/2").mainTexture.name);
		// Frames by field 9: 2, 1, 1 and none.
		Assert.Equal(3, Play.Find("alleLijsten").transform.childCount);
		Assert.Equal("lijst2(Clone)", Play.Find("alleLijsten").transform.GetChild(0).name);
		// One hammer tap is played per hung work: four works, four taps.
		Assert.Contains("sound geluidBron: hamerTik, hamerTik, hamerTik, hamerTik", shown);

		Assert.Equal("Exhibition opened.", webmuseum.status);
		// The status label leaves 8 pixels on each side of a 1280-pixel-wide screen: 8 + 1264 + 8
		// = 1280.
		Assert.Contains("Label [8 8 1264 30]: Exhibition opened.", shown);
		Assert.True(Play.Shows("WELCOME"));
		Assert.Equal("100.jpg", Play.Material("P1").mainTexture.name);
		// P2's page carries artist 100 and t=1 in English; V7 shows t becoming 0 once the language
		// is Dutch.
		Assert.Equal("biografie.php?z=100&t=1", Play.Material("P2").mainTexture.name);
	}

	[Fact]
	public void D2_the_menu_opens_closes_and_switches_language()
	{
		var museum = Play.Start();
		museum.Do("key m");
		// After key m no recorded call contains Paintings, and the ambient light is 0.4, against
		// the 0.01 that D5 finds while a canvas is enlarged.
		Assert.False(Play.Shows("Paintings"));
		Assert.Equal(0.4f, RenderSettings.ambientLight.r, 3);
		museum.Do("click ?");
		Assert.True(Play.Shows("Paintings"));
		museum.Do("click VlagNL");
		// The leading colon ties each match to the start of a call's text, since calls are
		// recorded as "Kind [rect]: text".
		Assert.True(Play.Shows(": Schilderijen") && Play.Shows(": Omgeving") && Play.Shows("WELKOM"));
		museum.Do("click VlagUK");
		museum.Do("click Photos");
		museum.Do("click Help");
		Assert.True(Play.Shows("LOCATION</color></b> |  | Museum"));
		museum.Do("click ?");
		// A second click on ? closes the menu again, its Help page included.
		Assert.False(Play.Shows("Help"));
	}

	[Fact]
	public void D3_a_collection_is_listed_in_the_language_and_hung()
	{
		var museum = Play.Start();
		museum.Do("click VlagNL");
		museum.Do("click Schilderijen");
		Assert.True(Play.Shows(": Vermeer en Delft"));
		museum.Do("click Vermeer en Delft");
		Assert.Equal(new[] { "1", "2" }, Play.Works);
		Assert.Equal("delft.jpg", Play.Material("alleWerken/1").mainTexture.name);
		Assert.Equal(2, Play.Find("alleLijsten").transform.childCount);

		// A second choice while the first one downloads changes nothing.
		museum.Do("key m; click Tentoonstellingen; click De Gouden Eeuw; key m; click Foto's; click Grachten");
		Assert.True(Play.Shows("Download is bezig."));
		// These are the first exhibition's four works, not D4's canal photos 1, 2 and 3: the
		// refused second choice left the first download to finish.
		Assert.Equal(new[] { "1", "2", "4", "5" }, Play.Works);
	}

	[Fact]
	public void D4_photos_are_sized_from_their_images()
	{
		var museum = Play.Start();
		museum.Do("click Photos");
		museum.Do("click Canals");
		Assert.Equal(new[] { "1", "2", "3" }, Play.Works);
		// 600 x 400, 400 x 600 and 500 x 500 pixels: the long side 60 cm.
		Assert.Equal((0.6f, 0.4f), (Play.Find("alleWerken/1").transform.localScale.x, Play.Find("alleWerken/1").transform.localScale.y));
		Assert.Equal((0.4f, 0.6f), (Play.Find("alleWerken/2").transform.localScale.x, Play.Find("alleWerken/2").transform.localScale.y));
		Assert.Equal((0.6f, 0.6f), (Play.Find("alleWerken/3").transform.localScale.x, Play.Find("alleWerken/3").transform.localScale.y));
		museum.Do("mouse alleWerken/2");
		Assert.True(Play.Shows("Photos: Canals |  | Westertoren | George Hendrik Breitner, 1898 | Gelatinezilverdruk | 60 x 40 cm. | Nationaal Archief"));
	}

	[Fact]
	public void D5_a_clicked_canvas_is_enlarged_to_fit_the_screen()
	{
		var museum = Play.Start();
		museum.Do("key m");
		museum.Do("mouse alleWerken/1");
		// Taller than the screen's shape: fitted by height.
		Assert.True(Play.Shows("Texture [207 0 866 720]: nachtwacht_groot.jpg"));
		Assert.True(Play.Shows("Exhibitions: The Golden Age |  | De Nachtwacht | Rembrandt van Rijn, 1642 | Olieverf op doek | 363 x 437 cm. | VRmuseum tentoonstelling"));
		Assert.Equal("", webmuseum.status);
		// While a canvas is enlarged, the ambient light drops from 0.4 to 0.01, and OK brings it
		// back.
		Assert.Equal(0.01f, RenderSettings.ambientLight.r, 3);
		museum.Do("click OK");
		Assert.False(Play.Shows("nachtwacht_groot.jpg"));
		Assert.Equal(0.4f, RenderSettings.ambientLight.r, 3);
		// Wider than the screen's shape: fitted by width.
		museum.Do("mouse alleWerken/5");
		// The image fills the 1280-pixel width at 576 high, a ratio of 2.22, and is centred at y =
		// (720 - 576) / 2 = 72.
		Assert.True(Play.Shows("Texture [0 72 1280 576]: winter_groot.jpg"));
	}

	[Fact]
	public void D6_a_room_is_chosen_and_hung_on_its_own_walls()
	{
		var museum = Play.Start();
		museum.Do("click Location");
		Assert.True(Play.Shows(": Museum") && Play.Shows(": Dungeon") && Play.Shows(": Secret garden"));
		museum.Do("click Dungeon");
		// Dungeon is level 1; V5 finds the secret garden at level 2 and the hall at level 0.
		Assert.Equal(1, Application.loadedLevel);
		// Low and tilted; the Nachtwacht is too tall here.
		Assert.Equal(new[] { "2", "4", "5" }, Play.Works);
		var melkmeisje = Play.Find("alleWerken/2").transform;
		// x is -10 + 0.205 + 0.35 = -9.445: half of work 2's 0.41 m width, placed 0.35 m past x =
		// -10, at 0.1 m up.
		Assert.Equal((-10 + 0.41f / 2 + 0.35f, 0.1f, 1.75f), (melkmeisje.position.x, melkmeisje.position.y, melkmeisje.position.z));
		// A forward.y of 0.026 turns the face upward by asin 0.026 ≈ 0.026 rad, about 1.5 degrees.
		Assert.Equal(0.026f, melkmeisje.forward.y, 3);
		museum.Do("key m");
		Assert.True(Play.Shows("LOCATION</color></b> |  | Dungeon"));
	}
}
