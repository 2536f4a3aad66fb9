/*
 * Drives one player character: it reads per-player input, moves the Rigidbody2D with separate
 * ground and air control, applies variable-height jumps, tracks health with regeneration and
 * death, and keeps the body and weapon animators in step. A static four-slot array shared by all
 * instances is filled in Awake and freed in Kill, and the magnetic push, respawn placement and
 * enemy sorting all read it. Update only latches jump input and clears stale text, while
 * FixedUpdate uses that state to apply physics, health gain, facing, aim and the health bar. A
 * weapon leaves the player through throwWeapon, which spawns a pickup carrying the current Weapon
 * and then calls DropWeapon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {

	public enum FireDirection { UP, DOWN, LEFT, RIGHT };
	
	private enum wallSides { LEFT, RIGHT };

	/// <summary>
	/// Each slot holds a live player's object or null when free.
	/// </summary>
	private static GameObject[] currentPlayers; //List of current players so we can do magpush!
	
	/// <summary>
	/// The slot this instance claimed in currentPlayers, used to free it on death and to skip
	/// itself in searches.
	/// </summary>
	private int playerIdx;
	
	public int playerNo;

	public float maxSpeed = 5f;
	public float jumpForce = 1000f;

	private bool isFacingRight = true;

	private bool jumpRequested;
	private bool isInJump;
	public bool grounded { get; set; }
	/// <summary>
	/// Counts the physics steps in which a held jump has added force; it is reset when the button
	/// is released and, unless grounded, limited by jumpBufferCapacity.
	/// </summary>
	private int jumpBuffer;
	private int jumpBufferCapacity = 10;
	
	private int healthFlashCounter;
	public float distToBatter;
	
	// Magnetic Pushes
	
	private float magPushCharge = 0;
	/// <summary>
	/// Seconds for magPushCharge to refill from 0 to 1; with a 0.02 s fixed step, 0.8 takes 40
	/// steps.
	/// </summary>
	public float magPushCooldown = 0.8f;
	public float magPushForce = 500;
	public float magPushForceUp = 50;
	
	// Ground check
	public int groundedCounter = 0;

	public Animator anim;
	/// <summary>
	/// Indexed by wallSides values and written by BumperContact with a raw slot index.
	/// </summary>
	private bool[] atWall = new bool[2];
	private string horizontalAxis;
	private string jumpButton;
	private string verticalAxis;
	/// <summary>
	/// Maps screen left and right to atWall slots; Flip mirrors the transform, so swapWallSides
	/// swaps this map to keep GetAtWallLeft and GetAtWallRight reporting screen sides.
	/// </summary>
	private wallSides[] atWallMap = { wallSides.LEFT, wallSides.RIGHT };
	/// <summary>
	/// While true, horizontal input is read as zero and ground movement is skipped, so an applied
	/// push is not overwritten.
	/// </summary>
	private bool ungrounded;
	
	
	
	
	
	/// <summary>
	/// Kept at or below 100 by HealthDelta; reaching 0 or less kills the player.
	/// </summary>
	public float health;
	public GameObject healthBar;
	public GameObject infoText;
	/// <summary>
	/// GameStatistics.time when infoText was last set; Update clears the text 1.2 time units later.
	/// </summary>
	public double infoTextUpdated;

	
	public bool isDead = false;
	public PlayerSpawnScript spawner;
	public float respawnTime;
	public Weapon currentWeapon;
	public WeaponController weaponController;
	public GameObject BackGlow;

	GameObject deathEffectPrefab;
	GameObject pushEffectPrefab;
	
	//temp bullet color
	public Color playerColor = Color.white;
	
	
	public FireDirection fireDirection;
	
	/// <summary>
	/// Health added in each physics step: constant always, idle when isIdle holds, run when there
	/// is horizontal input, jump in each step a jump is applied.
	/// </summary>
	public float constantHealthGain, idleHealthGain, runHealthGain, jumpHealthGain;
				 

	/// <summary>
	/// Creates the four empty slots once for the type, before any instance's Awake runs.
	/// </summary>
	static PlayerController() {
		currentPlayers = new GameObject[4];
		for(int i = 0; i < 4; i++) {
			currentPlayers[i] = null;
		}
	}
	
	private void Awake() {
		// Claims the first free slot; if all four are taken, playerIdx stays 0 and this object is
		// not registered.
		for(int i = 0; i < 4; i++) {
			if(currentPlayers[i] == null) {
				currentPlayers[i] = gameObject;
				playerIdx = i;
				break;
			}
		}
	}

	// Use this for initialization
	private void Start() {
		deathEffectPrefab = Resources.Load("Prefabs/Projectiles/deathEffect", typeof(GameObject)) as GameObject;
		pushEffectPrefab = Resources.Load("Prefabs/Projectiles/magnPushEffect", typeof(GameObject)) as GameObject;
	
		grounded = false;
		gameObject.GetComponent<SpriteRenderer>().color = Color.white;
		BackGlow.GetComponent<SpriteRenderer>().color = playerColor;
		
		anim = GetComponent<Animator>();
		weaponController = gameObject.GetComponentInChildren<WeaponController>();
		
		// Names are built from playerNo, so playerNo 2 reads "P2Horizontal". playerNo must
		// therefore be set before Start, which PlayerSpawnScript does right after Instantiate.
		horizontalAxis = "P" + playerNo + "Horizontal";
		verticalAxis = "P" + playerNo + "Vertical";
		jumpButton = "P" + playerNo + "Jump";
		
		UpdateHealthBar();
	}

	void OnCollisionEnter2D(Collision2D coll) {}
	
	void OnCollisionExit2D(Collision2D coll) {
	}
	
	// Update is called once per frame
	private void Update() {
		// A jump is latched only on a press while grounded. Releasing the button cancels it and
		// resets the buffer, which gives shorter jumps on short presses.
		if(grounded && CustomInput.GetButtonDown(jumpButton)) {
			jumpRequested = true;
		}
		if(CustomInput.GetButtonUp(jumpButton)) {
			jumpRequested = false;
			jumpBuffer = 0;
		}
		anim.SetBool("Falling", !grounded || isInJump);
		// The weapon animator is driven only once it has a controller, which a weapon pickup
		// copies onto it.
		if(weaponController.anim.runtimeAnimatorController != null) {
			weaponController.anim.SetBool("Falling", !grounded || isInJump);
		}
		if(GameStatistics.time - infoTextUpdated > 1.2) {
			infoText.GetComponent<TextMesh>().text = string.Empty;
		}
		
	}
	private void FixedUpdate() {
		// The charge rises by fixedDeltaTime / magPushCooldown per step and may pass 1 slightly;
		// canMagPush only checks that it is at least 1.
		if(magPushCharge < 1) {
			magPushCharge += Time.fixedDeltaTime / magPushCooldown;
		}
		if(jumpRequested) {
			// Each step the latch is held, a jump is applied while grounded or while fewer than
			// jumpBufferCapacity steps have been used.
			if(grounded || jumpBuffer < jumpBufferCapacity) {
				HealthDelta(jumpHealthGain, 0);
				isInJump = true;
				jumpBuffer++;
			}
		}
		
		//Heal each frame
		float healthGain = constantHealthGain;
		if(isIdle())
			healthGain += idleHealthGain;
		HealthDelta(healthGain, 0);
		
		float axis = 0;
		
		// While ungrounded, axis stays 0, so there is no steering, no run health gain and no flip.
		if(!ungrounded) {
			axis = CustomInput.GetAxis(horizontalAxis);
		}
		
		anim.SetFloat("Speed", Mathf.Abs(axis));
		if(weaponController.anim.runtimeAnimatorController != null) {
			weaponController.anim.SetFloat("Speed", Mathf.Abs(axis));
		}

		float hSpeed = axis;
		// Movement into a wall the bumpers report is zeroed, while movement away from it stays.
		if (GetAtWallLeft () && hSpeed < 0)
						hSpeed = 0;
		if (GetAtWallRight () && hSpeed > 0)
						hSpeed = 0;
		
		if(axis != 0) {
			HealthDelta(runHealthGain, 0);
		}
		
		// How we run
		if(!isIdle()) {
			
			// On the ground, horizontal velocity is set directly from input, so the response is
			// instant.
			if(grounded && !ungrounded) {
				rigidbody2D.velocity = new Vector2(hSpeed * maxSpeed, rigidbody2D.velocity.y);
			}else{
				// Air control / acceleration
				float horizontalRetain = 0.9f;
				float verticalRetain = 1;
				// In the air, 90% of horizontal velocity is kept each step, or 98% with the stick
				// near zero, and hSpeed*10 is added. For example, vx 4 with hSpeed 1 gives
				// 3.6+10=13.6, which is clamped to 5; vx 4 with hSpeed 0 gives 3.92.
				if(Mathf.Abs(hSpeed) < 0.1f){
					horizontalRetain = 0.98f;
				}
				Vector2 baseVelocity = new Vector2(horizontalRetain * rigidbody2D.velocity.x,
				                                      verticalRetain * rigidbody2D.velocity.y);
				Vector2 controlVelocity = new Vector2(hSpeed*10, 0);
				
				Vector2 finalVelocity = baseVelocity + controlVelocity;
				// Clamps to maxSpeed keeping the sign of the new velocity.
				if(Mathf.Abs(finalVelocity.x) > maxSpeed) {
					finalVelocity.x = maxSpeed * Mathf.Sign(finalVelocity.x);
				}
				rigidbody2D.velocity = finalVelocity;
			}
		}
		// Facing follows raw input, even where a wall zeroed hSpeed.
		if (axis > 0 && !isFacingRight) {
			Flip();
		} else if (axis < 0 && isFacingRight) {
			Flip();
		}
		if (isInJump) {
			if (jumpRequested) {
				// The force falls as the hold lengthens, because jumpBuffer was already
				// incremented this step. With jumpForce 1000, jumpBuffer 1 gives 2000/1-1 = 1999,
				// and jumpBuffer 10 gives 2000/1.9-1 ≈ 1051.6.
				float force = (jumpForce * 2f) / (((float) (jumpBuffer - 1) / jumpBufferCapacity) + 1) -
					1f;
				rigidbody2D.AddForce(new Vector2(0, force));
			}
			// Cleared every step; the next step sets it again only while the jump is still held.
			isInJump = false;
		}
		float vAxis = CustomInput.GetAxis(verticalAxis);
		// Vertical input beyond ±0.1 takes priority over facing when choosing the fire direction.
		if(vAxis > 0.1) {
			fireDirection = FireDirection.UP;
		} else if(vAxis < -0.1){
			fireDirection = FireDirection.DOWN;
		} else if(isFacingRight){
			fireDirection = FireDirection.RIGHT;
		} else {
			fireDirection = FireDirection.LEFT;
		}
		Aim();
		
		UpdateHealthBar();
	}
	
	/// <summary>
	/// Resets the shared counter, so the loop flashes three times (counter 0, 1, 2). Each flash
	/// shows playerColor for time and white for time/2; 0.1 gives 0.45 s in total.
	/// </summary>
	public void hurtFlashFor(float time) {
		healthFlashCounter = 0;
		StartCoroutine(hurtFlashCoroutine(time));
	}
	private IEnumerator hurtFlashCoroutine(float time) {
		while(healthFlashCounter <= 2){
			GetComponent<SpriteRenderer>().color = playerColor;
			yield return new WaitForSeconds(time);
			GetComponent<SpriteRenderer>().color = Color.white;
			yield return new WaitForSeconds(time/2);
			healthFlashCounter++;
		}
	}
	
	public void ungroundFor(float time) {
		StartCoroutine(ungroundCoroutine(time));
	}
	
	/// <summary>
	/// Blocks ground control and input for the given seconds; KnockGunOut uses 0.5 on the pushed
	/// player.
	/// </summary>
	private IEnumerator ungroundCoroutine(float time) {
		ungrounded = true;
		yield return new WaitForSeconds(time);
		ungrounded = false;
	}
	
	public void magPushFor(float time) {
		StartCoroutine(magPushCoroutine(time));
	}
	
	/// <summary>
	/// Holds the MagPush animator flag true for the given seconds.
	/// </summary>
	private IEnumerator magPushCoroutine(float time) {
		anim.SetBool("MagPush", true);
		yield return new WaitForSeconds(time);
		anim.SetBool("MagPush", false);
	}
	
	public bool canMagPush() {
		return magPushCharge >= 1;
	}
	
	/// <summary>
	/// Idle requires no player button held, being grounded and a speed under 0.1, so drifting or
	/// airborne players get no idle gain.
	/// </summary>
	private bool isIdle() {
		return (!getAnyButton() && grounded && rigidbody2D.velocity.magnitude < 0.1f);
	}
	
	private bool getAnyButton() {
		// Button names follow the per-player prefix, so player 1 checks "P1Horizontal+", "P1Fire"
		// and so on through CustomInput.
		string[] buttons = { 
				"P" + playerNo + "Horizontal+",
				"P" + playerNo + "Horizontal-",
				"P" + playerNo + "Vertical+",
				"P" + playerNo + "Vertical-",
				"P" + playerNo + "Fire",
				"P" + playerNo + "Jump",
			    "P" + playerNo + "Drop"
			};
		foreach(string button in buttons) {
			if(CustomInput.GetButton(button)) {
				return true;
			}
		}
		return false;
	}
	
	private void Flip() {
		isFacingRight = !isFacingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
		swapWallSides();
		
		// infoText's x scale is negated as well, which keeps the text unmirrored when it inherits
		// this transform's flip.
		Vector3 infoTextScale = infoText.transform.localScale;
		infoText.transform.localScale = new Vector3(-infoTextScale.x, infoTextScale.y, infoTextScale.z);
	}
	
	/// <summary>
	/// Flashes and then subtracts health; the shooter number is passed on so a death is credited.
	/// </summary>
	public void Hurt(float amount, int shooter) {
		hurtFlashFor(0.1f);
		HealthDelta(-amount, shooter);
	}
	
	/// <summary>
	/// Ignored once dead. "Low health" appears when a change crosses from above 25 to 25 or below,
	/// and it is cleared only once health exceeds 30, so values between 26 and 30 do not flicker
	/// it. For example, 27 - 3 gives 24 and shows the text. Regeneration calls pass shooter 0.
	/// </summary>
	public void HealthDelta(float delta, int shooter) {
		if(!isDead) {
			if(health > 25 && health + delta <= 25) {
				infoText.GetComponent<TextMesh>().text = "Low health";
				infoTextUpdated = GameStatistics.time;
			}
			else if(health > 30 && infoText.GetComponent<TextMesh>().text == "Low health"){
				infoText.GetComponent<TextMesh>().text = string.Empty;
			}
			health += delta;
			if(health <= 0) {
				Kill(shooter);
			}
			else if (health > 100) {
				health = 100;
			}
		}
	}
	//Explodes than destroys self
	public void Kill(int shooter) {
		// Setting isDead first makes every later HealthDelta call a no-op, so one death is counted
		// once.
		isDead = true;
		print("Player " + playerNo + " killed by " + shooter);

		GameStatistics.addKill(shooter, playerNo);

		anim.SetTrigger("Death");
		// Unlocking rotation and adding a random torque makes the body tumble during its last
		// second.
		rigidbody2D.fixedAngle = false;
		rigidbody2D.AddTorque(Random.Range(-500, 500));
		infoText.GetComponent<TextMesh>().text = string.Empty;


		if(currentWeapon != null) {
			throwWeapon(new Vector2(Random.Range(-5000,5000), 3800), Random.Range(-200, 200));
		}
		// Freeing the slot drops this player from other players' pushes and searches, and lets a
		// newly spawned player claim it in Awake.
		currentPlayers[playerIdx] = null;
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = Resources.Load("Sound/death2") as AudioClip;
		audio.Play();
		createDeathEffect(transform.position);
		
		Object.Destroy(gameObject, 1f); //This will be hidden by the particle systems for the moment until final sprite pack comes in
		
		// The respawn is scheduled from here because this object is destroyed a second later.
		setupSpawnerInvoke();
	}
    public GameObject createDeathEffect(Vector3 position){
        return Instantiate(deathEffectPrefab, position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	}

	//Setup player spawn timer
	private void setupSpawnerInvoke() {
		
		// Picks the free spawner whose nearest other live player is farthest away. For example, a
		// spawner 30 units from its nearest player loses to one 50 units away. With no other
		// players, every distance stays float.MaxValue, so the first free spawner wins.
		float bestDistance = 0;
		PlayerSpawnScript bestSpawn = null;
		
		// Find the spawn location that maximizes distance from players.
		foreach(PlayerSpawnScript spawner in PlayerSpawnScript.spawners) {
			// Spawners with a pending Spawn are skipped, so a second death cannot overwrite the
			// playerNo that the first respawn will read.
			if(!spawner.IsInvoking()) {
				float minDistance = float.MaxValue;
				foreach(GameObject o in currentPlayers) {
					if(o != null && o.GetComponent<PlayerController>().playerNo != playerNo) {
						float distance = Vector3.Distance(o.transform.position, spawner.transform.position);
						if(distance < minDistance) {
							minDistance = distance;
						}
					}
				}
				if(minDistance > bestDistance) {
					bestDistance = minDistance;
					bestSpawn = spawner;
				}
			}
		}
		bestSpawn.playerNo = playerNo;
		// Spawn runs on that spawner after 4 seconds, using the playerNo just assigned.
		bestSpawn.Invoke("Spawn", 4);
	}

	/// <summary>
	/// Each known type string sets exactly one of the three held-weapon animator flags. An empty
	/// string returns early, and any other string leaves the flags alone but still shows the weapon
	/// sprite.
	/// </summary>
	public void pickUpWeapon(string weaponType)
	{
		if (weaponType == string.Empty)
			return;
		if (weaponType == "One Hand")
		{
			anim.SetBool("GotOHG", true);
			anim.SetBool("GotTHG", false);
			anim.SetBool("GotSword", false);
		}
		if (weaponType == "Two Hands")
		{
			anim.SetBool("GotOHG", false);
			anim.SetBool("GotTHG", true);
			anim.SetBool("GotSword", false);
		}
		if (weaponType == "Sword")
		{
			anim.SetBool("GotOHG", false);
			anim.SetBool("GotTHG", false);
			anim.SetBool("GotSword", true);
		}
		var rend = gameObject.GetComponentInChildren<WeaponController>().gameObject.GetComponent<SpriteRenderer>();
        rend.enabled = true;
		weaponController.anim.SetBool("HeldByPlayer", true);
	}
	
	/// <summary>
	/// Requires a current weapon; it hides the weapon sprite and clears every held-weapon flag.
	/// </summary>
	public void DropWeapon() {
		currentWeapon.Destroy();
		currentWeapon = null;
		var rend = gameObject.GetComponentInChildren<WeaponController>().gameObject.GetComponent<SpriteRenderer>();
        rend.enabled = false;
		anim.SetTrigger("LostWeapon");
		anim.SetBool("GotOHG", false);
		anim.SetBool("GotTHG", false);
		anim.SetBool("GotSword", false);
	}
	
	/// <summary>
	/// All aim flags are cleared first. fireDirection is always one of the four values, so exactly
	/// one flag ends up true on each animator.
	/// </summary>
	private void Aim() {
		anim.SetBool("AimUp", false);
		anim.SetBool("AimStraight", false);
		anim.SetBool("AimDown", false);
		if(weaponController.anim.runtimeAnimatorController != null) {
			weaponController.anim.SetBool("AimUp", false);
			weaponController.anim.SetBool("AimStraight", false);
			weaponController.anim.SetBool("AimDown", false);
		}
		if(fireDirection == FireDirection.UP) {
			anim.SetBool("AimUp", true);
			anim.SetBool("AimStraight", false);
			anim.SetBool("AimDown", false);
			if(weaponController.anim.runtimeAnimatorController != null) {
				weaponController.anim.SetBool("AimUp", true);
				weaponController.anim.SetBool("AimStraight", false);
				weaponController.anim.SetBool("AimDown", false);
			}
		}
		if(fireDirection == FireDirection.DOWN) {
			anim.SetBool("AimUp", false);
			anim.SetBool("AimStraight", false);
			anim.SetBool("AimDown", true);
			if(weaponController.anim.runtimeAnimatorController != null) {
				weaponController.anim.SetBool("AimUp", false);
				weaponController.anim.SetBool("AimStraight", false);
				weaponController.anim.SetBool("AimDown", true);
			}
		}
		if(fireDirection == FireDirection.LEFT || fireDirection == FireDirection.RIGHT) {
			anim.SetBool("AimUp", false);
			anim.SetBool("AimStraight", true);
			anim.SetBool("AimDown", false);
			if(weaponController.anim.runtimeAnimatorController != null) {
				weaponController.anim.SetBool("AimUp", false);
				weaponController.anim.SetBool("AimStraight", true);
				weaponController.anim.SetBool("AimDown", false);
			}
		}
	}
	
	public void UpdateHealthBar() {
		// Health maps to 0–1 for both width and colour: health 25 gives width 0.25 and colour
		// (0.75, 0.25, 0.2), shifting from green toward red as health drops.
		float h = Mathf.Clamp(health / 100, 0, 1);
		Vector3 healthScale = healthBar.transform.localScale;
		healthScale.x = h;
		healthBar.transform.localScale = healthScale;
		// The renderer is hidden only when health is exactly 0, and this method never enables it
		// again.
		if(health == 0) {
			healthBar.GetComponent<SpriteRenderer>().enabled = false;
		}
		healthBar.GetComponent<SpriteRenderer>().color = new Color(1 - h, h, 0.2f);
	}

	public bool GetAtWallLeft() {
		return atWall[(int)atWallMap[0]];
	}
	
	public bool GetAtWallRight() {
		return atWall[(int)atWallMap[1]];
	}
	
	/// <summary>
	/// index is the raw atWall slot, not a screen side; atWallMap translates it after flips.
	/// </summary>
	public void BumperContact(int index, bool isAtWall) {
		atWall[index] = isAtWall;
	}
	
	private void swapWallSides() {
		wallSides temp = atWallMap[0];
		atWallMap[0] = atWallMap[1];
		atWallMap[1] = temp;
	}
	
	/// <summary>
	/// Scans the other occupied slots and keeps the nearest; the starting -1 is never compared
	/// because closestEnemy is null at first.
	/// </summary>
	private PlayerController getClosestEnemy() {
		float closestDist = -1f;
		PlayerController closestEnemy = null;
		
		for(int i = 0; i < 4; i++) {
			if(i == playerIdx) {
				continue;
			}
			if(currentPlayers[i] == null) {
				continue;
			}
			float dist = distanceToPlayer(currentPlayers[i].transform);
			if(closestEnemy == null || dist < closestDist) {
				closestDist = dist;
				closestEnemy = currentPlayers[i].GetComponent<PlayerController>();
			}
		}
		return closestEnemy;
	}
	
	/// <summary>
	/// Returns -1 for a missing transform.
	/// </summary>
	private float distanceToPlayer(Transform othPlayer) {
		if(othPlayer == null) {
			return -1f;
		}
		return Vector3.Distance(this.transform.position, othPlayer.position);
	}
	
	public void KnockGunOut() {
		if (canMagPush ()) //our mouse trigger for mag push presets all mag push functions, activates once the player has normal speed to allow mag push.
									{
			// Targets the nearest enemy on the facing side by x position, where equal x counts as
			// in front. If none exists, the method returns without an effect and without spending
			// the charge.
			List<PlayerController> enemiesByDist = getEnemiesByDistance();

			PlayerController otherPlayer = null;
			float rascalPos = this.transform.position[0];
			float pushedPos = 0;
			
			foreach( PlayerController player in enemiesByDist )
			{
				float otherPlayerPos = player.transform.position[0];
				
				if((isFacingRight && (rascalPos <= otherPlayerPos)) || ((!isFacingRight) && (rascalPos >= otherPlayerPos)))
				{
					otherPlayer = player;
					pushedPos = otherPlayerPos;
					break;
				}
			}
			
			if( otherPlayer == null )
        		return;
		
			float otherPlayerDist = distanceToPlayer( otherPlayer.transform );
			// Only the x sign of this vector is used, so the push has a fixed size. A target to
			// the left gets (-magPushForce, magPushForceUp), for example (-500, 50).
			Vector3 pushDirection = otherPlayer.GetComponent<Transform>().localPosition - GetComponent<Transform>().localPosition;
			if(otherPlayerDist <= distToBatter) {
				
				// The signed x offset becomes the thrown weapon's force, scaled by 1000.
				otherPlayer.GetGunKnockedOut(pushedPos - rascalPos);
				
				Vector2 pushForce = new Vector2( 0, magPushForceUp);
				pushDirection.Normalize();

				if(pushDirection.x >= 0)
				{
					pushDirection.x = magPushForce;
				}
				if(pushDirection.x < 0)
				{
					pushDirection.x = -magPushForce;
				}
				pushForce.x += pushDirection.x;
				if (isFacingRight) {
					Debug.Log ("isFacingRight");
				}
				Debug.Log("Push: " + pushForce); 
				// Ungrounding keeps the target's FixedUpdate from replacing the push with ground
				// velocity; its air branch then damps the push instead.
				otherPlayer.ungroundFor(0.5f);
				otherPlayer.GetComponent<Rigidbody2D>().AddForce(pushForce, ForceMode2D.Force);
			}
			
			GameObject pushEffect = createPushEffect(gameObject.transform.position);
			// Out of range, the effect still plays and the charge is still spent. The effect is
			// offset 12 units toward the facing side and mirrored when facing right.
			float pushEffectOffset = 12f;
			if (isFacingRight) {
				Vector3 pushEffectScale = pushEffect.transform.localScale;
				pushEffectScale.x *= -1;
				pushEffect.transform.localScale = pushEffectScale;
				pushEffect.transform.Translate(pushEffectOffset, 0, 0);
			} else {
				pushEffect.transform.Translate(-pushEffectOffset, 0, 0);
			}
			pushEffect.GetComponent<AudioSource>().Play();
			
			magPushCharge = 0; //added to prevent spamming to move off map in one shot
		}
			
	}
	
	public GameObject createPushEffect(Vector3 position){
		return Instantiate(pushEffectPrefab, position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
	}
	
	/// <summary>
	/// For example, an attacker 3 units away gives a force of (3000, 5000) with a random torque
	/// within ±3000.
	/// </summary>
	public void GetGunKnockedOut(float rascalsRelativeX) {
		if (currentWeapon == null)
			return;
		
		Vector2 velocity = new Vector2(rascalsRelativeX * 1000, 5000);
		float torque = 3000;
		float randomTorque = Random.Range (-torque, torque);
		throwWeapon (velocity, randomTorque);
	}
	
	/// <summary>
	/// Throws backward from the facing direction. Facing right at velocity (2, 0), the force is
	/// 50*(2, 0) + (-3000, 3000) = (-2900, 3000) with torque -3000.
	/// </summary>
	public void DiscardWeapon() {
		if(currentWeapon == null) {
			return;
		}
		int sign;
		if (isFacingRight) {
			sign = -1;
		} else {
			sign = 1;
		}
		
		Vector2 force = 50.0f * (gameObject.rigidbody2D.velocity) + new Vector2(sign * 3000, 3000);
		float torque = sign * 3000;
		throwWeapon(force, torque);
	}
	
	/// <summary>
	/// The pickup is created from the weapon's PrefabName 20 units above the player and given the
	/// same Weapon object. This happens before DropWeapon clears currentWeapon.
	/// </summary>
	private void throwWeapon(Vector2 velocity, float torque) {
		if(currentWeapon == null) {
			return;
		}
		GameObject pickup = Resources.Load("Prefabs/Pickups/" + currentWeapon.PrefabName, typeof(GameObject)) as GameObject;
		GameObject newPickup = Instantiate(pickup) as GameObject;
		newPickup.GetComponent<PickupScript>().item = currentWeapon;
		
		newPickup.transform.position = this.transform.position + new Vector3(0, 20, 0);
		
		newPickup.rigidbody2D.AddForce(velocity);
		newPickup.rigidbody2D.AddTorque(torque);
		
		newPickup.GetComponent<Animator>().SetBool("HeldByPlayer", false);
		
		DropWeapon();
	}
	
	/// <summary>
	/// Builds the list by insertion sort over two parallel lists, nearest first, skipping self and
	/// empty slots. The comparison is strict, so equal distances keep slot order.
	/// </summary>
	private List<PlayerController> getEnemiesByDistance() {

		List<double> distances = new List<double>();
		List<PlayerController> players = new List<PlayerController>();
		
		foreach (GameObject playerObject in currentPlayers) {
			
			if (playerObject == null || playerObject == this.gameObject)
				continue;
			
			PlayerController otherPlayer = playerObject.GetComponent<PlayerController>();
			
			float distance = distanceToPlayer(otherPlayer.transform);
			
			if (distances.Count == 0 ) {
				distances.Add(distance);
				players.Add(otherPlayer);
			}
			else {
				bool inserted = false;
			
				for ( int i = 0; i < distances.Count; i++ ) {
					
					if( distance < distances[i] ) {
						distances.Insert(i, distance);
						players.Insert(i, otherPlayer);
						inserted = true;
						break;
					}
				}
				if (!inserted) {
					distances.Add(distance);
					players.Add(otherPlayer);
				}
			}
		}
		return players;
	}

}
