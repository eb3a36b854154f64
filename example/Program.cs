// The start: does the engine's part and plays the game as a person would, with the stand-in's mouse, and
// prints what the game shows. Exits 0 when the game-over tip shows, 1 when it has not within the bound.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static int Main() {
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		// A fixed seed makes drops and spawn choices the same on every run.
		UnityEngine.Random.InitState(3);
		Scenes.Install();
		SceneManager.LoadScene(0);
		Frames(1.5f);
		Console.WriteLine("Menu: the player picks 无尽 (endless mode).");
		GameObject.Find("Menu").GetComponent<LoadScene>().WjButton.onClick.Invoke();
		// Waits up to 30 × 0.1 s = 3 s of game time for the loading screen to reach the endless
		// level "03".
		for (int i = 0; i < 30 && SceneManager.GetActiveScene().name != "03"; i++) Frames(0.1f);
		Frames(1);
		// The click starts the endless mode's countdown. The tests show the hint asking for it
		// first.
		Click(new Vector3(640, 500, 0));
		Frames(6);
		Console.WriteLine("The player walks ahead with the joystick.");
		Input.mousePosition = Scenes.JoystickCenter;
		Input.SetMouseButton(true);
		Input.mousePosition = Scenes.JoystickCenter + new Vector3(0, 80, 0);
		Frames(1);
		Input.SetMouseButton(false);
		Frames(1);
		GameObject tip = GameObject.FindWithTag("Player").GetComponent<PlayerHealth>().DeathTip;
		// Bounded at 600 shots × 0.4 s, about 240 s of game time. The 0.4 s matches the shortest
		// gap between shots.
		for (int i = 0; i < 600 && !tip.activeSelf; i++) {
			Click(Scenes.FireButton);
			Frames(0.4f);
		}
		Console.WriteLine(tip.activeSelf ? "Tip: " + tip.transform.GetChild(0).GetComponent<Text>().text : "No game-over tip within the bound.");
		return tip.activeSelf ? 0 : 1;
	}

	static void Click(Vector3 at) {
		Input.mousePosition = at;
		Input.SetMouseButton(true);
		// Holds the button for one frame, so the fire button sees a press, then releases it for
		// one frame.
		Frames(Time.deltaTime);
		Input.SetMouseButton(false);
		Frames(Time.deltaTime);
	}

	static string scene;

	// Runs frames and prints one line a second of game time, and one when the scene changes.
	static void Frames(float seconds) {
		// The frame count is rounded, so a span shorter than half a frame runs no frame at all.
		for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) {
			Engine.Step();
			// Prints only when the whole second changes or the scene changes.
			if ((int)Time.time == (int)(Time.time - Time.deltaTime) && scene == SceneManager.GetActiveScene().name) continue;
			scene = SceneManager.GetActiveScene().name;
			Text hint = GameObject.Find("Hint")?.GetComponent<Text>();
			PlayerHealth player = GameObject.FindWithTag("Player")?.GetComponent<PlayerHealth>();
			int alive = GameObject.FindGameObjectsWithTag("Enemy").Count(e => e.GetComponent<EnemyHealth>().presenthp > 0);
			Console.WriteLine($"{Time.time,4:0}s  scene {scene,-7} hint: {(hint != null && hint.enabled ? hint.text : "-")}  HP: {player?.presenthp}  score: {AddScore.Instance?.Score}  enemies: {alive}");
		}
	}
}
