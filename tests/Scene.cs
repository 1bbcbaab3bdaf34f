// Test helper: a new world for each test, and the mainMenu scene as the example builds it.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Random.InitState(1);
	}

	protected static mainMenu Menu()
	{
		SceneManager.SetActive("mainMenu");
		var remote = new GameObject("unityRemote").AddComponent<unityRemote>();
		var menu = Engine.Spawn<mainMenu>("mainMenu");
		menu.actualizacion = remote;
		Engine.Step();
		return menu;
	}
}
