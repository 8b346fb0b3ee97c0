// The game's start, as the engine would run it: the build's levels 0, 1 and "Title" are built
// here as their scenes would hold them, then level 0 is loaded and frames are stepped.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Player.UsePrefsFile("playerprefs.txt");
		UnityEngine.Debug.quiet = true;

		Player.RegisterLevel(0, "FirstScene", () => new GameObject("FirstScene").AddComponent<FirstSceneAction>());
		Player.RegisterLevel(1, "Init", () =>
		{
			new GameObject("Registry").AddComponent<TestRegistryData>();
			var sound = new GameObject("Sound");
			sound.AddComponent<AudioSource>();
			sound.AddComponent<AudioListener>();
			sound.AddComponent<SoundManager>();
			sound.AddComponent<DontDestory>();
			new GameObject("Init").AddComponent<SceneInitialized>();
		});
		// This clip is made once, outside the builder, so every build of level 2 shares it; its
		// length is 0.
		var titleClip = new AudioClip("title", 0);
		Player.RegisterLevel(2, "Title", () =>
		{
			var title = new GameObject("Title").AddComponent<SceneTitle>();
			title.audioClip = titleClip;
			var firstBoot = new GameObject("FirstBoot");
			// The object is made inactive before AddComponent, so AcFadeOutTitle gets no Awake or
			// OnEnable until the object is activated.
			firstBoot.SetActive(false);
			firstBoot.AddComponent<AcFadeOutTitle>();
			title.PrefabFirstBoot = firstBoot;
			title.HideObj = new[] { new GameObject("StartButton") };
		});

		// Prints the saved settings before any level runs, so they can be compared with the "now"
		// line at the end.
		Settings("found");
		Application.LoadLevel(0);
		string level = null;
		float titleTime = 0;
		// The loop ends when Player.Running turns false or after about 60 steps of 0.05 s on the
		// Title level; time spent on other levels does not count.
		while (Player.Running && titleTime < 3)
		{
			Player.Step(0.05f);
			// Prints a line only when the loaded level's name changes, not on every frame.
			if (Application.loadedLevelName != level)
			{
				level = Application.loadedLevelName;
				Console.WriteLine("level " + Application.loadedLevel + ": " + level);
			}
			if (level == "Title") titleTime += 0.05f;
		}
		var bgm = SoundManager.getInstance().linkAudioSourse;
		Console.WriteLine("title clip: " + bgm.clip.name + (bgm.isPlaying ? " playing" : " stopped") + (bgm.mute ? ", muted" : ""));
		Settings("now");
		Application.Quit();
	}

	static void Settings(string when)
	{
		Console.WriteLine("settings " + when + ": firstUp=" + Show(SaveData.firstUpKey) + " soundOK=" + Show(SaveData.soundOKKey)
			+ " vibrationOK=" + Show(SaveData.vibrationOKKey));
	}

	/// <summary>
	/// The default of -1 marks a missing key, so any stored negative value also shows as "unset".
	/// </summary>
	static string Show(string key) { int v = PlayerPrefs.GetInt(key, -1); return v < 0 ? "unset" : v.ToString(); }
}
