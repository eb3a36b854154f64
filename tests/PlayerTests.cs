using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest {
	[Fact]
	public void JoystickTurnsAndWalksThePlayerAndGravityGroundsIt() {
		Scenes.Level();
		Transform player = Player.transform;
		// The player starts at y 3 and the test expects gravity to settle it at y 1 above the
		// ground.
		player.position = new Vector3(0, 3, 0);
		Engine.Step();
		// The mouse is held 100 to the right of the stick's centre, a full deflection, so the
		// player turns to +x and walks about 4 units in 1 s.
		Input.mousePosition = Scenes.JoystickCenter + new Vector3(100, 0, 0);
		Input.SetMouseButton(true);
		Engine.Run(1);
		Animation anim = player.GetComponent<Animation>();
		Assert.True(anim.IsPlaying("run"));
		Assert.True(player.forward.x > 0.999f);
		Assert.Equal(4, player.position.x, 1);
		Assert.Equal(1, player.position.y, 3);
		Input.SetMouseButton(false);
		Engine.Step();
		Assert.True(anim.IsPlaying("idle"));
	}

	[Fact]
	public void FireButtonShootsAtMostEvery04SecondsAndDamagesTheEnemyHit() {
		// The enemy stands 1.4 ahead, so the shot's line ends at z 0.9 and the shot takes 40 (100
		// to 60). A second click at once does nothing, and one after 0.4 s takes 40 more.
		EnemyHealth enemy = Spawn(Scenes.Level(), new Vector3(0, 1, 1.4f)).GetComponent<EnemyHealth>();
		Engine.Run(0.5f);
		Click(Scenes.FireButton);
		GameObject gun = GameObject.Find("Gun");
		LineRenderer line = gun.GetComponent<LineRenderer>();
		Assert.True(line.enabled && gun.GetComponent<Light>().enabled && gun.GetComponent<AudioSource>().isPlaying && gun.GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.Equal(0.9f, line.GetPosition(1).z, 3);
		Assert.Equal(60, enemy.presenthp);
		Click(Scenes.FireButton);
		Assert.Equal(60, enemy.presenthp);
		Engine.Run(0.4f);
		Click(Scenes.FireButton);
		Assert.Equal(20, enemy.presenthp);
	}

	[Fact]
	public void ClickTurnsThePlayerTowardTheGroundPointItHits() {
		// The camera looks straight down from y 10 onto a 4 by 4 ground.
		Camera camera = Scenes.Make<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		BoxCollider ground = Scenes.Make<BoxCollider>("Ground");
		ground.size = new Vector3(4, 1, 4);
		ground.gameObject.layer = LayerMask.NameToLayer("Ground");
		Transform player = Scenes.Make<PlayerController>("Player").transform;
		player.position = new Vector3(0, 1, 0);
		Engine.Step();
		// The test expects this far-right click to leave the player facing its starting +z, while
		// the nearer click must hit ground to the right and turn it toward +x.
		Click(new Vector3(940, 360, 0));
		Assert.Equal(1, player.forward.z, 3);
		Click(new Vector3(740, 360, 0));
		Assert.True(player.forward.x > 0.9f);
	}

	[Fact]
	public void DamageHealingAndDeathOfThePlayer() {
		Scenes.Level();
		PlayerHealth health = Player.GetComponent<PlayerHealth>();
		Engine.Step();
		// A 30-point hit turns the body red, and the lifebar shows 0.7 after the next frame.
		// Healing 50 caps at 100 and returns true, while healing at full HP returns false. Then
		// 100 damage kills the player and disables the button, the stick and the gun.
		health.beDamage(30);
		Assert.Equal(Color.red, GameObject.Find("Body").GetComponent<SkinnedMeshRenderer>().material.color);
		Engine.Step();
		Assert.Equal(0.7f, GameObject.Find("Lifebar").GetComponent<Slider>().value, 3);
		Assert.True(health.RestoreHealth(50));
		Assert.Equal(100, health.presenthp);
		Assert.False(health.RestoreHealth(10));
		health.beDamage(100);
		Assert.True(Player.GetComponent<Animation>().IsPlaying("die"));
		Assert.False(GameObject.Find("New button").GetComponent<EasyButton>().enabled || GameObject.Find("New joystick").GetComponent<EasyJoystick>().enabled || GameObject.Find("Gun").GetComponent<PlayerShoot>().enabled);
		Engine.Run(3.1f);
		Assert.Equal("游戏结束！\n" + GameObject.Find("Score").GetComponent<Text>().text, health.DeathTip.transform.GetChild(0).GetComponent<Text>().text);
		health.LoadScene();
		Engine.Step();
		Assert.Equal("UI", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FallingBelowMinus30KillsThePlayer() {
		Scenes.Level();
		Engine.Step();
		// Below y -30 the player dies and the main camera stops following it.
		Player.transform.position = new Vector3(0, -31, 0);
		Engine.Step();
		Assert.True(Player.GetComponent<Animation>().IsPlaying("die"));
		Assert.False(Camera.main.GetComponent<FollowTarget>().enabled);
	}

	[Fact]
	public void CamerasFollowThePlayer() {
		Scenes.Level();
		Engine.Step();
		// The main camera keeps its offset of (0, 8, -10) from a player at y 1, and the minimap
		// camera sits 30 above the player.
		Player.transform.position = new Vector3(5, 1, 0);
		Engine.Run(2);
		Vector3 camera = Camera.main.transform.position;
		Assert.Equal(5, camera.x, 2);
		Assert.Equal(9, camera.y, 2);
		Assert.Equal(-10, camera.z, 2);
		Assert.Equal(new Vector3(5, 31, 0), GameObject.Find("MinimapCamera").transform.position);
	}

	[Fact]
	public void OnScreenStickFollowsTheDragOverTheUIClampedAndSnapsBack() {
		EventSystem events = Scenes.Make<EventSystem>("EventSystem");
		events.pointerOverGameObject = true;
		RectTransform knob = Scenes.Make<RectTransform>("Knob");
		knob.gameObject.AddComponent<Joy>();
		Engine.Step();
		Input.mousePosition = new Vector3(100, 100, 0);
		Input.SetMouseButton(true);
		Engine.Step();
		// The drag is (50, 200) from the press point, and the knob is expected at (50, 100), with
		// y limited to 100. Moving the mouse with the pointer off the UI leaves the knob in place;
		// releasing the button puts it at (58, 58).
		Input.mousePosition = new Vector3(150, 300, 0);
		Engine.Step();
		Assert.Equal(new Vector2(50, 100), knob.anchoredPosition);
		events.pointerOverGameObject = false;
		Input.mousePosition = Vector3.zero;
		Engine.Step();
		Assert.Equal(new Vector2(50, 100), knob.anchoredPosition);
		Input.SetMouseButton(false);
		Engine.Step();
		Assert.Equal(new Vector2(58, 58), knob.anchoredPosition);
	}
}
