/*
 * Drives the prison level end to end: each test builds and starts a PrisonScene, then fires
 * contacts with scene.Touch, optionally naming OnTriggerStay or OnTriggerExit, or sends messages
 * to the player. It advances time with Scene.Frame or Scene.Wait, then checks Constants statics,
 * guard AIControllers, health and UI objects. The helpers find, check and kill the guards that
 * several tests share.
 */
using UnityEngine;
using Xunit;

public class TriggerTests {
	/// <summary>
	/// Only objects still tagged as enemies are found, so guards that have been removed no longer
	/// count; the jail test relies on this for its count of zero.
	/// </summary>
	static AIController[] Guards () {
		return System.Array.ConvertAll(GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY), g => g.GetComponent<AIController>());
	}

	/// <summary>
	/// The alerted state that alarms and lights are expected to set: run threshold 50, chasing on,
	/// and weapon damage 5.
	/// </summary>
	static void Alerted (AIController ai) {
		Assert.True(ai.runThreshold == 50 && ai.isNeedToChase && ai.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage == 5);
	}

	/// <summary>
	/// 1000 damage is more than the health that any test gives a guard.
	/// </summary>
	static void KillGuards () {
		foreach (AIController ai in Guards()) {
			ai.GetComponent<HealthController>().getHitWithDamage(1000, 0, true);
		}
	}

	[Fact]
	public void PickupsTakeEffectEachWithItsSoundAndEffect () {
		PrisonScene scene = PrisonScene.Build().Start();
		StickManEscape e = scene.escape;
		AudioSource audio = scene.player.GetComponent<AudioSource>();
		// Take counts objects tagged Effect, so HolyEffect is given that tag.
		e.HolyEffect.tag = "Effect";
		// Hidden so that the later check it is active shows a pickup turned it back on.
		scene.escapeCheckPoint.SetActive(false);
		GameObject cctv = scene.Find("CCTVLight");
		// Each pickup must play its clip (ComputerOffSound for ComputerRoom, CollectSound
		// otherwise) and add one Effect object. It must also leave its item inactive, except
		// ComputerRoom, which stays active.
		void Take (string tag) {
			GameObject item = scene.Find(tag);
			int effects = GameObject.FindGameObjectsWithTag("Effect").Length;
			// Cleared so the clip check reflects only this pickup.
			audio.clip = null;
			scene.Touch(item);
			Assert.Equal(tag == "ComputerRoom" ? e.ComputerOffSound : e.CollectSound, audio.clip);
			Assert.Equal(effects + 1, GameObject.FindGameObjectsWithTag("Effect").Length);
			Assert.Equal(tag == "ComputerRoom", item.activeSelf);
		}
		GameObject wrongKey = scene.Find("WrongKey");
		// The wrong key shows the key button but does not equip a key.
		Take("WrongKey");
		Assert.True(!Constants.KeyEquipped && scene.keyButton.activeSelf);
		// Hidden so that the real key showing it again can be observed.
		scene.keyButton.SetActive(false);
		Take("Key");
		Assert.True(Constants.KeyEquipped && scene.keyButton.activeSelf);
		// Once the real key is equipped, touching the wrong key leaves it in place and the key
		// still equipped.
		wrongKey.SetActive(true);
		scene.Touch(wrongKey);
		Assert.True(Constants.KeyEquipped && wrongKey.activeSelf);
		Take("Knife");
		Assert.True(scene.knife.activeSelf);
		Take(Constants.TANK3D_TAG_Bat_Prop);
		// The bat replaces the knife and swaps the attack button for the bat button.
		Assert.True(scene.bat.activeSelf && !scene.knife.activeSelf && scene.batButton.activeSelf && !scene.attackButton.activeSelf);
		Take("LaserCard");
		Assert.True(Constants.CardEquiped && scene.cardButton.activeSelf);
		// Reset so that the uniform's own setting of the card flag is observed.
		Constants.CardEquiped = false;
		Take("Uniform");
		Assert.True(Constants.CardEquiped && e.PLayerMesh.material == e.policemanmat);
		// The uniform sets every guard to threshold 0 and chasing, with no line of sight.
		Assert.All(Guards(), ai => Assert.True(ai.runThreshold == 0 && ai.isNeedToChase && ai.lineofsight == null));
		foreach (string tag in new[] { "FirstAid", "FoodItem", "Gun", "GasCylinder", "TimeBomb", "ComputerRoom", "GameComplete", "TelePortThing" }) {
			Take(tag);
		}
		// Checked together after the remaining pickups: checkpoint, cylinder and bomb icons shown,
		// CCTV light off, level complete, and escape level 24.
		Assert.True(scene.escapeCheckPoint.activeSelf && e.CylinderIcon.activeSelf && e.TimeBombIcon.activeSelf && !cctv.activeSelf);
		Assert.True(scene.levelCompletePanel.activeSelf && PreferenceManager.getEscapeLevel() == 24);
		NavMeshAgent agent = scene.player.GetComponent<NavMeshAgent>();
		Assert.True(scene.animator.GetBool("Drink"));
		// Two seconds later the fade is showing, navigation is off, and the player stands on the
		// final checkpoint; three more seconds bring navigation back.
		Scene.Wait(2);
		Assert.True(scene.fadeIn.activeSelf && !agent.enabled);
		Assert.True(Vector3.Distance(scene.finalCheckpoint.transform.position, scene.player.transform.position) < 0.001f);
		Scene.Wait(3);
		Assert.True(agent.enabled);
		scene.Touch(scene.Find("Lever"));
		Assert.True(Constants.is_lightsOn && scene.tunnelLight.GetComponent<Light>().enabled);
	}

	[Fact]
	public void HintAt95GivesFiveLogsItsCheckpointWrapsAndFreesTheDoorAndStartsItsTutorial () {
		PrisonScene scene = PrisonScene.Build().Start();
		HintDesc hint = scene.hints[1];
		// At 95, the five-point bonus brings health to exactly 100.
		scene.health.health = 95;
		var log = new System.IO.StringWriter();
		System.IO.TextWriter stdout = System.Console.Out;
		// Console output is captured only during the touch and is restored before the assertions,
		// so a failing check still reaches the real console.
		System.Console.SetOut(log);
		scene.Touch(hint.gameObject);
		System.Console.SetOut(stdout);
		Scene.Frame(0.02f);
		Assert.Equal(100, scene.health.health);
		Assert.True(scene.escape.HealthPowerUp.gameObject.activeSelf);
		Assert.Contains("Mission1:CheckPoint1", log.ToString());
		Assert.Equal("Shout to call the guard\nand open the main door", scene.escape.EquipedText.text);
		Assert.Equal(1, scene.escape.CurrentHint.currentHintnumber);
		Assert.False(hint.gameObject.activeSelf);
		Assert.Equal(RigidbodyConstraints.None, scene.mainDoor.GetComponent<Rigidbody>().constraints);
		Assert.True(scene.enemyKillTutorial.activeSelf && !scene.jumpTutorial.activeSelf);
		// The next hint is accepted only after one second.
		Scene.Wait(1);
		scene.Touch(scene.hints[2].gameObject);
		Scene.Frame(0.02f);
		Assert.True(scene.jumpTutorial.activeSelf);
	}

	[Fact]
	public void HintAbove95GivesNoBonusAndTheNextHintWaitsOneSecond () {
		PrisonScene scene = PrisonScene.Build().Start();
		// At 96 there is no bonus, and health stays unchanged.
		scene.health.health = 96;
		scene.Touch(scene.hints[0].gameObject);
		// A second hint touched 0.9 s after the first is ignored and stays active; after 0.1 s
		// more it is taken, giving hint number 2.
		Scene.Wait(0.9f);
		scene.Touch(scene.hints[1].gameObject);
		Assert.Equal(96, scene.health.health);
		Assert.False(scene.escape.HealthPowerUp.gameObject.activeSelf);
		Assert.True(scene.hints[1].gameObject.activeSelf);
		Scene.Wait(0.1f);
		scene.Touch(scene.hints[1].gameObject);
		Assert.Equal(2, scene.escape.CurrentHint.currentHintnumber);
	}

	[Fact]
	public void HazardsHurtATileCarriesThePlayerAndAKillMarksItDead () {
		PrisonScene scene = PrisonScene.Build().Start();
		HealthController health = scene.health;
		// Set above 100 so each hazard's damage can be read off: 120 minus 0.05 from lava gives
		// 119.95.
		health.health = 120;
		// Sent to the HUD before the hazards are touched.
		scene.hud.SendMessage("OnPlay");
		scene.Touch(scene.lava, "OnTriggerStay");
		Assert.Equal(119.95f, health.health, 3);
		scene.Touch(scene.tile, "OnTriggerStay");
		// While the player is on the tile, moving the tile moves the player with it.
		scene.tile.transform.position = new Vector3(5, 0, 0);
		Assert.Equal(5, scene.player.transform.position.x, 3);
		scene.Touch(scene.tile, "OnTriggerExit");
		Assert.True(scene.player.transform.parent == scene.playerRoot.transform && !Constants.StandingOnTiles);
		// The laser fence takes 110, leaving 9.95, and sets the alarm clip.
		scene.Touch(scene.Find("LaserFence"));
		Assert.Equal(9.95f, health.health, 3);
		Assert.Equal(scene.escape.alarmSound, scene.player.GetComponent<AudioSource>().clip);
		// Infrared takes 3, leaving 6.95, which is not yet dead.
		scene.Touch(scene.Find("InfraRedLight"));
		Assert.Equal(6.95f, health.health, 3);
		Assert.False(scene.controller.isDead);
		scene.Touch((GameObject)Object.Instantiate(scene.spawner.ElectricFence));
		Assert.True(health.health == 0 && scene.controller.isDead);
	}

	[Fact]
	public void HazardsSpareThePlayerOnATileWhileRevivingWithACardAndBeforeTheMission () {
		PrisonScene scene = PrisonScene.Build().Start();
		GameObject laser = scene.Find("LaserFence");
		// While the player stands on the tile, lava and infrared leave health at 100.
		scene.Touch(scene.tile, "OnTriggerStay");
		scene.Touch(scene.lava, "OnTriggerStay");
		scene.Touch(scene.Find("InfraRedLight"));
		// The revive flag makes the laser harmless.
		Constants.is_player_revive = true;
		scene.Touch(laser);
		Assert.Equal(100, scene.health.health);
		Constants.is_player_revive = false;
		// After the card is picked up, touching the laser does no damage and switches off its
		// blinking, renderer and light.
		scene.Touch(scene.Find("LaserCard"));
		scene.Touch(laser);
		scene.Touch(laser);
		Assert.Equal(100, scene.health.health);
		Assert.False(laser.GetComponent<DoneLaserBlinking>().enabled || laser.GetComponent<MeshRenderer>().enabled || laser.GetComponent<Light>().enabled);
		scene.Touch(scene.tile, "OnTriggerExit");
		// Off the tile, lava hurts again: 100 minus 0.05.
		scene.Touch(scene.lava, "OnTriggerStay");
		Assert.Equal(99.95f, scene.health.health, 3);
	}

	[Fact]
	public void AlarmsAlertTheGuardsAndTheSearchLightPausesThenJailsThePlayer () {
		PrisonScene scene = PrisonScene.Build().Start();
		StickManEscape e = scene.escape;
		// The fence removal shows the second camera. After 2 s the fence is gone and the alarm is
		// playing; after 2 s more the camera is off and every guard is alerted.
		scene.player.SendMessage("remove_laser_fence");
		Assert.True(e.SecondCamera.activeSelf);
		Scene.Wait(2);
		Assert.True(scene.Find("LaserFence") == null && e.alarm_sound2.isPlaying);
		Scene.Wait(2);
		Assert.False(e.SecondCamera.activeSelf);
		Assert.All(Guards(), Alerted);
		foreach (string tag in new[] { "CCTVLight", "SniperLight" }) {
			// The threshold is dropped and the alert fields are cleared, so each light's alert is
			// visible.
			scene.player.SendMessage("updateEnemiesThreshould", 7);
			foreach (AIController ai in Guards()) {
				Assert.Equal(7, ai.runThreshold);
				ai.isNeedToChase = false;
				ai.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 0;
			}
			scene.Touch(scene.Find(tag));
			Assert.All(Guards(), Alerted);
		}
		// ResumeGame must restore time and move the equip panel to y 800.
		Time.timeScale = 0;
		e.EquipPanel.transform.localPosition = Vector3.zero;
		scene.player.SendMessage("ResumeGame");
		Scene.Frame(0.02f);
		Assert.True(Time.timeScale == 1 && e.EquipPanel.transform.localPosition.y == 800);
		GameObject light = scene.Find("SearchLight");
		// The search light disables the joystick and its own collider. At 1.9 s time still runs
		// and the detail panel is at y 0; by 2.1 s time is paused.
		scene.Touch(light);
		Assert.False(scene.joystick.enabled || light.GetComponent<Collider>().enabled);
		Scene.Wait(1.9f);
		Assert.True(Time.timeScale == 1 && e.SearchLightDetailPanel.transform.localPosition.y == 0);
		Scene.Wait(0.2f);
		Assert.Equal(0, Time.timeScale);
		// The jail position is moved so the later teleport can be checked against it.
		scene.jailPos.transform.position = new Vector3(50, 0, 0);
		scene.player.SendMessage("OnDetailScreenContinue");
		Assert.True(Time.timeScale == 1 && !e.Strangling_button.activeSelf);
		Assert.All(Guards(), ai => Assert.True(ai.isNeedToChase && ai.isAlert));
		// After 12 s the player root is at the jail, the guards are gone, the bribe and bribed
		// guard are shown, and navigation is off; it comes back one second later.
		Scene.Wait(12);
		Assert.Equal(new Vector3(50, 0, 0), scene.playerRoot.transform.position);
		Assert.True(scene.fadeIn.activeSelf && scene.bribeButton.activeSelf && scene.bribedEnemy.activeSelf && Guards().Length == 0);
		Assert.False(scene.player.GetComponent<NavMeshAgent>().enabled);
		Scene.Wait(1);
		Assert.True(scene.player.GetComponent<NavMeshAgent>().enabled);
	}

	[Fact]
	public void AfterATileRideTheSearchLightStillJailsThePlayer () {
		PrisonScene scene = PrisonScene.Build().Start();
		// A ride on the tile reparents the player; the search light must still jail the player
		// afterwards.
		scene.Touch(scene.tile, "OnTriggerStay");
		scene.Touch(scene.tile, "OnTriggerExit");
		scene.Touch(scene.Find("SearchLight"));
		Scene.Wait(2.1f);
		scene.jailPos.transform.position = new Vector3(50, 0, 0);
		scene.player.SendMessage("OnDetailScreenContinue");
		Scene.Wait(12);
		Assert.Equal(new Vector3(50, 0, 0), scene.playerRoot.transform.position);
		Assert.True(scene.bribeButton.activeSelf);
	}

	[Fact]
	public void EscapeCheckPointCompletesTheLevelAndALockedDoorIsSetAndCleared () {
		PrisonScene scene = PrisonScene.Build().Start();
		// Entering a locked door stores it on the controller, and leaving it clears it.
		scene.Touch(scene.lockedDoor);
		Assert.Same(scene.lockedDoor, scene.controller.DoorToUnlock);
		scene.Touch(scene.lockedDoor, "OnTriggerExit");
		Assert.Null(scene.controller.DoorToUnlock);
		// A full right input gives a Translate of 6; completing the level drops it to 0.
		scene.joystick.horizontal = 1;
		Scene.Frame(0.02f);
		Assert.Equal(6, scene.animator.GetFloat("Translate"));
		scene.Touch(scene.escapeCheckPoint);
		Scene.Frame(0.02f);
		Assert.True(scene.levelCompletePanel.activeSelf && !scene.escapeCheckPoint.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(0, scene.animator.GetFloat("Translate"));
	}

	[Fact]
	public void KillAllThenEscapeWaitsForEveryGuardAndCompletesOnce () {
		PrisonScene scene = PrisonScene.Build().Start();
		scene.escape.KillAllthenEscape = true;
		// Ignored while guards live; after they are killed it completes. A third touch does not
		// reopen the hidden panel.
		scene.Touch(scene.escapeCheckPoint);
		Assert.False(scene.levelCompletePanel.activeSelf);
		KillGuards();
		scene.Touch(scene.escapeCheckPoint);
		Assert.True(scene.levelCompletePanel.activeSelf);
		scene.levelCompletePanel.SetActive(false);
		scene.Touch(scene.escapeCheckPoint);
		Assert.False(scene.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void KillWatcherStopsThePlayerAndCompletesOnceEveryGuardIsDead () {
		PrisonScene scene = PrisonScene.Build();
		// This flag is set between Build and Start, unlike KillAllthenEscape, which is set after
		// Start.
		scene.escape.level_complete_all_enemies_killed = true;
		scene.Start();
		scene.joystick.horizontal = 1;
		// After 1.1 s with the guards alive there is no completion and the player keeps moving.
		// Within 1 s of killing them, the level completes and movement stops.
		Scene.Wait(1.1f);
		Assert.False(scene.levelCompletePanel.activeSelf);
		Assert.Equal(6, scene.animator.GetFloat("Translate"));
		KillGuards();
		Scene.Wait(1);
		Assert.True(scene.levelCompletePanel.activeSelf);
		Assert.Equal(0, scene.animator.GetFloat("Translate"));
	}

	[Fact]
	public void ResolveTextSizeWrapsAt25AtSpacesAndALongWordKeepsItsOwnLine () {
		// "Slip past the guards and" is 24 characters, and adding " reach" would pass 25, so a
		// break goes there. The 34-character word cannot fit in 25 and gets a line of its own.
		Assert.Equal("Slip past the guards and\nreach the\nsupercalifragilisticexpialidocious\nescape point", Constants.ResolveTextSize("Slip past the guards and reach the supercalifragilisticexpialidocious escape point", 25));
	}
}
