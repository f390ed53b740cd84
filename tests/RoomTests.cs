/*
 * Tests the behaviours that live in the rooms: hologram triggers, footsteps, the camera rig, the
 * control-layout picture, the water reflection and the screen fades. Each test starts the museum
 * with Play.Start and drives it with Museum.Do commands or with Engine.Frame directly. It then
 * reads back components and materials found by path, GUI calls through Play.Shows, and the sound
 * lines in the returned text.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests
{
	[Fact]
	public void S1_a_hologram_shows_and_speaks_while_the_player_is_in_its_trigger()
	{
		var museum = Play.Start();
		var shown = museum.Do("enter Catharina");
		// This trigger gives the hologram texture an offset of 0.5 and the later one gives 0. The
		// status text and the sound clip follow the language: EN before VlagNL and NL after it.
		Assert.Equal(0.5f, Play.Material("hologram").mainTextureOffset.x);
		Assert.StartsWith("My name is Catharina Hooft.", webmuseum.status);
		Assert.Contains("sound hologram: knetter, Catharina EN", shown);
		Assert.True(Play.Find("hologram").GetComponent<AudioSource>().ignoreListenerVolume);
		// Leaving the trigger stops the sound and removes the hologram, so Find returns null.
		Assert.Contains("sound hologram: Stop", museum.Do("exit Catharina"));
		Assert.Null(Play.Find("hologram"));

		museum.Do("click VlagNL");
		shown = museum.Do("enter Cornelis");
		Assert.Equal(0f, Play.Material("hologram").mainTextureOffset.x);
		Assert.StartsWith("Mijn naam is Cornelis de Graeff.", webmuseum.status);
		Assert.Contains("sound hologram: knetter, Cornelis NL", shown);
	}

	[Fact]
	public void S2_the_hologram_turns_to_the_camera_about_its_vertical_axis()
	{
		var museum = Play.Start(vr: true);
		museum.Do("enter Cornelis; walk 3");
		var hologram = Play.Find("hologram").transform;
		var toCamera = Play.Find("OVRCameraController").transform.position - hologram.position;
		// With y zeroed, only the horizontal direction is compared, so the test checks a turn
		// about the vertical axis. forward.y must stay 0, and a dot product of 1 means forward
		// points straight at the camera in the horizontal plane.
		toCamera.y = 0;
		Assert.Equal(0, hologram.forward.y, 4);
		Assert.Equal(1, Vector3.Dot(hologram.forward, toCamera.normalized), 4);
	}

	/// <summary>
	/// Expected volume after walk 2: 0.2 * 2 = 0.4 on the desktop and 0.1 + 0.3 * 2 = 0.7 in VR.
	/// </summary>
	[Theory]
	[InlineData(false, 0.2f * 2)]
	[InlineData(true, 0.1f + 0.3f * 2)]
	public void S3_footsteps_sound_by_speed_on_the_ground(bool vr, float volume)
	{
		var museum = Play.Start(vr);
		var source = Play.Find("Speler").GetComponent<AudioSource>();
		var steps = museum.Do("walk 2; wait 9").Split('\n').Single(line => line.StartsWith("sound Speler:"));
		// Ten seconds at 0.475 to 0.525 s a step.
		Assert.InRange(steps.Split("stap").Length - 1, 19, 22);
		Assert.InRange(source.pitch, 0.95f, 1.05f);
		Assert.Equal(volume, source.volume, 4);
		Assert.DoesNotContain("sound Speler", museum.Do("walk 0"));
		museum.Do("walk 2");
		Play.Find("Speler").GetComponent<CharacterController>().isGrounded = false;
		museum.Changes();
		Assert.DoesNotContain("sound Speler", museum.Do("wait 1"));
	}

	[Fact]
	public void S4_the_camera_rig_follows_the_player()
	{
		var museum = Play.Start();
		museum.Do("walk 1.5");
		var player = Play.Find("Speler").transform;
		var rig = Play.Find("OVRCameraController");
		Assert.True(player.position.z > 1.5f);
		// After walk 1.5 the rig's z matches the player's to two decimals.
		Assert.Equal(player.position.z, rig.transform.position.z, 2);
		rig.GetComponent<FollowTransform>().faceForward = true;
		player.Rotate(0, 90, 0);
		museum.Do("walk 0");
		// A yaw of 90 degrees turns (0, 0, 1) into (1, 0, 0), so forward.x = 1 shows the rig took
		// the player's facing once faceForward was set.
		Assert.Equal(1, rig.transform.forward.x, 4);
	}

	[Fact]
	public void S5_the_control_layout_shows_the_corner_of_its_picture()
	{
		var museum = Play.Start(vr: true);
		museum.Do("press WSMenu/hoofdMenu/5");
		var sprite = Play.Find("WSMenu/navigatieMenu/plaatje").GetComponent<UnityEngine.UI.Image>().sprite;
		Assert.Equal("besturing", sprite.texture.name);
		// The sprite is the 128 x 128 square at the origin of the besturing texture, its
		// lower-left corner.
		Assert.Equal((0f, 0f, 128f, 128f), (sprite.rect.x, sprite.rect.y, sprite.rect.width, sprite.rect.height));
	}

	[Fact]
	public void S6_the_reflection_clips_at_the_water_and_the_water_drifts()
	{
		var museum = Play.Start();
		museum.Do("wait 1");
		var camera = Play.Find("reflectieCamera").GetComponent<Camera>();
		foreach (var point in new[] { new Vector3(0, 0, 0), new Vector3(3, 0, 20), new Vector3(-5, 0, 8) })
		{
			var eye = camera.worldToCameraMatrix.MultiplyPoint(point);
			var clip = camera.projectionMatrix * new Vector4(eye.x, eye.y, eye.z, 1);
			// A clip.z / clip.w of -1 is the near plane in normalised device coordinates. So three
			// points of the plane y = 0, not on one line, all lie on the reflection camera's near
			// plane, and the reflection clips at the water's surface.
			Assert.Equal(-1, clip.z / clip.w, 3);
		}
		var scale = Play.Material("water").GetTextureScale("_MainTex");
		// The water's texture scale wobbles 2 percent around 1, with the cosine of the time in x
		// and the sine in y.
		Assert.Equal(1 + 0.02f * MathF.Cos(Time.time), scale.x, 4);
		Assert.Equal(1 + 0.02f * MathF.Sin(Time.time), scale.y, 4);
	}

	[Fact]
	public void S7_space_fades_out_and_loads_the_museum_hall()
	{
		var museum = Play.Start();
		museum.Do("click Location");
		museum.Do("click Dungeon");
		Engine.keys.Add("space");
		for (int frame = 0; frame < 30; frame++)
			Engine.Frame();
		// After 30 frames the black overlay is at alpha 0.4 and the Dungeon is still loaded; only
		// after wait 0 is level 0 loaded and no zwart texture drawn.
		Assert.True(Play.Shows("Texture [0 0 1280 720] colour 0 0 0 0.4"));
		Assert.Equal(1, Application.loadedLevel);
		museum.Do("wait 0");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(Play.Shows("zwart"));
		// The hall hangs all four works again, work 1 included, unlike the Dungeon.
		Assert.Equal(new[] { "1", "2", "4", "5" }, Play.Works);
	}

	[Fact]
	public void S8_a_wall_tagged_Fade_fades_the_screen_while_the_player_is_in_it()
	{
		var museum = Play.Start();
		museum.Do("enter Cornelis");
		// The Cornelis trigger draws nothing black. Entering Muur draws zwart fully opaque, alpha
		// 1, until the player leaves it.
		Assert.False(Play.Shows("zwart"));
		museum.Do("enter Muur");
		Assert.True(Play.Shows("colour 0 0 0 1: zwart"));
		museum.Do("exit Muur");
		Assert.False(Play.Shows("zwart"));
	}
}
