/*
 * Drives the player controller through a built prison scene and checks the animator parameters,
 * transforms, components and static Constants flags that result. Each test sets the joystick,
 * sends animation-event and button messages to the player, and steps the player loop. Play builds
 * and starts a fresh scene. Stick sets both axes and runs exactly one 0.02 s frame. Scene.Wait
 * turns a duration into whole 0.02 s frames, so the timed checks land just before or just after
 * each delay.
 */
using System.IO;
using UnityEngine;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

public class ControllerTests {
	static PrisonScene Play () {
		return PrisonScene.Build().Start();
	}

	/// <summary>
	/// x is the horizontal axis and z the vertical one; the single frame lets Update read the new
	/// input before the asserts.
	/// </summary>
	static void Stick (PrisonScene s, float x, float z) {
		s.joystick.horizontal = x;
		s.joystick.vertical = z;
		Scene.Frame(0.02f);
	}

	/// <summary>
	/// A button counts as usable when the first BoxCollider on it or its children is enabled.
	/// </summary>
	static bool ColliderOn (GameObject button) {
		return button.GetComponentInChildren<BoxCollider>().enabled;
	}

	[Fact]
	public void StickTurnsCameraRelativeScalesTranslateAndRunsOnlyPastThreshold () {
		PrisonScene s = Play();
		Follow follow = s.controller.CameraFollowObject;
		// With the camera's parent turned 180° about y, stick (0, 1) must face the player toward
		// world -z, which shows that movement is camera-relative.
		s.mainCamera.transform.parent.rotation = Quaternion.Euler(0, 180, 0);
		Stick(s, 1, 1);
		Assert.Equal(1, s.animator.GetInteger("State"));
		Assert.Equal(Follow.ObjecState.ENABLED, follow.State);
		// Translate is 6 times the stick length: (1, 1) has length √2, giving 6√2 ≈ 8.485, and
		// (0.3, 0.4) has length 0.5, giving 3. State is 1 at length √2 but 0 at length 1 (stick
		// (0, 1)). The follow object is enabled only in state 1.
		Assert.Equal(6 * Mathf.Sqrt(2), s.animator.GetFloat("Translate"), 3);
		Stick(s, 0.3f, 0.4f);
		Assert.Equal(3, s.animator.GetFloat("Translate"), 3);
		Stick(s, 0, 1);
		Assert.Equal(-1, s.player.transform.forward.z, 3);
		Assert.Equal(0, s.animator.GetInteger("State"));
		Assert.Equal(Follow.ObjecState.DISABLED, follow.State);
		// Length √0.1 ≈ 0.316 is too short to translate, yet the player still turns; with the
		// camera flipped, positive stick x means negative world x.
		Stick(s, 0.1f, 0.3f);
		Assert.Equal(0, s.animator.GetFloat("Translate"));
		Vector3 facing = s.player.transform.forward;
		Assert.True(facing.x < -0.1f);
		s.controller.footsteps.Play();
		// Length ≈ 0.242 is below the turning cutoff as well: facing stays unchanged, and the
		// footsteps started just above are stopped.
		Stick(s, 0.15f, -0.19f);
		Assert.Equal(facing, s.player.transform.forward);
		Assert.False(s.controller.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.DISABLED, follow.State);
	}

	[Fact]
	public void GravityMovesThroughTheControllerClampsAtZeroAndTheCenterFollowsItsSource () {
		PrisonScene s = Play();
		s.controller.characterControllerCenterSource.localPosition = new Vector3(0.2f, 0.5f, 0.3f);
		s.player.transform.position = new Vector3(0, 1, 0);
		Scene.Frame(0.02f);
		// One 0.02 s frame at 9.8 drops y by 0.196, from 1 to 0.804. Wait(1) then runs 50 frames,
		// enough to pass zero, where y is held at 0.
		Assert.Equal(1 - 9.8f * 0.02f, s.player.transform.position.y, 4);
		Assert.Equal(new Vector3(0.2f, 1, 0.3f), s.player.GetComponent<CharacterController>().center);
		Scene.Wait(1);
		Assert.Equal(0, s.player.transform.position.y);
	}

	[Fact]
	public void AttackingDeathAndStopPlayerAnimFreezeTheStick () {
		PrisonScene s = Play();
		// Facing and height are taken before the attack. While attacking, a full stick (0, -1)
		// neither turns nor moves the player, and y stays 1, so no gravity is applied either.
		Vector3 facing = s.player.transform.forward;
		s.player.transform.position = new Vector3(0, 1, 0);
		s.player.SendMessage("OnAtackStart");
		Stick(s, 0, -1);
		Assert.Equal(facing, s.player.transform.forward);
		Assert.Equal(1, s.player.transform.position.y);
		s.player.SendMessage("OnAtackEnd");
		// After 500 damage and a frame, the player still keeps its facing and height.
		s.health.getHitWithDamage(500, 0, false);
		Scene.Frame(0.02f);
		Assert.Equal(facing, s.player.transform.forward);
		Assert.Equal(1, s.player.transform.position.y);

		s = Play();
		Stick(s, 0.3f, 0.4f);
		facing = s.player.transform.forward;
		// StopPlayerAnim zeroes Translate at once and holds it at 0, with facing fixed, until
		// ReLivePlayerAnim restores the mapping (0.5 → 3).
		s.player.SendMessage("StopPlayerAnim");
		Assert.Equal(0, s.animator.GetFloat("Translate"));
		Stick(s, 0, -1);
		Assert.Equal(0, s.animator.GetFloat("Translate"));
		Assert.Equal(facing, s.player.transform.forward);
		s.player.SendMessage("ReLivePlayerAnim");
		Stick(s, 0.3f, 0.4f);
		Assert.Equal(3, s.animator.GetFloat("Translate"), 3);
	}

	[Fact]
	public void AwakeHandsTheFirstWeaponAndUpdateWeaponHandsOverMarksAndShowsIt () {
		PrisonScene s = PrisonScene.Build();
		// The preference is set between Build and Start, yet the receiver still gets weapons[0].
		// Only UpdateWeapon switches it, here to index 1, which also marks that weapon as the
		// player's and shows the bat.
		PlayerPrefs.SetInt("ItemEquipped", 2);
		s.Start();
		AttackAnimationEventReciever receiver = s.player.GetComponent<AttackAnimationEventReciever>();
		Assert.Same(s.controller.weapons[0], receiver.weapon);
		s.player.SendMessage("UpdateWeapon", 1);
		Assert.Same(s.controller.weapons[1], receiver.weapon);
		Assert.True(s.controller.weapons[1].isPlayer && s.bat.activeSelf);
	}

	[Fact]
	public void EachAttackSetsAttackingAndTypeAndItsEndClearsThem () {
		PrisonScene s = Play();
		Animator a = s.animator;
		// Each tuple holds a start message, its end message and the AttackType that must follow;
		// only the punch (type 1) arms the hand weapon.
		foreach (var (start, end, type) in new[] { ("OnAtackStart", "OnAtackEnd", 0), ("OnPunchAtackStart", "OnPunchAtackEnd", 1),
			("OnKickAtackStart", "OnKickAtackEnd", 4), ("OnDownDefenseStart", "OnDownDefenseEnd", 2) }) {
			// Presetting AttackType to -1 and AttackVal to 1 proves that the start message writes
			// the type and the end message resets AttackVal to 0.
			a.SetInteger("AttackType", -1);
			s.player.SendMessage(start);
			Assert.True(a.GetBool("Attacking"));
			Assert.Equal(type, a.GetInteger("AttackType"));
			Assert.Equal(type == 1, s.controller.HandWeapon.canHit);
			a.SetFloat("AttackVal", 1);
			s.player.SendMessage(end);
			Assert.False(a.GetBool("Attacking") || s.controller.HandWeapon.canHit);
			Assert.Equal(0, a.GetFloat("AttackVal"));
		}
		// 200 draws must give exactly the set {1, 4}: no other value, and both at least once.
		var kicks = new System.Collections.Generic.HashSet<int>();
		for (int i = 0; i < 200; i++) {
			kicks.Add(s.controller.RandomKick());
		}
		Assert.Equal(new[] { 1, 4 }, System.Linq.Enumerable.OrderBy(kicks, k => k));
	}

	[Fact]
	public void StabNeedsAttackEnabledAndStrangleKillsTheGuardInRange () {
		PrisonScene s = Play();
		Animator a = s.animator;
		// With AttackEnabled false, neither stab nor strangle starts an attack; once the flag is
		// true, the stab starts with AttackType 5.
		Constants.AttackEnabled = false;
		s.player.SendMessage("OnStabAtackStart");
		s.player.SendMessage("OnStrangleAtackStart");
		Assert.False(a.GetBool("Attacking"));
		Constants.AttackEnabled = true;
		s.player.SendMessage("OnStabAtackStart");
		Assert.True(a.GetBool("Attacking"));
		Assert.Equal(5, a.GetInteger("AttackType"));
		s.player.SendMessage("OnAtackEnd");

		// Strangle works on the enemy placed in kill range: it sets type 6, brings that guard's
		// health to 0 and counts one session kill.
		GameObject guard = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);
		s.killRange.EnemyInKillRange = guard;
		s.player.SendMessage("OnStrangleAtackStart");
		Assert.True(a.GetBool("Attacking"));
		Assert.Equal(6, a.GetInteger("AttackType"));
		Assert.Equal(0, guard.GetComponent<HealthController>().health);
		Assert.Equal(1, Constants.enemieskilledinSession);
		a.SetFloat("AttackVal", 1);
		s.player.SendMessage("OnStrangleAtackEnd");
		Assert.False(a.GetBool("Attacking"));
		Assert.Equal(0, a.GetFloat("AttackVal"));
	}

	[Fact]
	public void SuperMoveLocksButtonsDrainsTheBarAndFreesThemAfterOneSecondAndTheBar () {
		PrisonScene s = Play();
		// During the super move, the super-move, punch and combo colliders are off, the joystick
		// is disabled, the hand animation is hidden and the bar starts at 1.
		s.player.SendMessage("OnSuperMoveStart");
		Assert.False(ColliderOn(s.superMoveButton) || ColliderOn(s.punchButton) || ColliderOn(s.comboButton));
		Assert.False(s.joystick.enabled || s.handAnim.activeSelf);
		Assert.True(s.animator.GetBool("Attacking"));
		Assert.Equal(3, s.animator.GetInteger("AttackType"));
		Assert.Equal(1, s.controller.SuperMoveBar.Value);
		// Wait(0.1) is 5 frames, and the bar reads 0.94 by then. Wait(0.92) adds 46 frames, 1.02 s
		// in all, just past the one-second lock.
		Scene.Wait(0.1f);
		Assert.Equal(0.94f, s.controller.SuperMoveBar.Value, 3);
		Scene.Wait(0.92f);
		Assert.True(ColliderOn(s.punchButton) && ColliderOn(s.comboButton) && s.joystick.enabled);
		Assert.False(ColliderOn(s.superMoveButton) || s.animator.GetBool("Attacking"));
		// After 0.8 s more (1.82 s in all) the bar reads 0.04, and the super-move button returns
		// with its collider and the gun, while the mobile and picture camera stay hidden.
		Scene.Wait(0.8f);
		Assert.Equal(0.04f, s.controller.SuperMoveBar.Value, 3);
		Assert.True(ColliderOn(s.superMoveButton) && s.superMoveButton.activeSelf && s.gun.activeSelf);
		Assert.False(s.mobile.activeSelf || s.picCam.activeSelf);
	}

	[Fact]
	public void SelfieShowsTheMobileAimsByLevelSlidesThePictureInAndCapturesIt () {
		// Pictures are counted by prefix in the temp folder before and after, so older files don't
		// matter; the capture must add exactly one.
		string temp = Path.GetTempPath();
		int pictures = Directory.GetFiles(temp, "StickManPic_*").Length;
		PrisonScene s = Play();
		s.controller.CanTakeSelfiOrPic = true;
		// At escape level 9 the camera targets selfiPos; at level 10 below it targets
		// interiorSelfiPos.
		PreferenceManager.setEscapeLevel(9);
		s.player.SendMessage("OnSuperMoveStart");
		SmoothFollow cam = s.mainCamera.GetComponent<SmoothFollow>();
		Assert.Same(s.selfiPos.transform, cam.target);
		Assert.True(cam.enabled && s.mobile.activeSelf && s.picCam.activeSelf);
		Assert.True(s.player.GetComponent<LookAtStickMAn>().enabled);
		Assert.False(s.gun.activeSelf || s.handAnim.activeSelf || s.joystickObject.activeSelf);
		Assert.False(s.handAnim.GetComponentInParent<ScaleAnimation>().enabled);
		// The picture camera's viewport starts at x = -0.3 and has slid to 0 after 1.8 s (90
		// frames), by which time the picture is saved.
		Assert.Equal(-0.3f, s.picCam.GetComponent<Camera>().rect.x, 3);
		Scene.Wait(1.8f);
		Assert.Equal(0, s.picCam.GetComponent<Camera>().rect.x, 3);
		Assert.Equal(pictures + 1, Directory.GetFiles(temp, "StickManPic_*").Length);
		Assert.False(s.superMoveButton.activeSelf);

		s = Play();
		s.controller.CanTakeSelfiOrPic = true;
		PreferenceManager.setEscapeLevel(10);
		// With this preference at 1, the super-move button comes back usable after the selfie; in
		// the first run it stays hidden.
		PlayerPrefs.SetInt("SuperMoveTutorial", 1);
		s.player.SendMessage("OnSuperMoveStart");
		Assert.Same(s.interiorSelfiPos.transform, s.mainCamera.GetComponent<SmoothFollow>().target);
		Scene.Wait(1.8f);
		Assert.True(s.superMoveButton.activeSelf && ColliderOn(s.superMoveButton));
	}

	[Fact]
	public void PullThenThrowsTheSinkInHandAndPushHoldsItsFlagTwoSeconds () {
		PrisonScene s = Play();
		AudioSource sound = s.Find("PullPushSound").GetComponent<AudioSource>();
		Rigidbody sink = s.sink.GetComponent<Rigidbody>();
		// Without the sink in hand, a pull sets the flag and the Pull bool with no sound, clears
		// the flag within 3.1 s and leaves the sink under the player.
		s.player.SendMessage("OnPull");
		Assert.True(Constants.PullButtonPressed && s.animator.GetBool("Pull"));
		Assert.False(sound.isPlaying);
		Scene.Wait(3.1f);
		Assert.False(Constants.PullButtonPressed);
		Assert.Same(s.player.transform, s.sink.transform.parent);

		// With the sink in hand, the pull becomes a throw. At 1 s the sink sits under BrokenSink
		// at (3, 1, 0), with rotation frozen and no gravity. At 2.9 s it is still held; at 3.0 s
		// it is released with gravity, a solid collider and velocity 2000 along the player's
		// forward.
		s.controller.is_sink_in_hand = true;
		s.player.SendMessage("OnPull");
		Assert.True(Constants.PullButtonPressed && sound.isPlaying);
		Scene.Wait(1);
		Assert.False(Constants.PullButtonPressed);
		Assert.Same(s.Find("BrokenSink").transform, s.sink.transform.parent);
		Assert.Equal(new Vector3(3, 1, 0), s.sink.transform.position);
		Assert.Equal(RigidbodyConstraints.FreezeRotation, sink.constraints);
		Assert.False(sink.useGravity);
		Scene.Wait(1.9f);
		Assert.NotNull(s.sink.transform.parent);
		Scene.Wait(0.1f);
		Assert.Null(s.sink.transform.parent);
		Assert.True(sink.useGravity);
		Assert.False(s.sink.GetComponent<Collider>().isTrigger || s.controller.is_sink_in_hand);
		Assert.Equal(s.player.transform.forward * 2000, sink.velocity);

		s.player.SendMessage("OnPush");
		Assert.True(Constants.PushButtonPressed && s.animator.GetBool("Push"));
		// Wait(1.9) is 95 frames and Wait(0.1) is 5 more, so the push flag is still set at 1.9 s
		// and cleared at exactly 2 s.
		Scene.Wait(1.9f);
		Assert.True(Constants.PushButtonPressed);
		Scene.Wait(0.1f);
		Assert.False(Constants.PushButtonPressed);
	}

	[Fact]
	public void ClimbRisesTurnsAndMovesToTheClimbDownPointThenGivesBackAgentAndStick () {
		PrisonScene s = Play();
		NavMeshAgent agent = s.player.GetComponent<NavMeshAgent>();
		// The climb-down point is at height 0.5 and turned 180° about y, so the climb ends at y
		// 0.5 facing -z.
		s.climbDownPoint.transform.position = new Vector3(2, 0.5f, 3);
		s.climbDownPoint.transform.rotation = Quaternion.Euler(0, 180, 0);
		Assert.True(agent.enabled);
		s.player.SendMessage("OnClimb");
		Assert.False(agent.enabled || s.joystick.enabled);
		Assert.True(s.animator.GetBool("Climb"));
		// Height is checked at 1.5 s (0.25, halfway) and 3 s (0.5). The agent and stick return
		// only after the turn, by 3.5 s, and by 4.5 s the player stands at x 2, z 3.
		Scene.Wait(1.5f);
		Assert.Equal(0.25f, s.player.transform.position.y, 2);
		Scene.Wait(1.5f);
		Assert.Equal(0.5f, s.player.transform.position.y, 2);
		Assert.False(agent.enabled);
		Scene.Wait(0.5f);
		Assert.Equal(-1, s.player.transform.forward.z, 3);
		Assert.True(agent.enabled && s.joystick.enabled);
		Scene.Wait(1);
		Assert.Equal(2, s.player.transform.position.x, 3);
		Assert.Equal(3, s.player.transform.position.z, 3);
	}

	[Fact]
	public void ToolsFireTheirTriggersAndFileOnlyInTheDoorColliderWithCutsLeft () {
		PrisonScene s = Play();
		Animator a = s.animator;
		s.jumpTutorial.SetActive(true);
		// Each tuple holds a message and the animator bool it must set; the jump also hides the
		// tutorial shown above.
		foreach (var (message, trigger) in new[] { ("OnWrench", "Wrench"), ("HitWithRod", "Rod"), ("HitWithHammer", "Hammer"), ("OnJump", "Jump") }) {
			s.player.SendMessage(message);
			Assert.True(a.GetBool(trigger));
		}
		Assert.False(s.jumpTutorial.activeSelf);
		// File sets its bool only while InDoorCollider is true and FileCutRemains is above 0. The
		// bool is cleared before the last try, so a leftover true can't pass.
		s.player.SendMessage("OnFile");
		Assert.False(a.GetBool("File"));
		Constants.InDoorCollider = true;
		s.player.SendMessage("OnFile");
		Assert.True(a.GetBool("File"));
		a.SetBool("File", false);
		Constants.FileCutRemains = 0;
		s.player.SendMessage("OnFile");
		Assert.False(a.GetBool("File"));
	}

	[Fact]
	public void DoorInRangeUnlocksThreeSecondsLaterAndHidesTheCardOrKeyButton () {
		PrisonScene s = Play();
		Rigidbody door = s.lockedDoor.GetComponent<Rigidbody>();
		AudioSource sound = s.lockedDoor.GetComponent<AudioSource>();
		// With the laser card touched instead of the door, 3.1 s after the swipe nothing has
		// happened: the door stays frozen and the card button stays shown.
		s.Touch(s.Find("LaserCard"));
		s.player.SendMessage("OnCardSwipe");
		Scene.Wait(3.1f);
		Assert.False(s.animator.GetBool("SwipeCard") || sound.isPlaying || Constants.firsttimedoorunlocked);
		Assert.Equal(RigidbodyConstraints.FreezeAll, door.constraints);
		Assert.True(s.cardButton.activeSelf);
		s.Touch(s.lockedDoor);
		s.player.SendMessage("OnCardSwipe");
		Assert.True(s.animator.GetBool("SwipeCard"));
		// In range, the swipe bool is set at once. The door is still frozen at 2.9 s and free by
		// 3.1 s, when the card button hides and the sound and first-unlock flag turn on.
		Scene.Wait(2.9f);
		Assert.Equal(RigidbodyConstraints.FreezeAll, door.constraints);
		Scene.Wait(0.2f);
		Assert.Equal(RigidbodyConstraints.None, door.constraints);
		Assert.False(s.cardButton.activeSelf);
		Assert.True(sound.isPlaying && Constants.firsttimedoorunlocked);

		s = Play();
		// On the key path, OnDoorUnlocked plays the File animation and frees the door within 3.1
		// s, hiding the key button.
		s.Touch(s.Find("Key"));
		s.Touch(s.lockedDoor);
		s.player.SendMessage("OnDoorUnlocked");
		Assert.True(s.animator.GetBool("File"));
		Scene.Wait(3.1f);
		Assert.Equal(RigidbodyConstraints.None, s.lockedDoor.GetComponent<Rigidbody>().constraints);
		Assert.False(s.keyButton.activeSelf);
	}

	[Fact]
	public void GolfCartSeatsDrivesAndLetsThePlayerOutToWalkToTheEscape () {
		PrisonScene s = Play();
		// The golf cart exists only after about a second of play, so 1.1 s are run first.
		Scene.Wait(1.1f);
		GameObject cart = s.controller.playerGolfCart, car = cart.GetComponent<golfCartPrefab>().GolfCart;
		Rigidbody body = car.GetComponent<Rigidbody>();
		GameObject drivePt = s.Find("drivePt");
		CharacterController solid = s.player.GetComponent<CharacterController>();
		SmoothFollow follow = s.mainCamera.GetComponent<SmoothFollow>();
		NavMeshAgent agent = s.player.GetComponent<NavMeshAgent>();
		// Getting in hides the cart, attack and combo buttons and turns off the character
		// controller and the first nav-mesh obstacle. Within 0.5 s the player is seated under the
		// car at DriveSitting.
		s.player.SendMessage("LetMeDriveGolfCart");
		Assert.False(s.golfCartButton.activeSelf || s.attackButton.activeSelf || s.comboButton.activeSelf || solid.enabled);
		Assert.False(drivePt.GetComponent<cartDrive>().navMash_obst[0].activeSelf);
		Assert.True(s.animator.GetBool("PlayerDriving") && car.GetComponent<Collider>().enabled);
		Scene.Wait(0.5f);
		Assert.Same(car.transform, s.player.transform.parent);
		Assert.Equal(s.Find("DriveSitting").transform.position, s.player.transform.position);
		s.player.SendMessage("enableDriving_E");
		Assert.True(s.controller.JeepStartSound.GetComponent<AudioSource>().isPlaying && car.GetComponent<CarUserControl>().enabled);
		Assert.Equal(RigidbodyConstraints.None, body.constraints);
		Assert.False(Constants.is_inCart);
		// is_inCart is still false right after enableDriving_E and true 3 frames later, with the
		// camera following GolfCamPosition at a field of view of 77.
		Scene.Wait(0.06f);
		Assert.True(Constants.is_inCart && follow.enabled);
		Assert.Equal(77, s.mainCamera.fieldOfView);
		Assert.Same(s.Find("GolfCamPosition").transform, follow.target);

		// The cart sound playing at get-out stops within 0.5 s. With the car moved 10 along x,
		// getOutFromCart_E puts the player at drivePt, 1.5 from the car and facing +x.
		cart.GetComponent<AudioSource>().Play();
		s.player.SendMessage("LetMeDriveGolfCart");
		Assert.False(s.animator.GetBool("PlayerDriving"));
		Assert.Same(s.Find("smoothFollowCam").transform, follow.target);
		Scene.Wait(0.5f);
		Assert.False(cart.GetComponent<AudioSource>().isPlaying);
		Vector3 destination = agent.destination;
		car.transform.position += new Vector3(10, 0, 0);
		s.player.SendMessage("getOutFromCart_E");
		Assert.False(Constants.is_inCart || car.GetComponent<CarUserControl>().enabled);
		Assert.Same(s.playerRoot.transform, s.player.transform.parent);
		Assert.Equal(drivePt.transform.position, s.player.transform.position);
		Assert.Equal(1.5f, Vector3.Distance(car.transform.position, s.player.transform.position), 3);
		Assert.Equal(1, s.player.transform.forward.x, 3);
		Assert.True(solid.enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Assert.Equal(60, s.mainCamera.fieldOfView);
		Scene.Wait(0.1f);
		Assert.False(follow.enabled || cart.GetComponent<golfCartPrefab>().EnemyColRef.GetComponent<Collider>().enabled);
		Assert.Equal(new Vector3(0, 3.74f, -5.19f), s.mainCamera.transform.localPosition);
		// Without the escape touched, the agent keeps its earlier destination and the selfie walk
		// stays off.
		Assert.Equal(destination, agent.destination);
		Assert.False(s.animator.GetBool("movingForTakeSelfie"));

		s.player.SendMessage("LetMeDriveGolfCart");
		s.player.SendMessage("enableDriving_E");
		Scene.Wait(0.06f);
		// On a second ride with is_cart_touched_escape set, getting out sends the agent to the
		// escape check point and sets movingForTakeSelfie.
		Constants.is_cart_touched_escape = true;
		s.player.SendMessage("LetMeDriveGolfCart");
		s.player.SendMessage("getOutFromCart_E");
		Scene.Wait(0.1f);
		Assert.Equal(s.escapeCheckPoint.transform.position, agent.destination);
		Assert.True(s.animator.GetBool("movingForTakeSelfie"));
	}
}
