/*
 * Checks small scene scripts one at a time: the FPS readout's text and colour as the frame length
 * changes, a label's colour applied on start, the static tutorijal.passedTutorial flag set from
 * the saved difficulty and wave, and the loader destroying itself.
 */
using UnityEngine;
using Xunit;

public class SceneScriptTests
{
	static GUIText Readout() { return GameObject.Find("HUDFPS").guiText; }

	[Fact]
	public void TheFpsReadoutShowsTheAverageRateInItsBandsColour()
	{
		Play.Start(Play.SavedPrefs(1, 1), 1, 0.6f);
		Assert.Equal("60.00 FPS", Readout().text);
		Assert.Equal(Color.green, Readout().material.color);
		Engine.FrameSeconds = 1f / 20;
		// After 1.2 seconds at 20 frames per second the readout shows 20 in yellow. At 10 it shows
		// red.
		Engine.Run(1.2f);
		Assert.Equal("20.00 FPS", Readout().text);
		Assert.Equal(Color.yellow, Readout().material.color);
		Engine.FrameSeconds = 1f / 10;
		Engine.Run(1.2f);
		Assert.Equal("10.00 FPS", Readout().text);
		Assert.Equal(Color.red, Readout().material.color);
	}

	[Fact]
	public void ALabelTakesItsTextColourOnStart()
	{
		Program.LoadGameScene(Play.FreshPrefs(), 1);
		// The colour is set before the first frame and applied when the label starts.
		GameObject.Find("text").GetComponent<text>().TextColor = Color.red;
		Engine.Frame();
		Assert.Equal(Color.red, GameObject.Find("text").guiText.material.color);
	}

	[Fact]
	public void TheTutorialCountsAsPassedAboveTheFirstDifficultyOrPastWaveOne()
	{
		// The flag is static and outlives earlier scenes, so it is reset before each run that
		// should leave it false.
		tutorijal.passedTutorial = false;
		Play.Start(Play.SavedPrefs(1, 1), 1, 0.1f);
		Assert.False(tutorijal.passedTutorial);
		Play.Start(Play.SavedPrefs(1, 2), 1, 0.1f);
		Assert.True(tutorijal.passedTutorial);
		tutorijal.passedTutorial = false;
		Play.Start(Play.SavedPrefs(2, 1), 2, 0.1f);
		Assert.True(tutorijal.passedTutorial);
	}

	[Fact]
	public void TheLoaderRemovesItsObject()
	{
		Play.Start(Play.FreshPrefs(), 1, 0.1f);
		GameObject loader = GameObject.Find("RealLoading");
		loader.SendMessage("funkcija");
		Engine.Frame();
		Assert.False(loader);
	}
}
