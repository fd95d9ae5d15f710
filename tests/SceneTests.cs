using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene, fresh as a new start of the game, with the console captured.
/// </summary>
public abstract class SceneTests {
	protected StringWriter console = new StringWriter();

	protected SceneTests(){
		Engine.Unload();
		PlayerPrefs.DeleteAll();
		LevelManager.currentLevelIndex = 0;
		Console.SetOut(console);
		Scene.Build();
		Engine.Run(0.1f);
	}

	protected static string ClearLevel(){
		Scene.Do("click Play");
		Scene.Do("tap");
		Scene.Do("tap");
		return Scene.Do("tap");
	}
}
