// The engine's part: builds one hunt level from the game's scripts, plays it and drives the player
// as its input would.
using System;
using System.Linq;
using UnityEngine;

// Set before the first Engine.Run, the frame that gives every script Awake and Start; episode 1,
// level 2 means cell [0, 1] of totalFoodPerLevel.
Constants.levelType = 1;
UserPrefs.currentEpisode = 1;
UserPrefs.currentLevel = 2;
// The tests expect vehicle 4 to take vehicle2Texture, here the one named Vehicle4Skin.
UserPrefs.currentVehicle = 4;

GameObject player = Make("Player", new Vector3(0, 0, 0));
player.tag = "Player";
Wheels4Control control = player.AddComponent<Wheels4Control>();
Animator playerAnimator = player.AddComponent<Animator>();
player.AddComponent<Collider>();
player.AddComponent<Renderer>();
VehicleSwitch vehicle = player.AddComponent<VehicleSwitch>();
vehicle.vehicle1Texture = new Texture { name = "Vehicle3Skin" };
vehicle.vehicle2Texture = new Texture { name = "Vehicle4Skin" };
vehicle.vehicle3Texture = new Texture { name = "Vehicle5Skin" };

GameObject tank = Make("WaterTank", new Vector3(0, 0, 8));
tank.AddComponent<WaterEffect>();
tank.AddComponent<Collider>();
Make("SprayPos", new Vector3(0, 2, 8), tank);

// With the table's 2 in that cell, the level has two zombies.
GameObject[] zombies = new GameObject[Constants.totalFoodPerLevel[0, 1]];
for(int i = 0; i < zombies.Length; i++)
{
	// Zombie i stands at (6i, 0, 20 + 10i): (0, 0, 20), then (6, 0, 30).
	zombies[i] = Make("Zombie" + (i + 1), new Vector3(i * 6, 0, 20 + i * 10));
	zombies[i].AddComponent<ZombieAI>();
	zombies[i].AddComponent<ZombieEffects>();
	zombies[i].AddComponent<Animator>();
	zombies[i].AddComponent<Rigidbody>();
	zombies[i].AddComponent<Collider>();
	// The HealthBar child marks a zombie still to hunt; the loop skips a zombie once its HealthBar
	// is no longer among its children.
	Make("HealthBar", zombies[i].transform.position + new Vector3(0, 2, 0), zombies[i]).transform.localScale = new Vector3(.46f, .05f, .05f);
	for(int b = 1; b <= 3; b++)
	{
		Make("bloodpos" + b, zombies[i].transform.position + new Vector3(b * .2f - .4f, 1.5f, 0), zombies[i]);
	}
}

GameObject camera = Make("Main Camera", new Vector3(0, 5, -10));
camera.tag = "MainCamera";
camera.AddComponent<Camera>();
Make("Sign", new Vector3(4, 0, 5)).AddComponent<LookAtCameraBehaviour>();
Make("Pickup", new Vector3(-3, 1, 14)).AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
GameObject river = Make("River", new Vector3(-10, 0, 10));
river.AddComponent<Renderer>();
river.AddComponent<ScrollBehaviour>();
GameObject walker = Make("Walker", new Vector3(10, 0, 10));
walker.AddComponent<Animator>();
walker.AddComponent<WalkController>();
Make("Marker", new Vector3(0, 3, 0)).AddComponent<LookAtBehaviour>().Target = player.transform;
GameObject text = Make("LevelText", new Vector3(0, 4, 3));
text.AddComponent<Renderer>();
text.AddComponent<fadeOutText>();

Console.WriteLine("Level " + UserPrefs.currentLevel + ": " + zombies.Length + " zombies to kill");
// spray and splat keep the last clone printed so each new one prints once; attacking and dead keep
// each zombie's flag from the last frame.
GameObject spray = null, splat = null;
bool[] attacking = new bool[zombies.Length], dead = new bool[zombies.Length];
// At most 3600 frames of 1/60 s; it stops early only when every zombie was seen dying and the
// state is LEVELCOMPLETE.
for(int frame = 0; frame < 60 * 60 && !(dead.All(d => d) && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE); frame++)
{
	// Through the tank first, then to each living zombie in turn, attacking it within reach.
	GameObject target = tank.transform.Find("SprayPos") != null ? tank : zombies.FirstOrDefault(z => z.transform.Find("HealthBar") != null);
	bool inReach = false;
	if(target != null)
	{
		player.transform.LookAt(target.transform.position);
		// The tank is never in reach: the player drives on until the two unit boxes overlap; a
		// zombie is reached within 1.2.
		inReach = target != tank && Vector3.Distance(player.transform.position, target.transform.position) < 1.2f;
		if(!inReach)
		{
			// 0.1 per frame: the tank's gap of 8 drops under 1 after about 71 frames.
			player.transform.position += player.transform.forward * (6f / 60);
		}
	}
	playerAnimator.SetBool("IsAttack", inReach);
	Engine.Run(1f / 60);

	if(GameObject.Find("SteamSpray(Clone)") is GameObject newSpray && newSpray != spray)
	{
		spray = newSpray;
		Console.WriteLine("Steam sprays at " + At(spray.transform.position));
	}
	if(GameObject.Find("BloodSplat(Clone)") is GameObject newSplat && newSplat != splat)
	{
		splat = newSplat;
		Console.WriteLine("Blood splats at " + At(splat.transform.position));
	}
	for(int i = 0; i < zombies.Length; i++)
	{
		// The zombie's attack clip sends AttackOnPlayer as it strikes.
		Animator animator = zombies[i].GetComponent<Animator>();
		// Only the frame on which IsAttack turns on sends AttackOnPlayer, so a held attack strikes
		// once.
		if(animator.GetBool("IsAttack") && !attacking[i])
		{
			zombies[i].SendMessage("AttackOnPlayer");
			Console.WriteLine(zombies[i].name + " strikes: player health " + control.health);
		}
		attacking[i] = animator.GetBool("IsAttack");
		if(animator.GetBool("IsDeath") && !dead[i])
		{
			dead[i] = true;
			Console.WriteLine(zombies[i].name + " dies");
		}
	}
}
Console.WriteLine("Game state: " + SingeltonBase<GameManager>.Instance.GetCurrentGameState());
Console.WriteLine("Player health: " + control.health);
Console.WriteLine("Kills left: " + Constants.totalFoodPerLevel[0, 1]);
// Engine.Run scales each frame's game time by this value.
Console.WriteLine("Time scale: " + Time.timeScale);

// Position is set before parent, and the parent setter keeps world position, so the given position
// stays in world space.
static GameObject Make(string name, Vector3 position, GameObject parent = null)
{
	GameObject gameObject = new GameObject(name);
	gameObject.transform.position = position;
	gameObject.transform.parent = parent?.transform;
	return gameObject;
}

// One decimal at most, trailing zeros dropped: 1.96 prints as 2, and (0, 2, 8) as (0, 2, 8).
static string At(Vector3 p) => $"({p.x:0.#}, {p.y:0.#}, {p.z:0.#})";
