using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	static GameTest() => Scenes.Install();

	protected GameTest() => Engine.Reset();

	protected static GameObject Player => GameObject.FindWithTag("Player");

	/// <summary>
	/// The press lasts one frame and the release the next, so the button-down and button-up each
	/// happen once.
	/// </summary>
	protected static void Click(Vector3 at) {
		Input.mousePosition = at;
		Input.SetMouseButton(true);
		Engine.Step();
		Input.SetMouseButton(false);
		Engine.Step();
	}

	protected static GameObject Spawn(EndlessManager level, Vector3 at) => Object.Instantiate(level.Enemy[0], at, Quaternion.identity);

	protected static GameObject Prefab() {
		GameObject enemy = Scenes.Make("Enemy");
		enemy.tag = "Enemy";
		enemy.SetActive(false);
		return enemy;
	}

	protected static GameObject Tagged(string tag) {
		GameObject body = Scenes.Make<BoxCollider>(tag).gameObject;
		body.tag = tag;
		return body;
	}

	/// <summary>
	/// The trigger box is named after T.
	/// </summary>
	protected static T Trigger<T>(Vector3 at) where T : Component, new() {
		BoxCollider box = Scenes.Make<BoxCollider>(typeof(T).Name);
		box.isTrigger = true;
		box.transform.position = at;
		return box.gameObject.AddComponent<T>();
	}
}
