using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene, fresh as a new start of the game, with the console captured
/// and the web reaching the promotion server's stand-in.
/// </summary>
public abstract class SceneTests {
	protected StringWriter console = new StringWriter();

	static SceneTests(){
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		PromoServer.Start(port, Path.Combine(AppContext.BaseDirectory, "promo.json"));
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	protected SceneTests(){
		Console.SetOut(console);
		PlayerPrefs.DeleteAll();
		LevelManager.currentLevelIndex = 0;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		UnityEngine.Advertisements.Advertisement.isSupported = true;
		Restart();
	}

	protected static void Restart(){
		Engine.Unload();
		CrossPromo.generatedOnce = MoreApps.generatedOnce = CrossPromo.presentcrossPromo = false;
		Scene.Build();
		Engine.Frame();
	}

	protected static string ClearLevel(){
		Scene.Do("click Play");
		Scene.Do("tap");
		Scene.Do("tap");
		return Scene.Do("tap");
	}
}
