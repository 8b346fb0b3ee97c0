/*
 * Boot tests register three levels, load level 0 and step single frames, checking that the chain
 * of scenes ends at Title with first-run PlayerPrefs defaults of 1, and that a saved sound-off
 * value survives the trip.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	static void Levels()
	{
		// The level indices match the LoadLevel calls; levels 0 and 1 attach scene components,
		// while level 2 builds only a named object.
		Player.RegisterLevel(0, "FirstScene", () => Host.Make<FirstSceneAction>("First"));
		Player.RegisterLevel(1, "Init", () => Host.Make<SceneInitialized>("Init"));
		Player.RegisterLevel(2, "Title", () => Host.Make("Title"));
	}

	[Fact]
	public void NewPlayerGetsDefaultsAndReachesTitle()
	{
		Host.Reset();
		Levels();
		Application.LoadLevel(0);
		Host.Frames(1);
		Assert.Equal("FirstScene", Application.loadedLevelName);
		Host.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		Host.Frames(1);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.firstUpKey));
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.soundOKKey));
		Assert.Equal(1, PlayerPrefs.GetInt(SaveData.vibrationOKKey));
	}

	[Fact]
	public void ReturningPlayerKeepsSoundOff()
	{
		Host.Reset();
		Levels();
		PlayerPrefs.SetInt(SaveData.firstUpKey, 1);
		PlayerPrefs.SetInt(SaveData.soundOKKey, 0);
		Application.LoadLevel(0);
		Host.Frames(3);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt(SaveData.soundOKKey));
	}
}
