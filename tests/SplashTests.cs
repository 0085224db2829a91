/*
 * Steps the splash one frame at a time: its image is fully opaque after two frames, half after
 * three and gone after four. At that point level 1 loads, stage 10 is set, and status 555 is saved
 * to PlayerPrefs.txt.
 */
using System.IO;
using iGUI;
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void Splash_fades_its_image_frame_by_frame_then_stores_the_status_and_loads_the_menu()
	{
		using var game = new TestGame();
		Assert.Equal(0, Engine.LoadedLevel);
		var image = (iGUIImage)iGUIBinder.Find("image1");

		game.Frames(2);
		Assert.Equal(1f, image.opacity);
		game.Frames(1);
		Assert.Equal(0.5f, image.opacity);
		Assert.Equal(0, Engine.LoadedLevel);

		game.Frames(1);
		Assert.Equal(0f, image.opacity);
		Assert.Equal(1, Engine.LoadedLevel);
		Assert.Equal(10, GlobalParam.g_nWorldGUIStage);
		Assert.Contains("WordGUIStatus=int:555", File.ReadAllText(Path.Combine(game.Data, "PlayerPrefs.txt")));
		Assert.Empty(Engine.Errors);
	}
}
