/*
 * Drives one zombie from FixedUpdate, choosing a routine by Constants.levelType: in type 1 it
 * hunts the player, and in types 2 and 3 it goes after the nearest Civilian-tagged object, turning
 * on the player within 20 units. Both routines steer with LookAt and raycast turns, pick animator
 * states through the zombie*State methods, and schedule Invoke timers that clear cooldown flags
 * later. Player hits land in reduceHealth, which shrinks the HealthBar child and, on death,
 * decrements the shared Constants.totalFoodPerLevel counter, ending the level when it reaches
 * zero.
 */
using System;
using UnityEngine;

public class ZombieAI : MonoBehaviour 
{
	public GameObject player;
	private GameObject civilian;
	public float zombie_speed;
	private Animator animator;
	private bool isZombieVisible;
	/// <summary>
	/// Gates takeTurns; the routines clear it while chasing or avoiding, and only the type 1
	/// routine sets it again when the player is out of range.
	/// </summary>
	private bool shouldtaketurn;
	private bool isPlayerDetected;
	/// <summary>
	/// True for 3 seconds after an obstacle turn; while set, no further obstacle turn is taken and
	/// the zombie does not re-aim at the player.
	/// </summary>
	private bool isMakingWay = false;
	/// <summary>
	/// Cleared on each counted hit and restored 1.5 seconds later, so the many reduceHealth calls
	/// queued during one player attack land at most once per 1.5 seconds.
	/// </summary>
	private bool reducehealthnow;
	/// <summary>
	/// Attack cooldown, cleared when an attack starts and restored by setZombieAttack after 1, 1.5
	/// or 3 seconds depending on routine and tag.
	/// </summary>
	private bool zombieattacknow = true;
	private GameObject healthbar;
	/// <summary>
	/// Health bar width removed per hit; a bar starting at width 1 would reach zero on the fifth
	/// hit (1 - 5 × 0.23 = -0.15).
	/// </summary>
	private float scale;
	public bool startAINow = true;
	private bool isZombieDead;
	/// <summary>
	/// Set for 5 seconds after the player's Animator reports IsRoar; while set the zombie picks no
	/// walk or run state and starts no attack.
	/// </summary>
	private bool stun;
	private GameObject troubled_object;
	private bool isAttackingOnPlayer;
	/// <summary>
	/// Cleared whenever the player comes within 20 units, so the prey is chosen again, once, after
	/// the player leaves.
	/// </summary>
	private bool civilin_updated;
	/// <summary>
	/// Distance to the prey at which walking changes to attacking, set from the prey's name.
	/// </summary>
	private float CentreDistance;
	private bool isAttackingOnCivilian;
	private bool isCollidedWithCivilianCar;
	private bool isPlayerInRange;
	private float attackDistance;
	private bool isPlayerInAttackingRange;
	/// <summary>
	/// When set, the next counted hit halves Time.timeScale.
	/// </summary>
	private bool slowdowntime;
	private bool bossSound;
	private bool firstZombieDie;

	// Use this for initialization
	void Start () 
	{
		firstZombieDie = false;
		bossSound = false;
		isAttackingOnCivilian = false;
		isAttackingOnPlayer = false;
		// Falls back to the Player-tagged object when none was assigned.
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player").gameObject;
		}
		animator = GetComponent<Animator>();
		if(Constants.levelType == 1)
		{
			// Random wandering only in level type 1: first turn after 6 seconds, then every 8.
			InvokeRepeating("takeTurns", 6, 8);
		}
		isPlayerDetected = false;
		isMakingWay = false;
		shouldtaketurn = true;
		reducehealthnow = true;
		// A child named HealthBar is required; its x scale stands for the zombie's health.
		healthbar = transform.FindChild("HealthBar").gameObject;
		scale = .23f;
		if(Constants.levelType == 2 || Constants.levelType == 3)
		{
			// The prey must be chosen before setCenterDistnce, which reads its name.
			troubled_object = findNearestPrey();
			civilin_updated = true;
			setCenterDistnce();
		}
		if(Constants.isDebug)
		{
			Debug.LogError("Leveltype : " + Constants.levelType);
		}
		if(UserPrefs.currentLevel == 1)
		{
			startAINow = false;
			// On level 1 the zombie starts biting, and the type 1 hunt routine stays off while
			// startAINow is false.
			zombieBitingState();
		}
	}

	void FixedUpdate()
	{
		// If any of the type 1 conditions fails, control drops to the final else and the zombie
		// idles; a dead or not yet started zombie in range is left as it is.
		if(Constants.levelType == 1 && SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && calculateDistanceFromPlayer() < 40)
		{
			if(!isZombieDead)
			{
				if(startAINow)
				{
					zombieKillingMissionProcess();
				}
			}	
		}
		else if(Constants.levelType == 2 || Constants.levelType == 3)
		{
			// Outside GAMEPLAY the zombie is forced idle; a dead one in GAMEPLAY is untouched so
			// its death animation plays.
			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
			{
				if(!isZombieDead)
				{
					savingCivilianMissionProcess();
				}
			}
			else
			{
				zombieIdleState();
			}
		}
		else
		{
			zombieIdleState();
		}
	}

	void savingCivilianMissionProcess()
	{
		// An obstacle within 5 units ahead triggers a turn, then further obstacle turns wait 3
		// seconds for setIsMakingWay.
		if(checkForHinderence(Vector3.forward) && !isMakingWay)	
		{
			if(Constants.isDebug)
			{
				Debug.LogError("Taking sharp turn from fixed update");
			}
			takeSharpTurn();
			isMakingWay = true;
			shouldtaketurn = false;
			Invoke("setIsMakingWay", 3.0f);
		}

		//If player is in range coming fomr a distance	
		if(calculateDistanceFromPlayer() < 20)
		{
			if(!bossSound)
			{
				// The boss sound plays on levels 6, 10, 14 and 18, at most once per zombie since
				// bossSound is never cleared.
				if(UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 14 || UserPrefs.currentLevel == 18)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BOSSZOMBIESOUND);
					bossSound = true;
				}
			}
			isAttackingOnCivilian = false;
			isPlayerInRange = true;
			civilin_updated = false;
			//if player is close enough
			//Hardcode for stunn
			if(player.GetComponent<Animator>().GetBool("IsRoar") && !stun)
			{
				zombieIdleState();
				stun = true;
				Invoke("setStun", 5);
			}
			//should start attacking
			if(!stun)		
			{	
				animationStateDecider();
			}
			shouldtaketurn = false;
			if(!isMakingWay)
			{	
				transform.LookAt(player.transform);
			}
			// Melee range here is fixed at 1.7 units, with a 3 second cooldown between attacks.
			if(calculateDistanceFromPlayer() < 1.7)		
			{
				if(!stun && !animator.GetBool("IsAttack"))
				{
					if(zombieattacknow)
					{
						zombieAttackState();
						zombieattacknow = false;
						Invoke("setZombieAttack", 3);
						isAttackingOnPlayer = true;
					}
					else
					{
						zombieIdleState();
					}
				}
				if(player.GetComponent<Animator>().GetBool("IsAttack") || player.GetComponent<Animator>().GetBool("IsAttackOnPress"))
				{
					// Each physics step with the player's attack flags set queues another
					// reduceHealth 0.6 seconds later; reducehealthnow limits these to one counted
					// hit.
					Invoke("reduceHealth", .6f);
				}
		
			}
			else
			{
				isAttackingOnPlayer = false;
			}
		}
		else
		{
			isPlayerInRange = false;
			isAttackingOnPlayer = false;
			if(!civilin_updated)
			{
				troubled_object = findNearestPrey();
				setCenterDistnce();
				civilin_updated = true;
			}
			transform.LookAt(troubled_object.transform);
			// Car prey, named Audi or MonsterTruck, is attacked only while the collision handlers
			// report contact; other prey only needs to be within CentreDistance.
			if(calculateDistanceFromCivilian(troubled_object) < CentreDistance)
			{
				if(troubled_object.gameObject.name == "Audi" || troubled_object.gameObject.name == "MonsterTruck")
				{
					if(isCollidedWithCivilianCar)
					{
						isAttackingOnCivilian = true;
						if(!animator.GetBool("IsAttack")) 
						{	
							zombieAttackState();
						}
					}
				}
				else
				{
					isAttackingOnCivilian = true;
					if(!animator.GetBool("IsAttack")) 
					{	
						zombieAttackState();
					}
				}
			}
			else
			{
				isAttackingOnCivilian = false;
				// During the attack cooldown the zombie idles rather than walking on.
				if(!zombieattacknow)
				{
					zombieIdleState();
				}
				else
				{
					zombieWalkState();
				}
				shouldtaketurn = false;
			}
		}
	}

	/// <summary>
	/// Type 1 counterpart of savingCivilianMissionProcess with the same obstacle and stun handling
	/// but no prey; out of range it walks and allows random turns.
	/// </summary>
	void zombieKillingMissionProcess()
	{
		if(checkForHinderence(Vector3.forward) && !isMakingWay)	
		{
			if(Constants.isDebug)
			{
				Debug.LogError("Taking sharp turn from fixed update");
			}
			takeSharpTurn();
			isMakingWay = true;
			shouldtaketurn = false;
			Invoke("setIsMakingWay", 3.0f);
		}

		//If player is in range coming fomr a distance	
		if(calculateDistanceFromPlayer() < 20)		
		{
			if(!bossSound)
			{
				if(UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 14 || UserPrefs.currentLevel == 18)
				{
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BOSSZOMBIESOUND);
					bossSound = true;
				}
			}
			//if player is close enough
			//Hardcode for stunn
			if(player.GetComponent<Animator>().GetBool("IsRoar") && !stun)
			{
				if(Constants.isDebug)
				{
					Debug.LogError("Stunning!!");
				}
				zombieIdleState();
				stun = true;
				Invoke("setStun", 5);
			}
			if(Constants.isDebug)
			{
				Debug.LogError("Player detected");
			}
			//should start attacking
			if(!stun)		
			{	
				animationStateDecider();
			}
			shouldtaketurn = false;
			if(!isMakingWay)
			{	
				if(Constants.isDebug)
				{
					Debug.LogError("looking at player");
				}
				transform.LookAt(player.transform);
			}
			if(gameObject.tag == "Boss")
			{
				if(Constants.isDebug)
				{
					Debug.LogError("Distance!!!");
				}
				// A Boss attacks from 3.8 units with a 1.5 second cooldown, other zombies from 1.7
				// units with 1 second.
				attackDistance = 3.8f;
			}
			else
			{
				attackDistance = 1.7f;
			}
			if(calculateDistanceFromPlayer() < attackDistance)		
			{
				isPlayerInAttackingRange = true;
				if(!stun && !animator.GetBool("IsAttack"))
				{
					if(zombieattacknow)
					{
						zombieAttackState();
						zombieattacknow = false;
						if(gameObject.tag == "Boss")
						{
							Invoke("setZombieAttack", 1.5f);
						}
						else
						{
							Invoke("setZombieAttack", 1);
						}
						isAttackingOnPlayer = true;
					}
					else
					{
						zombieIdleState();
					}
				}
				if(player.GetComponent<Animator>().GetBool("IsAttack") || player.GetComponent<Animator>().GetBool("IsAttackOnPress"))
				{
					Invoke("reduceHealth", .6f);
				}
		
			}
			else
			{
				isAttackingOnPlayer = false;
			}
		}
		else
		{
			isAttackingOnPlayer = false;
			if(!zombieattacknow)
			{
				zombieIdleState();
			}
			else
			{
				zombieWalkState();
			}
			if(!isMakingWay)
			{
				shouldtaketurn = true;
			}
		}
	}

	void setStun()
	{
		stun = false;
	}


	/// <summary>
	/// The hit counts only if the angle between the player's forward and the zombie-to-player
	/// vector exceeds 120 degrees, so the player must face the zombie within about 60 degrees;
	/// facing it head-on gives 180 and counts, turning away gives near 0 and does not.
	/// </summary>
	void reduceHealth()
	{
		Vector3 toOther = player.transform.position - transform.position;
		float angle = Vector3.Angle(player.transform.forward, toOther);
		if(Mathf.Abs(angle) > 120 && Mathf.Abs(angle) < 250 && reducehealthnow)
		{
			if(slowdowntime)
			{
				Time.timeScale = .5f;
			}
			if(Constants.isDebug)
			{	
				Debug.LogError("Reducing Health!!!");
				Debug.LogError("Angle : " + Mathf.Abs(angle));
			}
			GetComponent<ZombieEffects>().showBloodSplat();
			reducehealthnow = false;
			if(gameObject.tag == "Boss" && healthbar != null)
			{
				// A Boss loses the step divided by half the level number in integer division, so
				// on level 6 each hit removes 0.23 / 3 ≈ 0.077.
				healthbar.transform.localScale = new Vector3(healthbar.transform.localScale.x - (scale/(UserPrefs.currentLevel/2)),healthbar.transform.localScale.y,healthbar.transform.localScale.z);
			}
			else if(healthbar != null)
			{
				healthbar.transform.localScale = new Vector3(healthbar.transform.localScale.x - scale,healthbar.transform.localScale.y,healthbar.transform.localScale.z);
			}
			Invoke("setreducehealthnow", 1.5f);
			//if dead
			float nextBarScale = 0.0f;
			// nextBarScale previews the width after one more hit; if that is zero or less,
			// slowdowntime makes the finishing hit run at half speed, which for non-bosses happens
			// only when the counter shows one zombie left.
			if(gameObject.tag == "Boss" && healthbar != null)
			{
				nextBarScale = healthbar.transform.localScale.x - (scale/(UserPrefs.currentLevel/2));
				if(nextBarScale <= 0)
				{
					Invoke("setSlowDownTime",1);
					slowdowntime = true;
				}
			}
			else
			{
				if(Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1] == 1)
				{
					nextBarScale = healthbar.transform.localScale.x - scale;
					if(nextBarScale <= 0)
					{
						Invoke("setSlowDownTime",1);
						slowdowntime = true;
					}
				}
			}
			if(healthbar != null)
			{
				// At zero width the bar is destroyed, the death sequence starts and the
				// per-episode, per-level counter drops by one; at zero the level completes, or in
				// type 3 the Door-tagged object gets OpenDoor.
				if(healthbar.transform.localScale.x <= 0)
				{
					isZombieDead = true;
					Destroy(healthbar); 
					zombieDeathState();
					Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1]--;
					if(Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1] <= 0)
					{
						if(Constants.levelType != 3)
						{
							player.GetComponent<Wheels4Control>().GameLevelComplete();
						}
						else
						{
							GameObject.FindGameObjectWithTag("Door").SendMessage("OpenDoor");
						}
						
					}
				}
			}
		}
	}
	void takeNinetySharpTurn()
	{
		Vector3 direction = new Vector3(0,transform.rotation.y + 90,0);
		transform.Rotate(direction);
	}

	void OnCollisionEnter(Collision collisioninfo)
	{
		if(collisioninfo.gameObject.tag == "Player" && Constants.isDebug)
		{
			Debug.LogError("Collided with player!");
		}
		// Contact with a car prey is tracked by object name, set on enter and cleared on exit.
		if(collisioninfo.gameObject.name == "Audi" || collisioninfo.gameObject.name == "MonsterTruck")
		{
			isCollidedWithCivilianCar = true;
		}
	}

	void OnCollisionExit(Collision collisioninfo)
	{
		if(collisioninfo.gameObject.name == "Audi" || collisioninfo.gameObject.name == "MonsterTruck")
		{
			isCollidedWithCivilianCar = false;
		}
	}
	void setreducehealthnow()
	{
		reducehealthnow = true;
	}

	float calculateDistanceFromPlayer()
	{
		return Vector3.Distance(player.gameObject.transform.position, gameObject.transform.position);
	}

	float calculateDistanceFromCivilian(GameObject obj)
	{
		return Vector3.Distance(obj.gameObject.transform.position, gameObject.transform.position);
	}


	void takeTurns()
	{
		if(shouldtaketurn)
		{
			// Integer Random.Range excludes the maximum, so the new heading is a whole degree from
			// 0 to 179, replacing the current rotation rather than adding to it.
			float yAxis = UnityEngine.Random.Range(0,180);
		    Vector3 direction = new Vector3(0, yAxis, 0);
		    gameObject.transform.rotation = Quaternion.Euler(direction);
		}
	}
	
	void takeSharpTurn()
	{
		// Turns about the local y axis by 40 degrees plus the y component of the rotation
		// quaternion, which lies between -1 and 1.
		transform.Rotate(0, transform.rotation.y + 40, 0);
	}

	/// <summary>
	/// Casts a ray 5 units along the given local direction and returns false when nothing is hit;
	/// with the player in range, anything other than the player or Base Plane counts as an
	/// obstacle, otherwise Civilian-tagged objects are ignored too.
	/// </summary>
	bool checkForHinderence(Vector3 direction)	
	{
		var fwd = transform.TransformDirection (direction);
		Debug.DrawRay (transform.position, fwd, Color.yellow);
		RaycastHit hit;
        if (Physics.Raycast(transform.position, fwd, out hit, 5))
		{
			if(Constants.isDebug)
			{
				Debug.LogError("Object name : " + hit.transform.gameObject.name);
				Debug.LogError("Player Range : " + isPlayerInRange);
			}
			if(isPlayerInRange && hit.transform.gameObject.tag != "Player" && (hit.transform.gameObject.name != "Base Plane"))
			{
				if(Constants.isDebug)
				{
				Debug.LogError("I am trying to turn from here");
				}
				return true;
			}
			else if((hit.transform.gameObject.tag != "Player") && (hit.transform.gameObject.tag != "Civilian") && (hit.transform.gameObject.name != "Base Plane"))
			{
				return true;
			}
       	 }
		return false;
	}

	/// <summary>
	/// Treats the player's world position as a direction, converts it to local space and returns
	/// true only when its z lies within ±0.5.
	/// </summary>
	bool locatePlayer()
	{
		var relativePoint = transform.InverseTransformDirection(player.transform.position);
    	if (relativePoint.z > .5f) 
		{
			return false;
   		} 
   		else if (relativePoint.z < -.5f)
		{
			return false;
   		} 
   		else 
		{
			return true;
   		}
	}

	void setIsMakingWay()
	{
		isMakingWay = false;
	}
	/// <summary>
	/// Each state method sets exactly one of IsIdle, IsWalk, IsAttack, IsHit and IsBiting true and
	/// the others false.
	/// </summary>
	void zombieIdleState()
	{
		animator.SetBool("IsIdle",true);
		animator.SetBool("IsWalk",false);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",false);
	}
	
	void zombieWalkState()
	{
		animator.SetFloat("Locomotion", 0);
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",true);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",false);
	}
	
	void zombieRunState()
	{
		// Running shares IsWalk with walking and differs only in the Locomotion value, 1 instead
		// of 0.
		animator.SetFloat("Locomotion", 1);
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",true);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",false);
	}

	void zombieAttackState()
	{
		if(Constants.isDebug)
		{
			Debug.LogError("!!!==========TIME");
		}
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",false);
		animator.SetBool("IsAttack",true);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",false);
	}
	
	void zombieHitState()
	{
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",false);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", true);
		animator.SetBool("IsBiting",false);
	}

	void zombieBitingState()
	{
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",false);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",true);
	}

	/// <summary>
	/// Death runs on timers: ZombieDie after 1 second, its sound 0.5 seconds later, destroyObject
	/// after 2 more, and removal 3.5 seconds after that, about 6.5 seconds in all.
	/// </summary>
	void zombieDeathState()
	{
		zombieIdleState();
		Invoke("ZombieDie",1);
	}

	void ZombieDie()
	{
		Invoke("PlayDeathSound", .5f);
		if(UserPrefs.currentLevel == 1 && !firstZombieDie)
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Lvl1::KillZombie1");
			firstZombieDie = true;
		}
		// A counter of zero means the last zombie of the level died, so the game runs at half
		// speed for the ending.
		if(Constants.totalFoodPerLevel[UserPrefs.currentEpisode-1, UserPrefs.currentLevel-1] == 0)
		{
			if(UserPrefs.currentLevel == 1)
			{
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Lvl1::KillZombie2");
			}
			Time.timeScale = .5f;
		}
		animator.SetBool("IsIdle",false);
		animator.SetBool("IsWalk",false);
		animator.SetBool("IsAttack",false);
		animator.SetBool("IsHit", false);
		animator.SetBool("IsBiting",false);
		animator.SetBool("IsDeath",true);
		Invoke("destroyObject", 2.0f);
	}

	void PlayDeathSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ZOMBIEDEATHSOUND);
	}

	void destroyObject()
	{
		Destroy(gameObject, 3.5f);
	}

	void AttackOnPlayer()
	{
		// The player takes priority and receives setHealth; otherwise in types 2 and 3 the prey
		// receives ConsiderAttackOnCivilian while the zombie attacks it.
		if(isAttackingOnPlayer)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("setHealth");
		}
		else if( Constants.levelType == 2 || Constants.levelType == 3)
		{
			if(isAttackingOnCivilian && troubled_object.gameObject != null)
			{
				troubled_object.gameObject.SendMessage("ConsiderAttackOnCivilian");
			}
		}
	}

	/// <summary>
	/// Scans every Civilian-tagged object and returns the closest one under 10000 units, or null
	/// when there is none.
	/// </summary>
	GameObject findNearestPrey()
	{
		GameObject [] civilian = GameObject.FindGameObjectsWithTag("Civilian");
		float mindistance = 10000;
		GameObject minobject = null;
		for(int i = 0; i < civilian.Length; i++)
		{
			float distance = calculateDistanceFromCivilian(civilian[i]);
			if(distance < mindistance)
			{
				mindistance = distance;
				minobject = civilian[i];
			}
		}
		return minobject;
	}

	void setCenterDistnce()
	{
		// Attack distances by prey name: 1.5 for Civilian, 3.5 for Cage, 5 for anything else, such
		// as the cars.
		if(troubled_object.name == "Civilian")
		{
			CentreDistance = 1.5f;
		}
		else if(troubled_object.name == "Cage")
		{
			CentreDistance = 3.5f;
		}
		else
		{
			CentreDistance = 5;
		}
		if(Constants.isDebug)
		{
			Debug.LogError("Troubled Object : " + troubled_object);
		}
	}
	void animationStateDecider()
	{
		// These two zombies run and get pushed forward unless attacking; inside FixedUpdate
		// Time.deltaTime is the fixed step, so at 0.02 seconds the force is 60 per step.
		if(this.gameObject.name == "AxeManZombie" || this.gameObject.name == "YoungFemaleZombie")
		{
			zombieRunState();
			if(!isAttackingOnPlayer)
			{
				rigidbody.AddForce(transform.forward * 3000 *Time.deltaTime);
			}
		}
		else
		{
			zombieWalkState();
		}
	}

	void controlRigidbody()
	{
		// Kinematic while attacking the player or prey, so physics forces do not move the body
		// mid-attack.
		if(isAttackingOnPlayer || isAttackingOnCivilian)
		{
			rigidbody.isKinematic = true;
		}
		else
		{
			rigidbody.isKinematic = false;
		}
	}

	/// <summary>
	/// True when the zombie is in the viewport and farther along z than the camera, or anywhere
	/// left or right of the viewport.
	/// </summary>
	bool checkRendering()
	{
		Vector3 screenPoint = Camera.main.WorldToViewportPoint (transform.position);
	 	if(screenPoint.x >= 0.0f && screenPoint.x <= 1.0f && screenPoint.y >= 0.0f && screenPoint.y <= 1.0f)
		{
			if(Camera.main.transform.position.z < transform.position.z)
			{
				return true;
			}
		}
		if(screenPoint.x < 0.0f)
		{
			return true;
		}
		if(screenPoint.x > 1.0f)
		{
			return true;
		}
		return false;
	}

	void setPlayerSpeed()
	{
		player.GetComponent<Animator>().speed = 1;
	}

	void setZombieAttack()
	{
		zombieattacknow = true;
	}

	void setSlowDownTime()
	{
		slowdowntime = true;
	}
		
}
