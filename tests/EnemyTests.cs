using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : GameTest {
	[Fact]
	public void HitDeathScoreDropAndSinkingOfAnEnemy() {
		// The enemy is placed 10 units ahead of a player standing at the origin.
		GameObject enemy = Spawn(Scenes.Level(), new Vector3(0, 1, 10));
		EnemyHealth health = enemy.GetComponent<EnemyHealth>();
		Engine.Step();
		// Seeding here fixes the random draws that follow, which decide the drop's texture name
		// checked below.
		UnityEngine.Random.InitState(1);
		// The hit point's z of 9 is where the test expects the hit particle to appear.
		health.BeDamage(40, new Vector3(0, 1, 9));
		ParticleSystem hit = enemy.GetComponentInChildren<ParticleSystem>();
		Assert.True(hit.isPlaying && enemy.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(9, hit.transform.position.z);
		// 100 - 40 = 60 and 60 - 60 = 0. The third hit lands on a dead enemy and still leaves 0,
		// and the score stays at 1, so a dead enemy is not scored twice.
		health.BeDamage(60, Vector3.zero);
		health.BeDamage(60, Vector3.zero);
		Assert.Equal(0, health.presenthp);
		Assert.Equal("得分：1", GameObject.Find("Score").GetComponent<Text>().text);
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled || enemy.GetComponent<EnemyMove>().enabled || enemy.GetComponent<CapsuleCollider>().enabled || enemy.GetComponent<SphereCollider>().enabled);
		Assert.Equal("Blank", GameObject.Find("DropItem(Clone)").GetComponent<MeshRenderer>().material.mainTexture.name);
		// Four seconds after death the body has begun to sink below y 1; by 77 seconds it is gone,
		// together with its Canvas health bar.
		Engine.Run(4);
		Assert.True(enemy.transform.position.y < 1);
		Engine.Run(73);
		Assert.Null(GameObject.FindWithTag("Enemy"));
		Assert.Null(GameObject.Find("Canvas"));
	}

	[Fact]
	public void EnemyChasesThePlayerAndStopsNearItOrWhenItIsDead() {
		// After 1 s the enemy has gone from z 10 to about 6.5, roughly 3.5 units a second, facing
		// -z toward the player. It stops at about 1.45 from the player and clears IsMove. Once the
		// player is dead, it stays put even though the player has moved.
		GameObject enemy = Spawn(Scenes.Level(), new Vector3(0, 1, 10));
		Animator anim = enemy.GetComponent<Animator>();
		Engine.Run(1);
		Assert.True(anim.GetBool("IsMove"));
		Assert.InRange(enemy.transform.position.z, 6.4f, 6.6f);
		Assert.Equal(-1, enemy.transform.forward.z, 3);
		Engine.Run(3);
		Assert.False(anim.GetBool("IsMove"));
		Assert.InRange(enemy.transform.position.z, 1.4f, 1.5f);
		Player.GetComponent<PlayerHealth>().presenthp = 0;
		Player.transform.position = new Vector3(0, 1, -10);
		Engine.Run(1);
		Assert.InRange(enemy.transform.position.z, 1.4f, 1.5f);
	}

	[Fact]
	public void EnemyAttacksThePlayerInReachEachSecondUntilItLeavesOrDies() {
		// At z 1.4 the player starts inside the enemy's 1.5 reach. After 1.1 s exactly one
		// 10-point hit has landed (100 to 90), and moving the player away clears IsAttack on the
		// next frame.
		GameObject enemy = Spawn(Scenes.Level(), new Vector3(0, 1, 1.4f));
		Animator anim = enemy.GetComponent<Animator>();
		PlayerHealth player = Player.GetComponent<PlayerHealth>();
		Engine.Run(1.1f);
		Assert.True(anim.GetBool("IsAttack"));
		Assert.Equal(90, player.presenthp);
		Player.transform.position = new Vector3(10, 1, 0);
		Engine.Step();
		Assert.False(anim.GetBool("IsAttack"));
		player.presenthp = 0;
		Engine.Step();
		Assert.False(enemy.GetComponent<SphereCollider>().enabled);
	}

	[Fact]
	public void SpawnerStartsWavesWhenThePlayerLeavesAndCloseSpawnStopsThem() {
		// The player box starts inside the spawn trigger at the origin, and nothing spawns in 5 s.
		// Moving it to x 10 leaves the trigger and one enemy comes within 3 s. Moving on to the
		// CloseSpawn box at x 20 stops further waves, so the count stays at one.
		Spawn spawn = Trigger<Spawn>(Vector3.zero);
		spawn.SpawnPoint = new[] { Scenes.Make("Point").transform };
		spawn.Enemy = new[] { Prefab() };
		Trigger<CloseSpawn>(new Vector3(20, 0, 0)).spawn = spawn;
		GameObject player = Tagged("Player");
		Engine.Run(5);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Run(3);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
		player.transform.position = new Vector3(20, 0, 0);
		Engine.Run(5);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void EndlessModeCountsDownAfterAClickThenSpawnsWaves() {
		// The click starts the countdown; 7 s later the hint is hidden and one enemy has come from
		// each of the level's two spawn points.
		Scenes.Level();
		Engine.Step();
		Text hint = GameObject.Find("Hint").GetComponent<Text>();
		Assert.Equal("点击屏幕开始游戏。", hint.text);
		Click(new Vector3(640, 500, 0));
		Engine.Run(1);
		Assert.Equal("欢迎来到无尽模式，游戏将在4秒后开始!", hint.text);
		Engine.Run(7);
		Assert.False(hint.enabled);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void SaviourModeCountsDownThenSpawnsEverySixSeconds() {
		// The first enemy arrives between 10 and 11.5 s after the click.
		Text hint = Scenes.Make<Text>("Hint");
		JszManager manager = Scenes.Make<JszManager>("JszManager");
		manager.SpawnPoint = new[] { Scenes.Make("Point").transform };
		manager.Enemy = new[] { Prefab() };
		Engine.Step();
		Click(new Vector3(640, 500, 0));
		Assert.Equal("欢迎来到救世主模式，游戏将在5秒后开始!", hint.text);
		Engine.Run(10);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
		Engine.Run(1.5f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void WavesComeAtMostOnceASecondHoweverLongTheGameRuns() {
		// Three spawners share one point and one template. The player leaves the spawn trigger and
		// the click starts both modes, so even after 600 s the next 10 s add about 3 × 10 = 30
		// enemies, with ±3 allowed.
		Scenes.Make<Text>("Hint");
		Spawn spawn = Trigger<Spawn>(Vector3.zero);
		EndlessManager endless = Scenes.Make<EndlessManager>("EndlessManager");
		JszManager saviour = Scenes.Make<JszManager>("JszManager");
		spawn.SpawnPoint = endless.SpawnPoint = saviour.SpawnPoint = new[] { Scenes.Make("Point").transform };
		spawn.Enemy = endless.Enemy = saviour.Enemy = new[] { Prefab() };
		GameObject player = Tagged("Player");
		Engine.Step();
		player.transform.position = new Vector3(10, 0, 0);
		Click(new Vector3(640, 500, 0));
		Engine.Run(600);
		int before = GameObject.FindGameObjectsWithTag("Enemy").Length;
		Engine.Run(10);
		Assert.InRange(GameObject.FindGameObjectsWithTag("Enemy").Length - before, 27, 33);
	}

	[Fact]
	public void PoolHandsOutIdleEnemiesInTurnAndGrowsUnlessLocked() {
		// With two pooled and the size locked, the pool hands out two different idle enemies and
		// then null once both are active. Unlocked, it makes a new one instead.
		EnemyPool pool = Scenes.Make<EnemyPool>("Pool");
		pool.enemyObj = new[] { Prefab() };
		pool.pooledAmount = 2;
		pool.lockPoolSize = true;
		Engine.Step();
		GameObject first = pool.GetPooledObject(), second = pool.GetPooledObject();
		Assert.NotSame(first, second);
		first.SetActive(true);
		second.SetActive(true);
		Assert.Null(pool.GetPooledObject());
		pool.lockPoolSize = false;
		Assert.DoesNotContain(pool.GetPooledObject(), new[] { null, first, second });
	}

	[Fact]
	public void MineExplodesUnderAnEnemyAndGoesWhenLeftOrAfter15Seconds() {
		// Three mines are placed. The one at z 5 has an enemy at z 6 and a crate at x 3 beside it.
		// The one at x -20 starts under the rock, which then moves away. The one at x 20 is left
		// alone.
		EndlessManager level = Scenes.Level();
		GameObject blast = Scenes.Make<ParticleSystem>("Blast").gameObject;
		blast.SetActive(false);
		foreach (Vector3 at in new[] { new Vector3(0, 1, 5), new Vector3(-20, 1, 0), new Vector3(20, 1, 0) }) {
			MineScripts mine = Trigger<MineScripts>(at);
			mine.particle = blast;
			mine.gameObject.tag = "Mine";
		}
		Transform rock = Scenes.Make<BoxCollider>("Rock").transform;
		rock.position = new Vector3(-20, 1, 0);
		Rigidbody crate = Scenes.Make<Rigidbody>("Crate");
		crate.transform.position = new Vector3(3, 1, 5);
		crate.gameObject.AddComponent<BoxCollider>();
		Engine.Step();
		EnemyHealth near = Spawn(level, new Vector3(0, 1, 6)).GetComponent<EnemyHealth>();
		EnemyHealth far = Spawn(level, new Vector3(0, 1, 14)).GetComponent<EnemyHealth>();
		rock.position = new Vector3(-40, 1, 0);
		Engine.Step();
		// The near enemy drops from 100 to -50, a 150 hit with no floor at zero, while the far one
		// at z 14 is untouched. The crate is pushed +x, away from the blast.
		Assert.Equal(-50, near.presenthp);
		Assert.Equal(100, far.presenthp);
		Assert.True(crate.velocity.x > 0);
		Assert.True(GameObject.Find("Blast(Clone)").GetComponent<ParticleSystem>().isPlaying);
		// The exploded mine and the one the rock left are gone, so only the untouched mine at x 20
		// remains; it goes after 15 s.
		Assert.Single(GameObject.FindGameObjectsWithTag("Mine"));
		Engine.Run(15);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Mine"));
	}

	[Fact]
	public void PlayerPicksUpTheSpinningItemIntoTheKnapsack() {
		// The drop template is cloned beside the player and given ID 7.
		EndlessManager level = Scenes.Level();
		GameObject item = Object.Instantiate(level.Enemy[0].GetComponent<EnemyHealth>().DropItem, new Vector3(3, 1, 0), Quaternion.identity);
		item.GetComponent<TriggerItem>().GetID(7);
		Engine.Run(1);
		// After 1 s its forward.x is about 0.34, the sine of roughly 20 degrees of spin. Stepping
		// onto it adds ID 7 to the knapsack and destroys the clone.
		Assert.InRange(item.transform.forward.x, 0.33f, 0.35f);
		Player.transform.position = new Vector3(3, 1, 0);
		Engine.Step();
		Assert.Equal(7, Knapsack.Instance.items.Last().ID);
		Assert.Null(GameObject.Find("DropItem(Clone)"));
	}
}
