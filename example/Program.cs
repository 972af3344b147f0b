using System;
using UnityEngine;

// The host's part: builds what the scene would hold, runs the first frame, then reads commands,
// one a line, until quit or the end of input.
public static class Program
{
	public static void Main()
	{
		BuildScene();
		string line;
		while ((line = Console.ReadLine()) != null && Host.Command(line)) { }
	}

	public static void BuildScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		foreach (string root in new[] { "GameView", "FreeView", "InfoView", "BannerView" })
			new GameObject(root);

		GameObject main = new GameObject("GameObject");
		main.SetActive(false);
		Game game = main.AddComponent<Game>();
		game.buttonSound = Resources.Load<AudioClip>("Sounds/button");
		game.stopSound = Resources.Load<AudioClip>("Sounds/stop");
		game.winSound = Resources.Load<AudioClip>("Sounds/win");
		game.loseSound = Resources.Load<AudioClip>("Sounds/lose");
		game.adjustSound = Resources.Load<AudioClip>("Sounds/adjust");
		game.creditSound = Resources.Load<AudioClip>("Sounds/credit");
		game.reelSound = new[] { Resources.Load<AudioClip>("Sounds/reel") };
		main.AddComponent<GoogleMobileAdsScript>();
		main.SetActive(true);
		Host.Frame();
	}
}
