/*
 * Controls the player character: each frame it reads the joystick, turns the model toward
 * camera-relative input, applies gravity and drives Animator parameters, unless the player is
 * attacking, dead or seated in the cart. Attack handlers set isAttacking and an AttackType
 * integer, and UpdateAttackStateMachine copies isAttacking into the Animator "Attacking" bool. The
 * matching end handlers clear the flag and zero AttackVal. Interaction handlers for pull, push,
 * climb, doors and the sink fire animation triggers and schedule follow-up steps through Invoke,
 * coroutines or LeanTween. Cart entry runs LetMeDriveGolfCart, then enableDriving_E and setparent,
 * and exit runs getOutFromCart_E and stopCam, with is_inCart and Constants.is_inCart set together.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnitySampleAssets.Vehicles.Car;

/// <summary>
/// Unity adds a CharacterController when this script is attached, so the GetComponent call in Start
/// finds one.
/// </summary>
[RequireComponent(typeof(CharacterController))]

public class Controller3DExample : MonoBehaviour
{
	public Transform PlayerWhileSittingInCart;
	public GameObject JeepStartSound;
	public GameObject CarControlObject;
	public GameObject CarSteeringObject;
	public GameObject AccelrationHand;
	
	/// <summary>
	/// Counts stab-button presses and drops back to zero once a stab attack actually starts.
	/// </summary>
	private int no_of_taps;
	
	public GameObject gun;
	public GameObject mobile;
	
	public GameObject guiding_arrow;
	public GameObject playerGolfCart;
	public GameObject playerGolfCartBtn;
	
	
	public GameObject CameraPivot;
	public GameObject CameraAngle;
	
	public Transform SelfiPos;
	public Transform InteriorSelfiPos;
	
	public TrySelection tray;
	
	private AudioSource pull_sink;
	private AudioSource unloack_door_sound;
	
	public AudioSource footsteps;
	
	public float ROTATE_SPEED = 2f;
	public float movementSpeed = 5f;
	public float runThreshold = 1f;
	public Vector3 gravity;
	
	public CNAbstractController MovementJoystick;
	public GameObject HandAnim;
	
	public GameObject SuperMoveButton;
	public GameObject KickButton;
	public GameObject PunchButton;
	public CNJoystick playerjoystick;
	
	
	private CharacterController _characterController; 
	
	public Transform _mainCameraTransform;
	
	private Transform _transformCache;
	private Transform _playerTransform;
		
	public Animator playerAnim;
	
		
	public Transform characterControllerCenterSource;
	public Vector3 centerFixOffset;
	
	public bool isDead;
	
	private int AttackID = 1;
	
	
	public Transform ClimbDownPoint;
	
	/// <summary>
	/// Decides whether OnPull plays the sink sound and whether OnSinkPullStart detaches the sink;
	/// OnSinkPullEnd clears it.
	/// </summary>
	public bool is_sink_in_hand;
	
	public GameObject sinktohide;
	
	public GameObject DoorToUnlock;
	
	
	public GameObject ComboButton;
	
	public WeaponCollisionCheck[] weapons; 

	public tk2dUIProgressBar SuperMoveBar;
	
	
	public Follow CameraFollowObject;
	
	public WeaponCollisionCheck HandWeapon;
	
	/// <summary>
	/// When true, the super move also switches to the selfie camera and captures a picture once the
	/// bar drains.
	/// </summary>
	public bool CanTakeSelfiOrPic;
	
	public GameObject PicCam; 
	
	/// <summary>
	/// The hand hint ping-pongs to local x -100 in 0.5 s, using estimated real time rather than
	/// scaled game time.
	/// </summary>
	void Awake()
	{
		if (HandAnim != null) {
			LeanTween.moveLocalX(HandAnim, -100, 0.5f).setLoopPingPong().setUseEstimatedTime (true);
		}
		int weaponID = PreferenceManager.getItemEquipped() - 1;
		if (Constants.retryWithPromoTank && 
		    Constants.discountedWeaponInfo != null) {
			weaponID = Constants.discountedWeaponInfo.id - 1;
		}

		// Starts with weapons[0], so the array needs at least one entry; UpdateWeapon switches
		// weapons later.
		GetComponent<AttackAnimationEventReciever>().weapon = weapons[0];
	}
	
	/// <summary>
	/// weaponID indexes weapons directly, so it must be 0..weapons.Length-1. Earlier weapons are
	/// not deactivated here.
	/// </summary>
	public void UpdateWeapon(int weaponID)
	{
		GetComponent<AttackAnimationEventReciever>().weapon = weapons[weaponID];
		GetComponent<AttackAnimationEventReciever>().weapon.SetIsPlayer(true);
		weapons[weaponID].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// While true, Update skips all input and pins the player to player_pos under its current
	/// parent.
	/// </summary>
	private bool is_inCart;
	private Vector3 player_pos;
	void Start() {
		
		player_pos = new Vector3 (-0.334f, 0f, 0.374f);
			
		if (HandWeapon != null) {
			HandWeapon.SetIsPlayer (true);
		}
		
		// FindGameObjectWithTag returns null when no object carries the tag, so a missing tagged
		// object makes these lines throw.
		pull_sink = GameObject.FindGameObjectWithTag ("PullPushSound").GetComponent<AudioSource>();
		unloack_door_sound = GameObject.FindGameObjectWithTag("LockedDoor").GetComponent<AudioSource>();
		_characterController = GetComponent<CharacterController>();
		// Camera.main needs a camera tagged MainCamera in the scene.
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_transformCache = GetComponent<Transform>();
		_playerTransform = transform;
	}	   
	
	private int interval;
	public bool isAttacking;
	void Update () 
	{	
		if(!is_inCart) 
		{ 
			if (isAttacking == true || isDead == true) {
				return;
			}
						
			float xFactor = MovementJoystick.GetAxis("Horizontal"); 
			float zFactor = MovementJoystick.GetAxis("Vertical"); 
			
			CameraFollowObject.State = Follow.ObjecState.ENABLED;
			
			// StopPlayerAnim sets JamJoystick to hold the player still while the joystick stays
			// active.
			if (JamJoystick) {
			xFactor = zFactor = 0;
			}
			
			// The dead zone applies only when both axes are small. For example, (0.15, 0.1)
			// becomes zero, but (0.15, 0.3) is kept whole, small x included.
			if (Mathf.Abs(xFactor) < 0.2f && Mathf.Abs(zFactor) < 0.2f)
			{
				xFactor = 0;
				zFactor = 0;
			}
			
			Vector3 movement = new Vector3(xFactor, 0 , zFactor);
			// This only turns the model toward the input. Besides the gravity move below, this
			// method adds no translation.
			CommonMovementMethod(movement);
			
			// gravity is a per-second vector, so scaling by deltaTime keeps the fall rate
			// independent of frame rate.
			_characterController.Move(gravity*Time.deltaTime);
			
			// The raw magnitude reaches about 1.41 on a full diagonal, so with the default
			// threshold of 1 only near-full deflection selects State 1. Otherwise footsteps stop
			// and camera follow is switched off for this frame.
			if (movement.magnitude > runThreshold) {
				playerAnim.SetInteger("State", 1);
			} else {
				footsteps.Stop();
				playerAnim.SetInteger("State", 0);
				CameraFollowObject.State = Follow.ObjecState.DISABLED;
			}
			
			
			if (interval % 10 == 0) {
				float translateVal = Mathf.Abs(movement.z) > Mathf.Abs(movement.x) ? Mathf.Abs(movement.z) : Mathf.Abs(movement.x); //get the larger of the two, sign doesn't matter
				// Magnitudes between 0 and 0.4 snap to 0 before scaling. For example, (0.25, 0)
				// passes the dead zone but gives Translate 0, while (0.3, 0.3) gives 0.424, and
				// 0.424 × 6 is about 2.55.
				translateVal = Mathf.Sqrt((movement.z*movement.z) + (movement.x*movement.x));
				if (translateVal > 0.0f && translateVal < 0.4f) {
					translateVal = 0f;
				}
				
				playerAnim.SetFloat ("Translate", translateVal * 6.0f); // times 6 to convert 0-1 range to 0-6 range
			}
			
			// Converts the centre source into the animator's local space so the capsule follows
			// the animated body; y is fixed at 1.
			Vector3 center = playerAnim.transform.InverseTransformPoint(characterControllerCenterSource.transform.position);
			center.y = 1;
			_characterController.center = center;
			// Lifts the player back to y = 0 in world space. For example, y = -0.3 is translated
			// up by 0.3.
			if (transform.position.y < 0) {
				transform.Translate (0, -transform.position.y, 0, Space.World);
			}
		} 
		else {
			// localPosition is relative to the cart object that LetMeDriveGolfCart made the
			// parent.
			this.gameObject.transform.localPosition = player_pos;
		}
		
	}
	
	/// <summary>
	/// Maps 2D input onto the ground plane. For example, (0.5, 1) becomes (0.5, 0, 1).
	/// </summary>
	void MoveWithEvent(Vector3 inputMovement) {
		
		Vector3 movement = new Vector3(inputMovement.x, 0, inputMovement.y);
		CommonMovementMethod(movement);
		
	}
	
	/// <summary>
	/// The input is turned into camera space, flattened and normalized, so only its direction
	/// counts. A zero vector stays zero, and RotateCoroutine ignores it.
	/// </summary>
	private void CommonMovementMethod(Vector3 movement) {
		
		// Apply a new rotation to the model based on the direction of the movement
		movement = _mainCameraTransform.TransformDirection(movement);
		movement.y = 0.0f;
		movement.Normalize();
		
		FaceDirection(movement);
	}
	

	/// <summary>
	/// Stopping by name works only because the coroutine was started with its string name, so each
	/// call replaces the previous turn.
	/// </summary>
	public void FaceDirection(Vector3 direction)
	{
		StopCoroutine("RotateCoroutine");
		StartCoroutine("RotateCoroutine", direction);
	}
	/// <summary>
	/// Quaternion.Lerp clamps t to [0,1], so the default ROTATE_SPEED of 2 snaps in one step and
	/// values below 1 ease in. With a unit direction, sqrMagnitude ≤ 0.2 means cos θ ≥ 0.9, so the
	/// loop ends within about 26°.
	/// </summary>
	IEnumerator RotateCoroutine(Vector3 direction)
	{
		if(direction == Vector3.zero) yield break;
		
		Quaternion lookRotation = Quaternion.LookRotation(direction);
		
		Vector3 diff;

		do {
			_playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);
			yield return null;
			diff = direction - _playerTransform.forward;
		} while(diff.sqrMagnitude > 0.2f);
			
	}
	
	/// <summary>
	/// Starts the picture camera's viewport at x = -0.3 and lerps x from its current value toward 0
	/// each frame. stepper grows by deltaTime, so the slide eases out over about one second.
	/// </summary>
	IEnumerator TweenCamera()
	{
		stepper = 0; 
		Camera cam = PicCam.GetComponent<Camera>();
		
		cam.rect = new Rect(-0.3f, cam.rect.y, cam.rect.width, cam.rect.height);
		PicCam.SetActive(true);
		while (stepper <= 1)
		{	
			cam.rect = new Rect(Mathf.Lerp(cam.rect.x, 0.0f, stepper), cam.rect.y, cam.rect.width, cam.rect.height);
			stepper += Time.deltaTime;
			yield return  new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// In selfie mode this hides the hand hint, swaps the gun for the mobile, points SmoothFollow
	/// at SelfiPos for escape level 9 or less (InteriorSelfiPos otherwise), slides PicCam in and
	/// hides the joystick. Every call then starts attack type 3, disables the buttons and starts
	/// draining the bar.
	/// </summary>
	public void OnSuperMoveStart()  {
		
		// Only whether this object exists matters: it decides whether LookAtStickMAn is enabled.
		GameObject selfieDirection = GameObject.FindGameObjectWithTag("selfieDirection");
		
		
		if (CanTakeSelfiOrPic)
		{
		
			GameObject handAnim = GameObject.FindGameObjectWithTag("HandAnim");
			if(handAnim) {
				handAnim.SetActive(false);
				ScaleAnimation tempanim = handAnim.GetComponentInParent<ScaleAnimation>();
				if (tempanim != null) { tempanim.enabled = false; }
			}
			gun.SetActive(false);
			mobile.SetActive(true);
		
			Camera cam = CameraPivot.GetComponentInChildren<Camera>();
			SmoothFollow smoothCam =  cam.GetComponent<SmoothFollow>();
		
            if (PreferenceManager.getEscapeLevel() <= 9) {
                smoothCam.target = SelfiPos;
            } else {
                smoothCam.target = InteriorSelfiPos;
            }
			
			smoothCam.distance = 1.96f;
			smoothCam.height = 1.16f;
			smoothCam.isGolfCart = false;
			smoothCam.enabled = true;
			if(selfieDirection != null) {
				gameObject.GetComponent<LookAtStickMAn>().enabled = true;
			}
		
			StartCoroutine(TweenCamera());
			playerjoystick.gameObject.SetActive(false);
		
			if(GameObject.FindGameObjectWithTag("checkPt") != null) 
			{
				GameObject.FindGameObjectWithTag("checkPt").SetActive(false);
			}
		}
		
		isAttacking = true;
		UpdateAttackStateMachine();
		playerAnim.SetInteger("AttackType", 3);
        
		// EnableButtons calls OnSuperMoveEnd, so the attack state clears after 1 s while the bar
		// coroutine keeps running for about 1.7 s.
		Invoke("EnableButtons", 1f);
		if (ComboButton.activeSelf) {
			ComboButton.GetComponentInChildren<BoxCollider>().enabled = false;	
		}
		if (PunchButton.activeSelf) {
			PunchButton.GetComponentInChildren<BoxCollider>().enabled = false;	
		}
		SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = false;
		StartCoroutine( EnableSuperMove() );
		playerjoystick.enabled = false;
		HandAnim.SetActive(false);
	}
	
	/// <summary>
	/// In selfie mode the joystick object was deactivated, so the component is not re-enabled here.
	/// </summary>
	public void EnableButtons()
	{
		OnSuperMoveEnd();
		if (ComboButton.activeSelf) {
			ComboButton.GetComponentInChildren<BoxCollider>().enabled = true;	
		}
		if (PunchButton.activeInHierarchy) {
			PunchButton.GetComponentInChildren<BoxCollider>().enabled = true;	
		}
		
		if (playerjoystick.gameObject.activeSelf) {
			playerjoystick.enabled = true;
		}
	} 
	
	public void OnSuperMoveEnd()
	{
		isAttacking = false;
		UpdateAttackStateMachine();
		playerAnim.SetFloat ("AttackVal", 0);
	}
	
	
	/// <summary>
	/// Runs 1 s after OnPull. If the sink is held, it is snapped onto the BrokenSink object, left
	/// free to move but not rotate, and released 2 s later.
	/// </summary>
	public void OnSinkPullStart() 
	{  
		OnPullEnd();
		
		if(is_sink_in_hand) {
			
			sinktohide.transform.parent = GameObject.FindGameObjectWithTag("BrokenSink").transform;
			sinktohide.transform.localPosition = Vector3.zero;
			sinktohide.transform.localRotation =  Quaternion.identity;
			sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX |
				RigidbodyConstraints.FreezeRotationY |
				RigidbodyConstraints.FreezeRotationZ;
			Invoke ("OnSinkPullEnd",2);
		}
	}
	
	/// <summary>
	/// Timeline: the trigger and flag at 0 s, OnSinkPullStart at 1 s and OnSinkPullEnd at 3 s.
	/// </summary>
	public void OnPull() 
	{	
		playerAnim.SetTrigger("Pull");
		Constants.PullButtonPressed = true;
		if(is_sink_in_hand) {
		pull_sink.Play();
		}
		Invoke ("OnSinkPullStart",1);
	}
	
	/// <summary>
	/// Constants.PushButtonPressed stays true for 2 s.
	/// </summary>
	public void OnPush() 
	{
		playerAnim.SetTrigger("Push");
		Constants.PushButtonPressed = true;
		Invoke ("OnPushEnd",2);
	}
	
	public void OnPushEnd() 
	{
		Constants.PushButtonPressed = false;
	}
	public void OnPullEnd() 
	{
		Constants.PullButtonPressed = false;
	}
	
	/// <summary>
	/// The NavMeshAgent is disabled so it does not pull the player back while LeanTween raises them
	/// 0.5 units over 3 s.
	/// </summary>
	public void OnClimb() 
	{
		gameObject.GetComponent<NavMeshAgent>().enabled = false;
		playerjoystick.enabled = false;
		playerAnim.SetTrigger("Climb");		
		LeanTween.moveLocalY(gameObject, (gameObject.transform.localPosition.y + 0.5f), 3f);
		StartCoroutine(climbforward());
	}
	
	/// <summary>
	/// The waits match the 3 s rise and the 0.5 s turn. The agent and joystick come back as soon as
	/// the 1 s move starts, not after it finishes.
	/// </summary>
	public IEnumerator climbforward() {
		yield return new WaitForSeconds(3);
		LeanTween.rotateY(gameObject, ClimbDownPoint.rotation.eulerAngles.y,0.5f);
		yield return new WaitForSeconds(0.5f);
		LeanTween.move(gameObject, ClimbDownPoint.position, 1f);
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
		playerjoystick.enabled = true;
	}
	
	public void OnWrench() 
	{
		playerAnim.SetTrigger("Wrench");
	}
	
	/// <summary>
	/// The animation plays only inside the door collider and while file cuts remain.
	/// </summary>
	public void OnFile() 
	{
		if (Constants.InDoorCollider == true && Constants.FileCutRemains > 0) {
			playerAnim.SetTrigger("File");
		}
	}
	
	public void HitWithRod() 
	{
		playerAnim.SetTrigger("Rod");
	}
	
	
	public void OnJump()
	{
		playerAnim.SetTrigger("Jump");

		GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().JumpTutorialEnd();
	}
	
	public void HitWithHammer() 
	{
		playerAnim.SetTrigger("Hammer");
	}
	
	
	/// <summary>
	/// OnCardSwipe and OnDoorUnlocked share the same unlock coroutine and differ only in the
	/// trigger they fire.
	/// </summary>
	public void OnCardSwipe() 
	{
		if (DoorToUnlock!=null) {
			StartCoroutine (DoorUnlocked(DoorToUnlock.gameObject));
			playerAnim.SetTrigger("SwipeCard");
		}
		
	}
	
	public void OnDoorUnlocked() 
	{
		if (DoorToUnlock!=null) {
			StartCoroutine (DoorUnlocked(DoorToUnlock.gameObject));
			playerAnim.SetTrigger("File");
		}	
	}
	
	/// <summary>
	/// After 3 s the door's rigidbody constraints are cleared, and the card or key button is hidden
	/// depending on Constants.CardEquiped.
	/// </summary>
	IEnumerator DoorUnlocked(GameObject door) {
		yield return new WaitForSeconds(3);
		door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		if(Constants.CardEquiped) {
			GameObject.FindGameObjectWithTag("CardButton_main").SetActive(false);
		}
		else {
			GameObject.FindGameObjectWithTag("KeyButton").SetActive(false);
		}
		
		unloack_door_sound.Play();
		Constants.firsttimedoorunlocked=true;
	}
	
	/// <summary>
	/// Detaches the sink, makes its collider solid, turns on gravity and pushes it with force 2000
	/// along the player's facing.
	/// </summary>
	public void OnSinkPullEnd() 
	{
		sinktohide.GetComponent<Collider>().isTrigger = false;
		sinktohide.transform.parent = null;
		sinktohide.GetComponent<Rigidbody>().AddForce(transform.forward*2000);
		sinktohide.GetComponent<Rigidbody>().useGravity = true;
		is_sink_in_hand=false;
	}
	
	
	/// <summary>
	/// Acts as a toggle on Constants.is_inCart. Entering only seats the player: is_inCart becomes
	/// true later in setparent.
	/// </summary>
	public void LetMeDriveGolfCart()
	{
		playerGolfCartBtn.SetActive(false);
		GameObject handFight = GameObject.FindGameObjectWithTag ("HandFight");
		if (handFight) handFight.SetActive (false);
		GameObject kickFight = GameObject.FindGameObjectWithTag ("KickFight");
		if (kickFight) kickFight.SetActive (false);
		
		if (!Constants.is_inCart) 
		{
			playerGolfCartBtn.SetActive(false);
			GameObject drivePt = GameObject.FindGameObjectWithTag("drivePt");
			
			GameObject[] list = drivePt.GetComponent<cartDrive>().navMash_obst;
			Constants.movinfForcart = false;

			// Nav obstacles are switched off while the player drives.
			for (int i=0; i<list.Length; i++) {
				list[i].SetActive(false);
			}

			gameObject.GetComponent<Animator>().SetBool("PlayerFollowing", false);
			gameObject.transform.parent = drivePt.GetComponent<cartDrive>().parentObj.transform;
			gameObject.transform.localPosition = Vector3.zero;
			GameObject Sittingpt = GameObject.FindGameObjectWithTag("DriveSitting");
			gameObject.transform.position = Sittingpt.transform.position;
			gameObject.transform.rotation = Sittingpt.transform.rotation;
			Collider[] arr= gameObject.GetComponents<Collider>();
			
			// Only solid colliders are turned off so the seated player does not collide with the
			// cart; trigger colliders stay active.
			foreach (Collider coli in arr) {
				if (coli.isTrigger==false) {
					coli.enabled = false;
				}
			}
			
			gameObject.GetComponent<Animator>().SetTrigger("MovePlayerToCart");
			gameObject.GetComponent<Animator>().SetBool("PlayerDriving", true);
			
			
			GameObject golfcartOBJ = GameObject.FindGameObjectWithTag("GolfCartWithCamOut");
			Collider[] arr1= golfcartOBJ.GetComponents<Collider>();
			for (int i=0; i<arr1.Length; i++) {
				arr1[i].enabled=true;
			}
		} else {
			playerGolfCartBtn.SetActive(false);
			GetOutFromtheCart();
		}
	}
	
	

	/// <summary>
	/// Resets the seated pose, hands the camera back and hides the driving controls. The in-cart
	/// flags are cleared later in getOutFromCart_E.
	/// </summary>
	public void GetOutFromtheCart()
	{
		gameObject.transform.localPosition = new Vector3(-0.334f, 0.3f, 0.49f);
		gameObject.transform.localRotation = Quaternion.Euler(new Vector3(-0.460022f,4.970001f,0.4556427f));
		
		
		gameObject.GetComponent<Animator>().SetBool("PlayerDriving", false);

		CameraAngle.GetComponent<SmoothFollow>().target = GameObject.FindGameObjectWithTag("smoothFollowCam").transform;
		if(CarControlObject)CarControlObject.SetActive(false);
		if(CarSteeringObject)CarSteeringObject.SetActive(false);
		StartCoroutine(StopGolfCartSounds());
	}
	
	IEnumerator StopGolfCartSounds()
	{
		yield return new WaitForSeconds(0.5f);
		AudioSource[] Audis =  GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponents<AudioSource>();
		foreach (AudioSource audi in Audis) {
			audi.Stop();
		}
	}
	
	
	/// <summary>
	/// Clearing both flags lets Update process input again. Every collider on the player is
	/// re-enabled, and the cart is fully frozen with its driving control disabled.
	/// </summary>
	public void getOutFromCart_E() {
		
		is_inCart = false;
		Constants.is_inCart = false;
		GameObject posOBJ = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
		gameObject.transform.parent = posOBJ.transform;
		
		Vector3 pos = GameObject.FindGameObjectWithTag("drivePt").transform.position;
		gameObject.transform.position = pos;
		Vector3 rot = new Vector3(0, 90,0);
		gameObject.transform.rotation = Quaternion.Euler(rot);
		
		Collider[] arr = gameObject.GetComponents<Collider>(); 
		foreach (Collider col in arr) {
			col.enabled = true;
		}
		
		GameObject golfCart = playerGolfCart.GetComponent<golfCartPrefab>().GolfCart;
		golfCart.GetComponent<CarUserControl>().enabled = false;
		golfCart.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		
		
		// The field of view returns to 60 after the 77 that setparent uses while driving.
		CameraAngle.GetComponent<Camera> ().fieldOfView = 60;
		
		guiding_arrow.transform.localPosition = new Vector3 (0,2.59f,0);

		StartCoroutine(stopCam());
	}
	
	
	/// <summary>
	/// The 0.1 s delay lets the reparenting settle before SmoothFollow is disabled and the camera
	/// gets a fixed pose.
	/// </summary>
	IEnumerator stopCam(){
		
		yield return new WaitForSeconds(0.1f);
		CameraAngle.GetComponent<SmoothFollow>().enabled = false;
		CameraAngle.transform.localPosition = new Vector3(0,3.74f,-5.19f);
		Vector3 rot = new Vector3(14.75f,90,0);
		
		CameraAngle.transform.rotation = Quaternion.Euler(rot);
		
		Collider[] list = playerGolfCart.GetComponent<golfCartPrefab>().EnemyColRef.GetComponents<Collider>();
		for (int i = 0; i < list.Length; i++) {
			list[i].enabled = false;
		}
		
		// After the cart has reached the escape, the NavMeshAgent walks the player to the escape
		// checkpoint.
		if (Constants.is_cart_touched_escape) {
			gameObject.GetComponent<NavMeshAgent>().destination = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT).transform.position; 
			gameObject.GetComponent<Animator>().SetBool("movingForTakeSelfie", true);
		}

		playerjoystick.gameObject.SetActive(true);

	}
	/// <summary>
	/// The cart is unfrozen and made drivable first; setparent follows 0.05 s later.
	/// </summary>
	public void enableDriving_E() {
		
		JeepStartSound.GetComponent<AudioSource>().Play();
		GameObject golfCart = playerGolfCart.GetComponent<golfCartPrefab>().GolfCart;
		golfCart.GetComponent<CarUserControl>().enabled = true;
		golfCart.rigidbody.constraints = RigidbodyConstraints.None;
		Invoke ("setparent",0.05f);
	}
	
	
	/// <summary>
	/// Does not reparent anything. It sets both in-cart flags and points the camera at the golf
	/// cart view.
	/// </summary>
	void setparent(){
		
		is_inCart = true;
		GameObject golfCart = GameObject.FindGameObjectWithTag("PlayerGolfCart");
		Constants.is_inCart = true;
		
		CameraAngle.GetComponent<Camera>().fieldOfView = 77;
		CameraAngle.GetComponent<SmoothFollow> ().enabled = true;
		CameraAngle.GetComponent<SmoothFollow> ().target =  GameObject.FindGameObjectWithTag ("GolfCamPosition").transform;
		
		StartCoroutine (OffPlayerForAWhile());
	}
	
	/// <summary>
	/// While is_inCart is true, Update rewrites localPosition to player_pos every frame, so the
	/// lasting effect here is the rotation.
	/// </summary>
	IEnumerator OffPlayerForAWhile(){
		yield return new WaitForSeconds (0.8f);
		gameObject.transform.localPosition = new Vector3 (-0.334f, 0.3f,0.49f);
		gameObject.transform.localRotation = Quaternion.Euler (new Vector3 (-0.460022f,4.970001f,0.4556427f));
	}
	
	
	/// <summary>
	/// AttackType values used here are 0 basic, 1 punch, 2 down defense, 3 super move, 4 kick, 5
	/// stab, and KillEnemyRange.STRANGLED for strangle.
	/// </summary>
	public void OnAtackStart()
	{
		isAttacking = true;
		UpdateAttackStateMachine();
		playerAnim.SetInteger("AttackType", 0);
	}
	
	public void OnStabAtackStart ()
	{
		no_of_taps++;
		
		// Presses count toward no_of_taps until Constants.AttackEnabled allows the attack to
		// start.
		if (Constants.AttackEnabled == true) {
			isAttacking = true;
			UpdateAttackStateMachine();
			playerAnim.SetInteger("AttackType", 5);
			no_of_taps=0;
		}
	}

	public void OnStrangleAtackStart()
	{
		// Starts only if an enemy is in kill range; the kill is requested right away.
		if(playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange !=null) {
			isAttacking = true;
			UpdateAttackStateMachine();
			playerAnim.SetInteger("AttackType", KillEnemyRange.STRANGLED);
			playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
		}
	}

	public void OnPunchAtackStart ()
	{
		isAttacking = true;
		UpdateAttackStateMachine();

		// The hand weapon can deal damage only between the punch start and OnPunchAtackEnd.
		HandWeapon.canHit = true;
		playerAnim.SetInteger("AttackType", 1);
	}

	public void OnPunchAtackEnd ()
	{
		isAttacking = false;
		HandWeapon.canHit = false;
		UpdateAttackStateMachine();
		playerAnim.SetFloat ("AttackVal", 0);
	}

	public void OnKickAtackStart ()
	{
		isAttacking = true;
		UpdateAttackStateMachine();
		playerAnim.SetInteger("AttackType", 4);
	}

	public void OnKickAtackEnd ()
	{
		isAttacking = false;
		UpdateAttackStateMachine();
		playerAnim.SetFloat ("AttackVal", 0);
	}

	public void OnAtackEnd()
	{
		isAttacking = false;
		UpdateAttackStateMachine();
		playerAnim.SetFloat ("AttackVal", 0);
	}
	

	public void OnStrangleAtackEnd()
	{	
		isAttacking = false;
		UpdateAttackStateMachine();
		playerAnim.SetFloat ("AttackVal", 0);
	}
	
	public void OnDownDefenseStart()
	{
		isAttacking = true;
		UpdateAttackStateMachine();
		playerAnim.SetInteger("AttackType", 2);
	}
	
	public void OnDownDefenseEnd()
	{
		isAttacking = false;
		UpdateAttackStateMachine();
		
		playerAnim.SetFloat ("AttackVal", 0);
	}
	
	/// <summary>
	/// Range(0,100) returns 0..99, and 51..99 is 49 of those values. So there is a 49% chance of 1
	/// and a 51% chance of 4, matching the punch and kick AttackType values.
	/// </summary>
	public int RandomKick() 
	{
		int dice = UnityEngine.Random.Range(0, 100);
				
		if (dice > 50) 
		    return 1;
		return 4;
	}
	
	private float stepper;
	
	/// <summary>
	/// i takes 17 values from 0 to 96, so the bar drops from 1.0 to 0.04 in steps of 0.06 over
	/// about 1.7 s.
	/// </summary>
	private IEnumerator EnableSuperMove() 
	{
		for (int i = 0; i <= 100; i += 6) 
		{
			SuperMoveBar.Value = 1f - (0.01f * i);
			yield return new WaitForSeconds(0.1f);
		}
		
		if (CanTakeSelfiOrPic == true)
		{
			PicCam.GetComponent<HiResScreenShots>().CapturePic();
			
			// While the super-move tutorial preference is 0, the button is hidden after the
			// picture.
			if (PreferenceManager.getSuperMoveTutorial() == 0)
			{
				SuperMoveButton.SetActive(false);
			}
		}
		
		
		if (SuperMoveButton != null && SuperMoveButton.activeSelf == true && SuperMoveButton.GetComponentInChildren<BoxCollider>() != null) {
			SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = true;	
		}
	}
	
	/// <summary>
	/// Logs AttackVal, then syncs the Animator's "Attacking" bool with isAttacking.
	/// </summary>
	private void UpdateAttackStateMachine() {
		Debug.Log ("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
		
		playerAnim.SetBool("Attacking", isAttacking);
	}
	
	private bool JamJoystick;
	/// <summary>
	/// Also zeroes Translate immediately, because Update updates it only while input is processed.
	/// </summary>
	public void StopPlayerAnim() {
		JamJoystick = true;
		playerAnim.SetFloat("Translate", 0);
	}
	
	public void ReLivePlayerAnim() {
		JamJoystick = false;
	}
}
