// The start: does the engine's part for the game's first scene, the menu, on the engine stand-in in
// stubs/UnityEngine, and prints what happened.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program {
	static void Main() {
		GameObject plate = null, music = null, lightning = null, next = null;
		Game_Menu menu = null;
		AudioSource thunder = null;
		// Index 0 in this order is Menu, the scene that Application.LoadLevel(0) below enters.
		SceneManager.SetBuildOrder("Menu", "Educate", "Play", "Dead_Final", "Win_Final");
		// The callback builds the Menu scene's objects when the scene is entered. It assigns the
		// locals declared above, so Main can read those objects after the frames have run.
		SceneManager.Register("Menu", () => {
			plate = new GameObject("Menu_Plate");
			plate.AddComponent<Animator>();
			GameObject areYouSure = new GameObject("AreYouSure");
			areYouSure.SetActive(false);
			menu = new GameObject("Menu").AddComponent<Game_Menu>();
			menu.objectAnimation = plate;
			menu.OpenAreYouSure = areYouSure;

			music = new GameObject("Music");
			music.tag = "SoundObject";
			music.AddComponent<Game_Sounds>().Other_Click_Button = new AudioClip { name = "Click" };
			music.AddComponent<AudioSource>().clip = new AudioClip { name = "Menu_Music" };
			music.AddComponent<Game_Play_Music>();

			lightning = new GameObject("Lightning");
			lightning.AddComponent<SpriteRenderer>();
			Menu_Lightning strikes = new GameObject("Menu_Lightning").AddComponent<Menu_Lightning>();
			// The thunder source sits on the Menu_Lightning object itself and is kept in a local
			// so the clips it played can be printed below.
			thunder = strikes.gameObject.AddComponent<AudioSource>();
			strikes.animator = lightning.AddComponent<Animator>();
			strikes.Lightning = lightning;
			strikes.Lightning_Sprits = new[] { new Sprite { name = "Lightning_1" }, new Sprite { name = "Lightning_2" } };
			strikes.Lightning_Audio = new[] { new AudioClip { name = "Thunder_1" }, new AudioClip { name = "Thunder_2" } };

			// The plate-hide clip activates this object in the game.
			next = new GameObject("LoadNextLevel");
			next.AddComponent<LoadNextLevel>();
			// EngineHost runs scripts only on objects active in the hierarchy, so this script
			// stays idle until Main switches the object on after OnNewGame.
			next.SetActive(false);
		});
		Application.LoadLevel(0);
		EngineHost.Frame();
		// EngineHost counts these seconds as frames of Time.fixedDeltaTime, which gives the music
		// and the lightning time to play.
		EngineHost.RunSeconds(15f);
		menu.OnNewGame();
		next.SetActive(true);
		// EngineHost.Frame carries out a requested scene load only at the end of that frame. Two
		// frames leave room for the script to start and for the load to finish.
		EngineHost.RunFrames(2);

		Console.WriteLine("Music played: " + string.Join(", ", music.GetComponent<AudioSource>().playedClips));
		Console.WriteLine("Thunder played: " + string.Join(", ", thunder.playedClips));
		Console.WriteLine("Lightning: " + lightning.GetComponent<SpriteRenderer>().sprite + " at x " + lightning.transform.position.x);
		// Last throws if the plate's animator played no state at all.
		Console.WriteLine("Plate animation: " + plate.GetComponent<Animator>().playedStates.Last());
		Console.WriteLine("Scene loaded: " + Application.loadedLevelName);
		Console.WriteLine("Night: " + Game_Stats.Night);
		Console.WriteLine("lastZombie: " + Game_Stats.lastZombie);
		Console.WriteLine("Money: " + Game_Stats.Money);
		Console.WriteLine("Medikomends: " + Game_Stats.Medikomends);
		Console.WriteLine("Beers: " + Game_Stats.Beers);
		Console.WriteLine("Health: " + Game_Stats.Player_cur_Health + "/" + Game_Stats.Player_Health);
		Console.WriteLine("FN level: " + Game_Stats.is_FN_Level);
	}
}
