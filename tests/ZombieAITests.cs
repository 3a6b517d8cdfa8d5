/*
 * Scene tests check how zombies move, pick targets, take damage and die, and how the level reacts.
 * Each test builds a player, zombies, civilians or a door from bare GameObjects, runs the engine,
 * and reads animator flags, health values, health-bar scale, game state and the log. The builders
 * attach only the components and children the tests later read: a Player tag, a HealthBar child at
 * x scale .46, and three bloodpos children. Several tests set static level data in Constants and
 * UserPrefs before building the scene, because the outcomes they assert differ by level.
 * AttackUntil sets the player's IsAttack flag and keeps the player facing the zombie while time
 * advances.
 */
using UnityEngine;
using Xunit;

public class ZombieAITests : SceneTest
{
	static GameObject Player(Vector3 position)
	{
		GameObject player = Make("Player", position);
		player.tag = "Player";
		// Tests read the player's damage from Wheels4Control.health, and the IsAttack and IsRoar
		// flags they set live on this Animator.
		player.AddComponent<Wheels4Control>();
		player.AddComponent<Animator>();
		player.AddComponent<Collider>();
		return player;
	}

	static GameObject Zombie(string name, Vector3 position)
	{
		GameObject zombie = Make(name, position);
		zombie.AddComponent<ZombieAI>();
		zombie.AddComponent<ZombieEffects>();
		zombie.AddComponent<Animator>();
		zombie.AddComponent<Rigidbody>();
		zombie.AddComponent<Collider>();
		// Full health shows as an x scale of .46, and each hit is measured as a drop from it, e.g.
		// to .23 after one hit on an AxeManZombie.
		Make("HealthBar", position + new Vector3(0, 2, 0), zombie).transform.localScale = new Vector3(.46f, .05f, .05f);
		// The children bloodpos1 to bloodpos3 sit at x = 1, 2, 3 from the zombie, the only x
		// values a blood splat is accepted at.
		for(int i = 1; i <= 3; i++)
		{
			Make("bloodpos" + i, position + new Vector3(i, 1, 0), zombie);
		}
		return zombie;
	}

	// The player attacks, turned toward the zombie, until the condition holds.
	static bool AttackUntil(GameObject player, GameObject zombie, System.Func<bool> condition, float seconds)
	{
		// The flag is never cleared here, so the player is still attacking in any later run of the
		// same test.
		player.GetComponent<Animator>().SetBool("IsAttack", true);
		return RunUntil(() =>
		{
			// Re-aiming every step keeps a moving zombie in front of the player, since an attack
			// that is not facing the zombie does not hit.
			player.transform.LookAt(zombie.transform);
			return condition();
		}, seconds);
	}

	[Fact]
	public void ZombieEffectsSplatsBloodAtABloodPositionForAShortWhile()
	{
		Player(new Vector3(0, 0, 50));
		GameObject zombie = Zombie("Zombie", Vector3.zero);
		Engine.Run(1f / 60);
		zombie.GetComponent<ZombieEffects>().showBloodSplat();
		Assert.Equal(1, Count("BloodSplat(Clone)"));
		Assert.Contains(GameObject.Find("BloodSplat(Clone)").transform.position.x, new[] { 1f, 2f, 3f });
		// Time since the splat totals .35 s after this run and .45 s after the next, so the splat
		// must last somewhere between the two.
		Engine.Run(.35f);
		Assert.Equal(1, Count("BloodSplat(Clone)"));
		Engine.Run(.1f);
		Assert.Equal(0, Count("BloodSplat(Clone)"));
	}

	[Fact]
	public void HuntedZombieGoesForThePlayerAndDiesUnderItsAttack()
	{
		// One food item left in slot [0,1] means this zombie's death ends the level: the count
		// drops to 0, the state becomes LEVELCOMPLETE and the time scale .5.
		Constants.totalFoodPerLevel[0, 1] = 1;
		GameObject player = Player(Vector3.zero);
		GameObject zombie = Zombie("AxeManZombie", new Vector3(0, 0, 6));
		Animator animator = zombie.GetComponent<Animator>();
		// Starting 6 units away, the zombie must close to within 1.7 units and start attacking
		// inside 3 seconds.
		Assert.True(RunUntil(() => animator.GetBool("IsAttack"), 3));
		Assert.InRange(Vector3.Distance(zombie.transform.position, player.transform.position), 0, 1.7f);
		// AttackOnPlayer is sent by hand, and each call takes one point, 100 to 99.
		zombie.SendMessage("AttackOnPlayer");
		Assert.Equal(99, player.GetComponent<Wheels4Control>().health);

		Transform bar = zombie.transform.Find("HealthBar");
		Assert.True(AttackUntil(player, zombie, () => Count("BloodSplat(Clone)") > 0, 3));
		// The first splat marks one hit, which halves the bar from .46 to .23.
		Assert.Equal(.23f, bar.localScale.x, 3);
		Assert.True(AttackUntil(player, zombie, () => animator.GetBool("IsDeath"), 5));
		Assert.Equal(0, Constants.totalFoodPerLevel[0, 1]);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.Equal(.5f, Time.timeScale);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void DefendingZombieGoesForTheNearestCivilianThenForThePlayer(int levelType)
	{
		// Level types 2 and 3 both send the zombie after the civilian 1 unit away before the
		// player 40 units off. They differ only at the end, where type 3 stays in GAMEPLAY and
		// turns the door to +x, while type 2 completes the level and leaves the door facing
		// forward.
		Constants.levelType = levelType;
		Constants.totalFoodPerLevel[0, 1] = 1;
		GameObject player = Player(new Vector3(0, 0, 40));
		GameObject zombie = Zombie("Zombie", Vector3.zero);
		Civilian near = Civilian("Civilian", new Vector3(1, 0, 0)), far = Civilian("Civilian", new Vector3(0, 0, -8));
		GameObject door = Make("Door", new Vector3(0, 0, 60));
		door.tag = "Door";
		door.AddComponent<Door>();
		Engine.Run(.1f);
		AssertFacing(zombie.transform, new Vector3(1, 0, 0));
		Assert.True(zombie.GetComponent<Animator>().GetBool("IsAttack"));
		zombie.SendMessage("AttackOnPlayer");
		// Only the nearest civilian takes the hit, and the one 8 units behind stays at 100.
		Assert.Equal(99, near.health);
		Assert.Equal(100, far.health);

		// With the player 1.5 units on the zombie's other side, it becomes the target and the
		// civilian is not hit again.
		player.transform.position = new Vector3(-1.5f, 0, 0);
		Engine.Run(.1f);
		AssertFacing(zombie.transform, new Vector3(-1, 0, 0));
		zombie.SendMessage("AttackOnPlayer");
		Assert.Equal(99, player.GetComponent<Wheels4Control>().health);
		Assert.Equal(99, near.health);

		Assert.True(AttackUntil(player, zombie, () => zombie.GetComponent<Animator>().GetBool("IsDeath"), 5));
		Assert.Equal(levelType == 3 ? GameManager.GameState.GAMEPLAY : GameManager.GameState.LEVELCOMPLETE, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		AssertFacing(door.transform, levelType == 3 ? new Vector3(1, 0, 0) : Vector3.forward);
	}

	static Civilian Civilian(string name, Vector3 position)
	{
		GameObject civilian = Make(name, position);
		civilian.tag = "Civilian";
		civilian.AddComponent<Collider>();
		return civilian.AddComponent<Civilian>();
	}

	[Fact]
	public void PlayersRoarStunsTheZombiesForFiveSeconds()
	{
		Animator roar = Player(Vector3.zero).GetComponent<Animator>();
		Animator zombie = Zombie("Zombie", new Vector3(0, 0, 1.5f)).GetComponent<Animator>();
		// Roar is raised for .1 s and then cleared. The zombie 1.5 units away should stay stunned
		// about five seconds in all: no attack for the next 4.8 s, idle meanwhile, then an attack
		// within the following .5 s.
		roar.SetBool("IsRoar", true);
		Engine.Run(.1f);
		roar.SetBool("IsRoar", false);
		Assert.False(RunUntil(() => zombie.GetBool("IsAttack"), 4.8f));
		Assert.True(zombie.GetBool("IsIdle"));
		Assert.True(RunUntil(() => zombie.GetBool("IsAttack"), .5f));
	}

	[Fact]
	public void BossReachesFartherTakesSmallerHitsAndSoundsOnBossLevels()
	{
		UserPrefs.currentLevel = 6;
		GameObject player = Player(Vector3.zero);
		GameObject boss = Zombie("Boss", new Vector3(0, 0, 3));
		boss.tag = "Boss";
		Animator zombie = Zombie("Zombie", new Vector3(3, 0, 0)).GetComponent<Animator>();
		Assert.True(RunUntil(() => boss.GetComponent<Animator>().GetBool("IsAttack"), .5f));
		// At the same 3-unit distance, the ordinary zombie stays out of reach for a whole second
		// while the boss attacks within .5 s.
		Assert.False(RunUntil(() => zombie.GetBool("IsAttack"), 1));
		Assert.Equal(GameManager.SoundState.BOSSZOMBIESOUND, SingeltonBase<GameManager>.Instance.soundState);
		Assert.True(AttackUntil(player, boss, () => Count("BloodSplat(Clone)") > 0, 1));
		// A boss hit costs a third of an ordinary one: .46 - .23/3 ≈ .3833.
		Assert.Equal(.46f - .23f / 3, boss.transform.Find("HealthBar").localScale.x, 4);
	}

	[Fact]
	public void PlayersAttackHitsOnlyWhileItFacesTheZombie()
	{
		GameObject player = Player(Vector3.zero);
		// A 70-degree yaw turns the player away from the zombie straight ahead at z 1.5, so two
		// seconds of attacking leave no splat and a full bar.
		player.transform.rotation = Quaternion.Euler(new Vector3(0, 70, 0));
		player.GetComponent<Animator>().SetBool("IsAttack", true);
		GameObject zombie = Zombie("Zombie", new Vector3(0, 0, 1.5f));
		Engine.Run(2);
		Assert.Equal(0, Count("BloodSplat(Clone)"));
		Assert.Equal(.46f, zombie.transform.Find("HealthBar").localScale.x);
		Assert.True(AttackUntil(player, zombie, () => Count("BloodSplat(Clone)") > 0, 1));
	}

	[Fact]
	public void ZombieTurnsAwayFromAnObstacleAheadButNotFromThePlayer()
	{
		Player(new Vector3(0, 0, 10));
		GameObject blocked = Zombie("Zombie", Vector3.zero), clear = Zombie("Zombie", new Vector3(0, 0, 14));
		// The rock 3 units ahead of the first zombie should turn it about 40 degrees, while the
		// second zombie, with only the player ahead, turns straight to it.
		Make("Rock", new Vector3(0, 0, 3)).AddComponent<Collider>();
		Engine.Run(.1f);
		Assert.InRange(Vector3.Angle(blocked.transform.forward, Vector3.forward), 39, 41);
		AssertFacing(clear.transform, new Vector3(0, 0, -1));
	}

	[Fact]
	public void CarsAreAttackedOnlyWhileTouched()
	{
		Constants.levelType = 2;
		Player(new Vector3(0, 0, 40));
		GameObject zombie = Zombie("Zombie", Vector3.zero);
		// A civilian named Audi is attacked only at contact range: at 3 units there is no attack
		// flag and no damage, and at .8 units there are both.
		Civilian car = Civilian("Audi", new Vector3(0, 0, 3));
		Engine.Run(.1f);
		Assert.False(zombie.GetComponent<Animator>().GetBool("IsAttack"));
		zombie.SendMessage("AttackOnPlayer");
		Assert.Equal(100, car.health);
		car.transform.position = new Vector3(0, 0, .8f);
		Engine.Run(.1f);
		Assert.True(zombie.GetComponent<Animator>().GetBool("IsAttack"));
		zombie.SendMessage("AttackOnPlayer");
		Assert.Equal(99, car.health);
	}

	[Fact]
	public void TutorialLogsItsDesignEventsAsItsZombiesDie()
	{
		UserPrefs.currentLevel = 1;
		Constants.totalFoodPerLevel[0, 0] = 2;
		GameObject player = Player(Vector3.zero);
		GameObject first = Zombie("Zombie", new Vector3(0, 0, 1.5f)), second = Zombie("Zombie", new Vector3(0, 0, -30));
		Engine.Run(.1f);
		// Before its AI is started, a zombie beside the player is biting, not attacking.
		Assert.True(first.GetComponent<Animator>().GetBool("IsBiting"));
		// The tutorial starts the zombies' AI.
		first.GetComponent<ZombieAI>().startAINow = second.GetComponent<ZombieAI>().startAINow = true;
		Assert.True(AttackUntil(player, first, () => first.GetComponent<Animator>().GetBool("IsDeath"), 5));
		// Each death logs its own event: KillZombie1 after the first and KillZombie2 only after
		// the second.
		Assert.Contains("Tutorial::Lvl1::KillZombie1", Log);
		Assert.DoesNotContain("KillZombie2", Log);
		// The second zombie is moved 1.5 units behind the player, within reach of its attack.
		second.transform.position = new Vector3(0, 0, -1.5f);
		Assert.True(AttackUntil(player, second, () => second.GetComponent<Animator>().GetBool("IsDeath"), 5));
		Assert.Contains("Tutorial::Lvl1::KillZombie2", Log);
	}
}
