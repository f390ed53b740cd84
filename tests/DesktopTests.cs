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
		Assert.Equal(-14 + 4.37f / 2 + 0.5f, nachtwacht.position.x, 3);
		Assert.Equal(1.5f, nachtwacht.position.y, 3);
		Assert.Equal(3.99f, nachtwacht.position.z, 3);
		Assert.Equal(-1, nachtwacht.forward.z, 3);
		Assert.Equal(4.37f, nachtwacht.localScale.x, 3);
		Assert.Equal(3.63f, nachtwacht.localScale.y, 3);
		Assert.Equal(0.455f, Play.Find("alleWerken/2").transform.localScale.y, 3);
		// Over 1.5 m the large image, else the small one.
		Assert.Equal("nachtwacht_groot.jpg", Play.Material("alleWerken/1").mainTexture.name);
		Assert.Equal("melkmeisje.jpg", Play.Material("alleWerken/2").mainTexture.name);
		// Frames by field 9: 2, 1, 1 and none.
		Assert.Equal(3, Play.Find("alleLijsten").transform.childCount);
		Assert.Equal("lijst2(Clone)", Play.Find("alleLijsten").transform.GetChild(0).name);
		Assert.Contains("sound geluidBron: hamerTik, hamerTik, hamerTik, hamerTik", shown);

		Assert.Equal("Exhibition opened.", webmuseum.status);
		Assert.Contains("Label [8 8 1264 30]: Exhibition opened.", shown);
		Assert.True(Play.Shows("WELCOME"));
		Assert.Equal("100.jpg", Play.Material("P1").mainTexture.name);
		Assert.Equal("biografie.php?z=100&t=1", Play.Material("P2").mainTexture.name);
	}
}
