using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void LevelSelectRaisesTheMenuAndAModeButtonLoadsTheLoadingScene() {
		// Loading index 0 builds the menu, whose panel rises from -300 to 15 within 1.5 s. The
		// endless button lowers it back over 1.1 s. A further 0.14 s later the Loading scene
		// (index 1) is active, with "03" chosen as the scene to load.
		SceneManager.LoadScene(0);
		Engine.Run(1.5f);
		LoadScene menu = GameObject.Find("Menu").GetComponent<LoadScene>();
		Assert.Equal(15, menu.transform.localPosition.y, 3);
		menu.WjButton.onClick.Invoke();
		Engine.Run(1.1f);
		Assert.Equal(-300, menu.transform.localPosition.y, 3);
		Assert.Equal("UI", SceneManager.GetActiveScene().name);
		Engine.Run(0.14f);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("03", LoadScene.sceneName);
	}

	[Fact]
	public void LoadingScreenShowsTheProgressAndLoadsTheChosenScene() {
		// Two frames are enough for the bar to reach 0.9 and for "03" to load, with its
		// EndlessManager built by Install's handler.
		LoadScene.sceneName = "03";
		Scrollbar bar = Scenes.Loading().scrollbar;
		Engine.Step();
		Engine.Step();
		Assert.Equal(0.9f, bar.size);
		Assert.Equal("03", SceneManager.GetActiveScene().name);
		Assert.NotNull(GameObject.Find("EndlessManager"));
		Scenes.Make<LoadNextScene>("LoadNext").scrollbar = bar;
		Engine.Run(0.06f);
		Assert.Equal("02", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TutorialPanelSlidesUpAndBack() {
		// The image slides from -600 up to 0 in 0.5 s, and Close returns it in another 0.5 s.
		Scenes.Menu();
		Dotween tutorial = GameObject.Find("Tutorial").GetComponent<Dotween>();
		Engine.Step();
		tutorial.teaching.onClick.Invoke();
		Engine.Run(0.5f);
		Assert.Equal(0, tutorial.teachImage.transform.localPosition.y, 3);
		tutorial.close.onClick.Invoke();
		Engine.Run(0.5f);
		Assert.Equal(-600, tutorial.teachImage.transform.localPosition.y, 3);
	}

	[Fact]
	public void QuestPanelShowsTheScoreAndIsDoneAt30() {
		// The first frame shows the hint and hides the done mark. Thirty scoreAdd calls make the
		// text "30" and swap them. renwu toggles the panel, and guanbi closes it from either
		// state.
		Scenes.Make<Text>("Score").gameObject.AddComponent<AddScore>();
		Krenwu quest = Scenes.Make<Krenwu>("Quest");
		quest.jiemian = Scenes.Make("Panel");
		quest.wancheng = Scenes.Make("Done");
		quest.tishi = Scenes.Make("Hint");
		quest.text = Scenes.Make<Text>("Text");
		quest.jiemian.SetActive(false);
		Engine.Step();
		Assert.True(quest.tishi.activeSelf && !quest.wancheng.activeSelf);
		for (int i = 0; i < 30; i++) AddScore.Instance.scoreAdd();
		Engine.Step();
		Assert.Equal("30", quest.text.text);
		Assert.True(quest.wancheng.activeSelf && !quest.tishi.activeSelf);
		quest.renwu();
		Assert.True(quest.jiemian.activeSelf);
		quest.renwu();
		Assert.False(quest.jiemian.activeSelf);
		quest.renwu();
		quest.guanbi();
		Assert.False(quest.jiemian.activeSelf);
	}

	[Fact]
	public void SettingsSetTheVolumesAndExitToTheMenu() {
		// The BGM slider's 0.3 reaches the music within one frame; ChangeSliderValue copies 0.6 to
		// each effect.
		SettingManager settings = Scenes.Make<SettingManager>("Settings");
		settings.BgAudio = Scenes.Make<AudioSource>("Music");
		settings.BGM = Scenes.Make<Slider>("BGM");
		settings.SoundEffects = new[] { Scenes.Make<AudioSource>("Shot"), Scenes.Make<AudioSource>("Hit") };
		settings.SoundEffect = Scenes.Make<Slider>("SoundEffect");
		settings.BGM.value = 0.3f;
		settings.SoundEffect.value = 0.6f;
		Engine.Step();
		Assert.Equal(0.3f, settings.BgAudio.volume);
		settings.ChangeSliderValue();
		Assert.All(settings.SoundEffects, s => Assert.Equal(0.6f, s.volume));
		settings.ClickExit();
		Engine.Step();
		Assert.Equal("UI", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void VictoryTheNextSceneTriggerAndTheBossDropEndTheLevel() {
		// A box tagged "Enemy" does not set off either trigger, but one tagged "Player" does.
		// Victory returns to index 0 after about 3 s, and NextScene loads index 3.
		Text text = Scenes.Make<Text>("Victory");
		text.enabled = false;
		Trigger<VictoryGames>(Vector3.zero).VictoryText = text;
		Enter("Enemy");
		Assert.False(text.enabled);
		Enter("Player");
		Assert.True(text.enabled);
		Engine.Run(3.1f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Trigger<NextScene>(Vector3.zero);
		Enter("Enemy");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Enter("Player");
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		// The boss's drop is rolled once when it dies: seed 1 rolls 74, seed 146 rolls 0.
		UnityEngine.Random.InitState(1);
		Boss().VictoryText = text;
		Engine.Run(60);
		Assert.Equal("", text.text);
		UnityEngine.Random.InitState(146);
		Boss().VictoryText = text;
		Engine.Step();
		Assert.Equal("掉落神器，获得游戏胜利", text.text);
		Engine.Run(3.1f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// The new box sits at the origin, overlapping the trigger there, and one step lets the contact
	/// register.
	/// </summary>
	static void Enter(string tag) {
		Tagged(tag);
		Engine.Step();
	}

	/// <summary>
	/// IsDeath is already true, so DeadFall finds the boss dead on its first frame.
	/// </summary>
	static DeadFall Boss() {
		Animator boss = Scenes.Make<Animator>("Boss");
		boss.SetBool("IsDeath", true);
		return boss.gameObject.AddComponent<DeadFall>();
	}
}
