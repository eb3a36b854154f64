// The engine's part that a scene file would do: builds the scenes that the scripts expect and sets the
// fields that the inspector would set. The example and the tests share it.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every object gets the exact name, tag or layer that the game's scripts and the tests look up, so
/// renaming one here breaks those lookups.
/// </summary>
public static class Scenes {
	/// <summary>
	/// These are the screen points of the on-screen stick and fire button; Level gives them to
	/// EasyJoystick and EasyButton, and Program and the tests press the mouse at the same points.
	/// </summary>
	public static readonly Vector3 JoystickCenter = new Vector3(150, 150, 0), FireButton = new Vector3(1150, 150, 0);

	/// <summary>
	/// Index 0 is "UI", 1 is "Loading", 3 is "LoadNext" and 5 is "03". Only three scene names get
	/// objects built when they load, so "01", "02", "04" and "LoadNext" load empty.
	/// </summary>
	public static void Install() {
		SceneManager.buildScenes = new[] { "UI", "Loading", "01", "LoadNext", "02", "03", "04" };
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "UI") Menu();
			if (scene.name == "Loading") Loading();
			if (scene.name == "03") Level();
		};
	}

	/// <summary>
	/// A null parent leaves the object at the root of the scene.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent);
		return g;
	}

	/// <summary>
	/// Creates the object and adds a T, returning the component so the caller can set its fields in
	/// one chain.
	/// </summary>
	public static T Make<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// The panel starts at local y -300 and the tutorial image at y -600; MenuTests expect the
	/// panel to rise to 15 and the image to slide up to 0 and back.
	/// </summary>
	public static LoadScene Menu() {
		Image image = Make<Image>("Menu");
		image.transform.localPosition = new Vector3(0, -300, 0);
		LoadScene menu = image.gameObject.AddComponent<LoadScene>();
		menu.CgButton = Make<Button>("闯关", image.transform);
		menu.WjButton = Make<Button>("无尽", image.transform);
		menu.JszButton = Make<Button>("救世主", image.transform);
		Dotween tutorial = Make<Dotween>("Tutorial");
		tutorial.teaching = Make<Button>("Teaching");
		tutorial.teachImage = Make<Image>("TeachImage");
		tutorial.teachImage.transform.localPosition = new Vector3(0, -600, 0);
		tutorial.close = Make<Button>("Close", tutorial.teachImage.transform);
		return menu;
	}

	/// <summary>
	/// The scrollbar is the only field set here; the loading script reads LoadScene.sceneName to
	/// pick the scene to load.
	/// </summary>
	public static LoadGameScene Loading() {
		LoadGameScene loading = Make<LoadGameScene>("Loading");
		loading.scrollbar = Make<Scrollbar>("Scrollbar");
		return loading;
	}

	// The endless level: spawn points ahead of the player and behind it.
	public static EndlessManager Level() {
		// The box is 1 high and centred at y -0.5, so its top is at y 0 across 200 by 200.
		BoxCollider ground = Make<BoxCollider>("Ground");
		ground.size = new Vector3(200, 1, 200);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.gameObject.layer = LayerMask.NameToLayer("Ground");
		// Program reads this Text by the name "Hint" to print the mode's messages.
		Make<Text>("Hint");
		Make<EasyJoystick>("New joystick").center = JoystickCenter;
		EasyButton fire = Make<EasyButton>("New button");
		fire.center = FireButton;
		// On a press inside its circle, EasyButton calls SendMessage("Skill") on the receiver,
		// which is the player set below.
		fire.receiverFunction = "Skill";
		Bar("Lifebar", null);
		Make<Text>("Score").gameObject.AddComponent<AddScore>();
		// The tip stays hidden until game over; its child 0 holds the Text that Program prints.
		GameObject tip = Make("DeathTip");
		Make<Text>("Text", tip.transform);
		tip.SetActive(false);
		Make<EventSystem>("EventSystem");
		// The camera starts 8 above and 10 behind a player at y 1; CamerasFollowThePlayer expects
		// that offset to be kept.
		Camera camera = Make<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 9, -10);
		camera.transform.rotation = Quaternion.Euler(40, 0, 0);
		camera.gameObject.AddComponent<FollowTarget>();
		Make<MinimapFollow>("MinimapCamera");

		GameObject player = Make("Player");
		fire.receiverGameObject = player;
		player.tag = "Player";
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerHealth>().DeathTip = tip;
		player.AddComponent<KEasyTouch>();
		GameObject gun = Make("Gun", player.transform);
		gun.transform.localPosition = new Vector3(0, 0.5f, 0.3f);
		gun.AddComponent<PlayerShoot>();
		gun.AddComponent<LineRenderer>();
		gun.AddComponent<Light>();
		gun.AddComponent<AudioSource>();
		Make<ParticleSystem>("GunParticle", gun.transform);
		Make<SkinnedMeshRenderer>("Body", player.transform).gameObject.tag = "Playerbody";

		// The two spawn points lie 24 units ahead of the player's start and 24 behind it.
		EndlessManager manager = Make<EndlessManager>("EndlessManager");
		manager.SpawnPoint = new[] { Point(new Vector3(0, 1, 24)), Point(new Vector3(0, 1, -24)) };
		manager.Enemy = new[] { Enemy() };
		return manager;
	}

	static Transform Point(Vector3 position) {
		Transform point = Make("SpawnPoint").transform;
		point.position = position;
		return point;
	}

	// A slider whose child 1 holds its fill image.
	static Slider Bar(string name, Transform parent) {
		Slider bar = Make<Slider>(name, parent);
		Make("Background", bar.transform);
		Make<Image>("Fill", Make("Fill Area", bar.transform).transform);
		return bar;
	}

	/// <summary>
	/// The template is left inactive with its drop item also inactive. The trigger sphere of radius
	/// 1.5 is the enemy's reach, and the "Canvas" child holds its health bar.
	/// </summary>
	static GameObject Enemy() {
		GameObject enemy = Make("Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Animator>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<EnemyMove>();
		enemy.AddComponent<CapsuleCollider>();
		SphereCollider reach = enemy.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		reach.radius = 1.5f;
		enemy.AddComponent<AudioSource>();
		GameObject item = Make("DropItem");
		item.AddComponent<MeshRenderer>();
		item.AddComponent<BoxCollider>().isTrigger = true;
		item.AddComponent<TriggerItem>();
		item.SetActive(false);
		enemy.AddComponent<EnemyHealth>().DropItem = item;
		enemy.AddComponent<EnemyAttack>();
		Make<ParticleSystem>("HitParticle", enemy.transform);
		Bar("Slider", Make("Canvas", enemy.transform).transform);
		enemy.SetActive(false);
		return enemy;
	}
}
