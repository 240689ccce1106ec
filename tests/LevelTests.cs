/*
 * Checks what starting a built prison scene spawns from level data: for escape levels, guards with
 * per-position settings, hurdles, civilians, markers and the player's placement; for survival
 * mode, a stream of guards. It also checks that guards, kids and wife switch on when the HUD gets
 * OnPlay. Objects are found by tag after Start, and array order is read as spawn order, so each
 * index stands for one level entry. Level and game mode come from static Constants set before
 * Start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests {
	static GameObject[] Guards () {
		return GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
	}

	[Fact]
	public void EscapeLevelSpawnsGuardsWithTheirDataAndPlacesThePlayer () {
		// Console output goes into a buffer so the mission-start lines written during Start can be
		// checked.
		var log = new StringWriter();
		Console.SetOut(log);
		PrisonScene scene = PrisonScene.Build();
		// Setting KeyEquipped before Start shows that starting the level clears it.
		Constants.KeyEquipped = true;
		scene.Start();
		Assert.False(Constants.KeyEquipped);
		Assert.Contains("Mission1:Start", log.ToString());
		Assert.Contains("Start Castle:MissionStart:Mission1", log.ToString());

		GameObject[] guards = Guards();
		Assert.Equal(3, guards.Length);
		Assert.Equal(3, Constants.totalEnemies);
		Assert.Equal(new Vector3(10, 0, 5), guards[0].transform.position);
		Assert.Equal(100, guards[0].GetComponent<HealthController>().health);
		Assert.True(guards[0].GetComponent<HealthController>().enemyHasKey);
		Assert.Equal(10, guards[0].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage);
		Assert.Equal(5, guards[0].GetComponent<AIController>().runThreshold);
		Assert.Equal(new Vector3(3, 3, 1), guards[0].GetComponent<AIController>().lineofsight.transform.localScale);
		Assert.True(guards[0].GetComponent<Animator>().GetBool("IsAngry"));
		Assert.False(guards[1].GetComponent<Animator>().GetBool("IsAngry"));
		Assert.Equal(2, guards[1].GetComponent<EnemyPetrol>().points.Length);
		Assert.Null(guards[2].GetComponent<EnemyPetrol>().points);
		Assert.Null(guards[0].GetComponent<AIController>().PrimaryTarget_Tag);
		Assert.Null(guards[0].GetComponent<GuardAlertbyPrisonerAI>());
		Assert.Equal(new[] { 1 }, guards[2].GetComponent<GuardAlertbyPrisonerAI>().guardIDs);

		// A hit on a guard that reports alerts the guards it lists; one that does not report alerts none.
		guards[1].GetComponent<HealthController>().getHitWithDamage(1, 0, true);
		Assert.False(guards[1].GetComponent<AIController>().isAlert);
		guards[2].GetComponent<HealthController>().getHitWithDamage(1, 0, true);
		Assert.True(guards[1].GetComponent<AIController>().isAlert);
		Assert.False(guards[2].GetComponent<AIController>().isAlert);

		// The mission text is the level description passed through ResolveTextSize with 25.
		Assert.Equal(Constants.ResolveTextSize(scene.spawner.def.levelDescription, 25), scene.hud.missionText.text);
		Assert.Equal(new Vector3(30, 0, 10), scene.escapeCheckPoint.transform.position);
		Assert.Equal(90, scene.playerRoot.transform.eulerAngles.y, 2);
		Assert.Equal(20, scene.mainCamera.transform.localEulerAngles.x, 2);
		Assert.True(scene.player.GetComponent<NavMeshAgent>().enabled);
		Assert.Null(scene.controller.playerGolfCart);
		// No golf cart exists at start; one second (50 frames) later it stands at (2, 0, -3).
		Scene.Wait(1);
		Assert.Equal(new Vector3(2, 0, -3), scene.controller.playerGolfCart.transform.position);
	}

	/// <summary>
	/// For each object with the tag, this yields the first T on it or its children, in
	/// FindGameObjectsWithTag order.
	/// </summary>
	static T[] All<T> (string tag) {
		return Array.ConvertAll(GameObject.FindGameObjectsWithTag(tag), go => go.GetComponentInChildren<T>());
	}

	[Fact]
	public void EscapeLevelSetsUpCiviliansHurdlesKidsSwitchesAndMarkers () {
		PrisonScene.Build().Start();
		Assert.Equal(new[] { 0.01f, 0.03f }, Array.ConvertAll(All<CivilianPetrol>("Civilian"), c => c.movementSpeed));
		GameObject[] hurdles = GameObject.FindGameObjectsWithTag("Hurdle");
		// Hurdles come back in spawn order, so each index below checks one entry's settings; index
		// 4, the crate, is checked by name only.
		Assert.Equal(new[] { "RevolvingSpikes(Clone)", "SpikeTiles(Clone)", "Pendulum(Clone)", "DragonHeads(Clone)", "Crate(Clone)", "DropTile(Clone)" }, Array.ConvertAll(hurdles, h => h.name));
		Assert.Equal(2, hurdles[0].GetComponentInChildren<TileMovement>().value);
		Assert.Equal(new[] { 15f, 15f }, Array.ConvertAll(hurdles[1].GetComponentsInChildren<spike_tiles>(), t => t.damage_cost));
		Assert.Equal(new Vector3(2, 2, 2), hurdles[2].transform.localScale);
		Assert.Equal(4, hurdles[3].GetComponentInChildren<dragon_head>().fire_range);
		Assert.Equal(3, hurdles[5].GetComponentInChildren<TileMovement>().value);
		Assert.Equal(1, hurdles[5].GetComponent<drop_tiles>().drop_time);
		Assert.True(All<follow_player>("Kid")[0].is_follow_player);
		GameObject[] switches = GameObject.FindGameObjectsWithTag("SwitchPoint");
		// The two switch points are linked to each other.
		Assert.Same(switches[1], switches[0].GetComponent<fadeToOtherPosition>().other_point);
		Assert.Same(switches[0], switches[1].GetComponent<fadeToOtherPosition>().other_point);
		Assert.True(All<NavMeshAgent>("President")[0].enabled);
		Assert.Equal(new Vector3(4, 2, 4), All<BoxCollider>("SelfiCollider")[0].size);
		GameObject laser = GameObject.FindGameObjectWithTag("LaserFence");
		Assert.Equal(0.5f, laser.GetComponent<DoneLaserBlinking>().offTime);
		Assert.Equal(3, laser.transform.localScale.y);
		Assert.Equal(2, GameObject.FindGameObjectWithTag("InfraRedLight").transform.localScale.y);
		Assert.Equal(new Vector3(10, 2, 1), GameObject.FindGameObjectWithTag("Fence").transform.localScale);
		Assert.Equal("CELL BLOCK B", All<TextMesh>("WallText")[0].text);
		// Each of these tags must have at least one spawned object.
		foreach (string tag in new[] { "Car", "FirstLady", "CCTVLight", "SniperLight", "SearchLight", "Key", "WrongKey", "LaserCard", "Lever", "selfieDirection", "Diamond" }) {
			Assert.NotNull(GameObject.FindGameObjectWithTag(tag));
		}
	}

	[Fact]
	public void LevelFlagsTargetTagAndEmptyPatrolsAndAMissingLevel () {
		string dir = Path.Combine(Path.GetDirectoryName(typeof(StickManSpawnDef).Assembly.Location), "Resources", "LevelDetails_EscapePlan");
		// Level 98 is written next to the test assembly. Its first position uses prefab 1 with an
		// empty patrol list, its second uses prefab 0, and it sets a target tag and two flags.
		File.WriteAllText(Path.Combine(dir, "Lvl98.json"), "{ \"Target_Tag\": \"Prisoner\", \"ElectricFenceLevel\": true, \"LevelFailOnPlayerDetection\": true, " +
			"\"playerPosition\": { \"position\": [1, 0, 1] }, \"positions\": [{ \"prefabID\": 1, \"PetrolPositions\": { \"PetrolPositionsList\": [] } }, { \"prefabID\": 0 }] }");
		PrisonScene scene = PrisonScene.Build();
		// With AIController removed from prefab 0, the guard read below comes from prefab 1; its
		// empty patrol list still gives null points.
		UnityEngine.Object.Destroy(scene.spawner.enemyPrefabs[0].GetComponent<AIController>());
		Constants.Selected_Level = 98;
		scene.Start();
		Assert.Equal(2, Guards().Length);
		AIController guard = Guards()[0].GetComponent<AIController>();
		Assert.Equal("Prisoner", guard.PrimaryTarget_Tag);
		Assert.True(guard.OnPlayerDetectedLevelFail);
		Assert.Null(guard.GetComponent<EnemyPetrol>().points);
		// With these flags the escape check point is inactive and an electric fence is spawned.
		Assert.False(scene.escapeCheckPoint.activeSelf);
		Assert.NotNull(GameObject.FindGameObjectWithTag("ElectricFence"));

		scene = PrisonScene.Build();
		// Level 99 must fail: Start throws, and no guard remains spawned.
		Constants.Selected_Level = 99;
		Assert.ThrowsAny<Exception>(() => scene.Start());
		Assert.Empty(Guards());
	}

	[Fact]
	public void SurvivalLevelPlacesThePlayerAndKeepsGuardsComing () {
		PrisonScene scene = PrisonScene.Build();
		Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
		scene.Start();
		// Survival uses fixed mission text, puts the player root at (0, 0, 5), sets a 180 timer,
		// spawns first aid and a knife but no key, and leaves the check point inactive.
		Assert.Equal("Survive the guards for as long as you can.", scene.hud.missionText.text);
		Assert.Equal(new Vector3(0, 0, 5), scene.playerRoot.transform.position);
		Assert.Equal(180, scene.hud.timeToComplete);
		Assert.NotNull(GameObject.FindGameObjectWithTag("FirstAid"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Knife"));
		Assert.Null(GameObject.FindGameObjectWithTag("Key"));
		Assert.False(scene.escapeCheckPoint.activeSelf);
		Assert.True(scene.player.GetComponent<NavMeshAgent>().enabled);
		GameObject[] guards = Guards();
		Assert.Single(guards);
		// The single guard starts at the spawner's position; after 5 s (250 frames) a second has
		// arrived.
		Assert.Equal(scene.spawner.transform.position, guards[0].transform.position);
		Assert.True(guards[0].GetComponent<AIController>().enabled);
		Scene.Wait(5);
		Assert.Equal(2, Guards().Length);
	}

	[Fact]
	public void PlaySwitchesOnGuardsWithTheirOwnDataKidsAndWife () {
		PrisonScene scene = PrisonScene.Build().Start();
		// Guards start with AI off. OnPlay turns every guard's AI on, with ActivateAfter 0, 2 and
		// 0 and only the second set to chase, and enables the kid's following and the wife's
		// Civilian.
		Assert.False(Guards()[0].GetComponent<AIController>().enabled);
		scene.hud.SendMessage("OnPlay");
		Assert.True(scene.hud.missionStarted);
		AIController[] ai = Array.ConvertAll(Guards(), g => g.GetComponent<AIController>());
		Assert.All(ai, a => Assert.True(a.enabled));
		Assert.Equal(new[] { 0f, 2f, 0f }, Array.ConvertAll(ai, a => a.ActivateAfter));
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(ai, a => a.isNeedToChase));
		Assert.True(All<follow_player>("Kid")[0].enabled);
		Assert.True(All<Civilian>("Wife")[0].enabled);
	}
}
