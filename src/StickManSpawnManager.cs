/*
 * Builds a level when the scene starts, from a StickManSpawnDef asset that holds marker transforms
 * and settings. Start resets shared Constants flags and then picks one of two coroutines by game
 * mode. The survival path loads one fixed asset and spawns guards without end, while the escape
 * and riot path loads the asset for the selected level and instantiates enemies, civilians,
 * hurdles, kids, fences, cameras and pickups at the asset's transforms. Both paths end by calling
 * SetPositions and then wait one fixed update before enabling the player's NavMeshAgent. Spawned
 * enemies, kids and wife are kept in lists so that EnableEnemiesAndKids can switch their scripts
 * on later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StickManSpawnManager : MonoBehaviour {

	public GameObject SelfieDirectionPrefab;
	public GameObject presidentPrefab;
	public GameObject firstLdayPrefab;
	public GameObject PLAYER;
	public GameObject enemyCard;
	public GameObject SelfiCollider;
	public GameObject GolfCart;
	public GameObject PlayerGolfCart;
	public GameObject SecondCamera;
	public GameObject CCTVCamera;
	public GameObject Sniper;
	public GameObject SearchLight;
	public GameObject LaserFence;
	public GameObject ElectricFence;
	public GameObject InvisibleLaserFence;
	public GameObject SimpleFence;

	/// <summary>
	/// Civilian prefabs, picked by each civilian marker's civID; an ID at or past the array length
	/// throws when spawning.
	/// </summary>
	public GameObject [] civiliansPrefabs;
	/// <summary>
	/// Hint objects already in the scene. SetPositions overwrites them in place, index by index,
	/// from def.PopUpDes, so this array needs at least as many entries as the asset's.
	/// </summary>
	public HintDesc [] PopUpDes;
	/// <summary>
	/// Guard prefabs, picked by each marker's prefabID in escape levels and at random in survival.
	/// </summary>
	public GameObject [] enemyPrefabs;
	/// <summary>
	/// Hurdle prefabs, picked by prefabID. Only IDs 0, 1, 2, 3, 5, 6 and 7 get extra tuning in
	/// spawnhurdles; any other ID is only placed.
	/// </summary>
	public GameObject [] hurdlesPrefabs; 
	public GameObject [] kidsPrefabs; 
	public GameObject friendPrefab;
	public GameObject wifePrefab;
	public HudScript HUDscript;
	/// <summary>
	/// The inspector value is replaced by Resources.Load in both level coroutines, so whatever is
	/// assigned here is overwritten before anything else reads it.
	/// </summary>
	public StickManSpawnDef def;
    public GameObject escapeCheckPoint;
    public GameObject guidingArrow;
	public string missionstring;

	bool isDevMode;
	/// <summary>
	/// Used only in dev mode, where it overrides Constants.Selected_Level; that number picks the
	/// LevelDetails_EscapePlan/Lvl&lt;n&gt; asset.
	/// </summary>
	public int selectedLevel = 1;
	private GameObject player;

	/// <summary>
	/// Filled by spawnEnemies in the same order as def.positions. EnableEnemiesAndKids relies on
	/// that order when it matches each enemy to its marker by index.
	/// </summary>
	private List<GameObject> enemyObjects = new List<GameObject>();
	private List<GameObject> KidObjects = new List<GameObject>();
	private List<GameObject> WifeObjects = new List<GameObject>();
	
	public GameObject Hammer;
	public GameObject Wrench;
	public GameObject Bat;
	public GameObject Knife;
	public GameObject GameComp;
	public GameObject KeyPrefab;
	public GameObject firstAidPrefab;
	public GameObject foodItemPrefab;
	public GameObject WrongKeyPrefab;
	public GameObject Lever;
	public GameObject TelePort;
	public GameObject PlayerCamera;
	public GameObject TextMeshOnWall;
	public GameObject computerRoom;
	public GameObject GasCylinder;
	public GameObject TimeBomb;
	public GameObject Diamond;
	public GameObject Card;
	public GameObject safeArea;
	public GameObject switchPoint;
	private void Start() {
		// The Constants fields are static and keep their values across scene loads, so each level
		// resets its session flags and counters here before any spawning.
		Constants.AttackEnabled = true;
		Constants.GuardKeyLevel=false;
        Constants.KeyEquipped = false;
        Constants.enemieskilledinSession = 0;
        Constants.CardEquiped = false;
        Constants.firsttimedoorunlocked=false;
		Constants.shouldRotateCamera = false;
		isDevMode = Constants.is_Dev_mode;
		if (isDevMode)
		{
			Constants.Selected_Level = selectedLevel;
		} 
		Constants.ColorChangedVariable = true;
		Constants.InDoorCollider = false;
		// Each level starts with FileCutRemains at 3.
		Constants.FileCutRemains = 3;

		// StartCoroutine runs the chosen coroutine at once, up to its first yield. The asset is
		// therefore already loaded into def by the time the camera line below reads
		// def.InitialCamType.
		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
		{
			StartCoroutine("Survival");
		}
		else
		{
			StartCoroutine("EscapeAndRiotLevels");
		}

		// Needs a Follow component somewhere in the scene.
		FindObjectOfType<Follow> ().EnableCambyType (def.InitialCamType);

	}

	/// <summary>
	/// Copies the asset's camera angle into Constants. Camera rotation is allowed only on
	/// non-escape levels, and CameraSecondOption, when PlayerCamera has it, is told to apply the
	/// new angle.
	/// </summary>
	void setCamAngle(StickManSpawnDef def){
		Constants.SelectedCamAngle = def.CameraAngle;
		Constants.shouldRotateCamera = !def.isEscapeLevel;

		if (PlayerCamera.GetComponent<CameraSecondOption> ()) {
			PlayerCamera.GetComponent<CameraSecondOption> ().setCamAngle ();
		}
	}

	/// <summary>
	/// Spawns the wife only when both the asset's marker and the prefab are set. She inherits the
	/// escape-level flag and is tracked in WifeObjects, so EnableEnemiesAndKids can turn her
	/// Civilian script on later.
	/// </summary>
	void SetWifePosition () {

		if (def.wifePosition && wifePrefab) {
			GameObject wifeObj = (GameObject)Instantiate (wifePrefab);
			wifeObj.transform.position = def.wifePosition.transform.position;
			wifeObj.transform.rotation = def.wifePosition.transform.rotation;
			wifeObj.GetComponent<Civilian> ().isEscapeLevel = def.isEscapeLevel;
			WifeObjects.Add (wifeObj);
		}

	}

	/// <summary>
	/// The friend is placed the same way as the wife but is not tracked, so EnableEnemiesAndKids
	/// never touches it.
	/// </summary>
	void SetFriendPosition () {
		if (def.friendPosition && friendPrefab) {
			GameObject friendObj = (GameObject)Instantiate (friendPrefab);
			friendObj.transform.position = def.friendPosition.transform.position;
			friendObj.transform.rotation = def.friendPosition.transform.rotation;
		}
	}

	/// <summary>
	/// Survival uses one fixed asset for every run, whatever level is selected.
	/// </summary>
	IEnumerator Survival(){
		
		def = (StickManSpawnDef)Resources.Load("LevelDetails/SurvivalLevel", typeof(StickManSpawnDef));
		setCamAngle(def);

		HUDscript.setMissionDetailText(def.levelDescription.ToString());
		// Runs synchronously up to its first yield, so the first guard is spawned before
		// SetPositions moves the player.
		StartCoroutine("SurvivalSpawning");

		SetPositions ();
		// This local shadows the player field; SetPositions has just found and moved the same
		// tagged object.
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION); 
		// The NavMeshAgent is enabled only after the player has been moved to the asset's start
		// position and one physics step has passed.
		yield return new WaitForFixedUpdate();
		player.GetComponentInChildren<UnityEngine.NavMeshAgent>().enabled = true;

	}

	/// <summary>
	/// Survival guards keep coming: one from enemyPrefabs at the spawner every five seconds, its
	/// AI switched on.
	/// </summary>
	IEnumerator SurvivalSpawning(){
		while (true) {
			// The integer overload of Random.Range excludes its maximum, so the index runs from 0
			// to Length - 1; an empty enemyPrefabs makes it 0 and the indexing throws. Guards
			// appear at this manager's own transform, not at markers.
			GameObject enemy = (GameObject)Instantiate (enemyPrefabs [Random.Range (0, enemyPrefabs.Length)], transform.position, transform.rotation);
			enemy.GetComponent<AIController> ().enabled = true;
			// The loop stops only when the coroutine is stopped or this component's GameObject is
			// destroyed or deactivated.
			yield return new WaitForSeconds (5f);
		}
	}

	/// <summary>
	/// Public, and called from both level coroutines after the other spawners. Copies level-wide
	/// settings into Constants and the HUD, rewrites the scene's hint objects, moves the player and
	/// escape checkpoint, and instantiates one pickup for each marker the asset sets.
	/// </summary>
	public void SetPositions () {
		
		Constants.finalroom=def.finalDestRoomNo;
		// The HUD timer takes the asset's levelDuration directly.
		HUDscript.timeToComplete = def.levelDuration;
		Constants.Password=def.password;
		Constants.GuardKeyLevel=def.GuardKeyLevel;
		// Spawned at the prefab's own transform, since the asset gives no marker for it.
		if (def.ElectricFenceLevel && this.ElectricFence != null ) {
			Instantiate (this.ElectricFence);
		}

		if (def.PlayerCamPos != null) {
		}

		if (def.PopUpDes != null) {
			// Loops over the asset's hints and indexes the scene array with the same i, so hint i
			// in the scene becomes a copy of hint i in the asset.
			for (int i=0; i<def.PopUpDes.Length; i++) {
				PopUpDes [i].GetComponent<HintDesc> ().IsAcTive = true;
				PopUpDes [i].gameObject.transform.position =
					def.PopUpDes [i].gameObject.transform.position;
				PopUpDes [i].gameObject.transform.rotation =
					def.PopUpDes [i].gameObject.transform.rotation;
				PopUpDes [i].desc = def.PopUpDes [i].desc;
				PopUpDes [i].EnemyKillTutorial1 = def.PopUpDes [i].EnemyKillTutorial1;
				PopUpDes [i].JumpHint = def.PopUpDes [i].JumpHint;
				PopUpDes [i].enemiesNeedtokilled = def.PopUpDes [i].enemiesNeedtokilled;
			}
			
		}
		// Needs an object with the player-position tag and a set def.playerPosition; either one
		// missing throws here.
		player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
        player.transform.position = def.playerPosition.position;
		player.transform.rotation = def.playerPosition.rotation;
		GameObject player1 = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER); 
		// Counts the guard markers in the asset, whether or not spawnEnemies ran; survival does
		// not call it.
		Constants.totalEnemies = def.positions.Length;

		// Escape levels move the checkpoint to the asset's marker and set the reward type; on any
		// other level the checkpoint is deactivated.
		if (def.isEscapeLevel) {
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
			// select script based on the inspector
			escapeCheckPoint.GetComponent<EnableEscapeCheckPointType>().CheckPointType = def.RewardType;
		} else {
			escapeCheckPoint.SetActive (false);
		}

		if (def.HammerPos) {
			GameObject hammerObj = (GameObject)Instantiate (Hammer);
			hammerObj.transform.position = def.HammerPos.position;
			hammerObj.transform.rotation = def.HammerPos.rotation;
		}

		if (def.WrenchPos) {
			GameObject wrenchObj = (GameObject)Instantiate (Wrench);
			wrenchObj.transform.position = def.WrenchPos.position;
			wrenchObj.transform.rotation = def.WrenchPos.rotation;
		}

		if (def.Bat) {
			GameObject BatObj = (GameObject)Instantiate (Bat);
			BatObj.transform.position = def.Bat.position;
			BatObj.transform.rotation = def.Bat.rotation;
			// The bat is lifted one unit above its marker, so a marker at y = 0 puts it at y = 1;
			// the knife below gets the same lift.
			BatObj.transform.position=new Vector3(BatObj.transform.position.x,BatObj.transform.position.y+1f,BatObj.transform.position.z);
		}


		if (def.KnifePos) {
			GameObject KnifeObj = (GameObject)Instantiate (Knife);
			KnifeObj.transform.position = def.KnifePos.position;
			KnifeObj.transform.rotation = def.KnifePos.rotation;
			KnifeObj.transform.position=new Vector3(KnifeObj.transform.position.x,KnifeObj.transform.position.y+1f,KnifeObj.transform.position.z);
		
		}

		if (def.GameCompleteObject) {
			GameObject compObj = (GameObject)Instantiate (GameComp);
			compObj.transform.position = def.GameCompleteObject.position;
			compObj.transform.rotation = def.GameCompleteObject.rotation;
		}
		if (def.Key) {
			GameObject keyObj = (GameObject)Instantiate (KeyPrefab);
			keyObj.transform.position = def.Key.position;
			keyObj.transform.rotation = def.Key.rotation;
		}
		if (def.firstAid) {
			GameObject firstaidObj = (GameObject)Instantiate (firstAidPrefab);
			firstaidObj.transform.position = def.firstAid.position;
			firstaidObj.transform.rotation = def.firstAid.rotation;
		}

		if (def.foodItem) {
			GameObject foodObj = (GameObject)Instantiate (foodItemPrefab);
			foodObj.transform.position = def.foodItem.position;
			foodObj.transform.rotation = def.foodItem.rotation;
		}

		if (def.WrongKey != null) {
			// One decoy key is spawned for each transform in the array.
			foreach (Transform KeyPos in def.WrongKey) {
				GameObject FalseKeyObj = (GameObject)Instantiate (WrongKeyPrefab);
				FalseKeyObj.transform.position = KeyPos.position;
				FalseKeyObj.transform.rotation = KeyPos.rotation;
			}
		}

		if (def.Lever) {
			GameObject LeverObj = (GameObject)Instantiate (Lever);
			LeverObj.transform.position = def.Lever.position;
			LeverObj.transform.rotation = def.Lever.rotation;
		}

		if (def.TelePort) {
			GameObject TelePortObj = (GameObject)Instantiate (TelePort);
			TelePortObj.transform.position = def.TelePort.position;
			TelePortObj.transform.rotation = def.TelePort.rotation;
		}
		
		
		
		
		
		if (def.CardPosition) {
			GameObject CardObj = (GameObject)Instantiate (Card);
			CardObj.transform.position = def.CardPosition.position;
			CardObj.transform.rotation = def.CardPosition.rotation;
		}
		// The tutorial collider is spawned at its own stored transform, with no marker.
		if (def.TutorialColliderObj) {
			Instantiate (def.TutorialColliderObj);
		}
		// The computer room, gas cylinder, second camera, time bomb and diamond below sit inside
		// this check, so they are placed only when the asset's TextOnWall array is non-null, even
		// when it is empty.
		if (def.TextOnWall != null) {
		
			for (int i = 0; i < def.TextOnWall.Length; i++) {
				GameObject TextObj = (GameObject)Instantiate (TextMeshOnWall);
				TextObj.gameObject.transform.position =
					def.TextOnWall [i].gameObject.transform.position;
				TextObj.gameObject.transform.rotation =
					def.TextOnWall [i].gameObject.transform.rotation;
				// Each wall label takes its text and font size from the matching TextMesh in the
				// asset.
				TextObj.GetComponent<TextMesh> ().text = def.TextOnWall [i].text;
				TextObj.GetComponent<TextMesh> ().fontSize = def.TextOnWall [i].fontSize;
			}
			if (def.ComputerRoomPos != null) {
				GameObject RoomObj = (GameObject)Instantiate (computerRoom);
				RoomObj.transform.position = def.ComputerRoomPos.position;
				RoomObj.transform.rotation = def.ComputerRoomPos.rotation;
			}
			if (def.GasCylinder != null) {
				GameObject CylinderObj = (GameObject)Instantiate (GasCylinder);
				CylinderObj.transform.position = def.GasCylinder.position;
				CylinderObj.transform.rotation = def.GasCylinder.rotation;
			}
			// The second camera is moved, not spawned; it is a scene object.
			if (def.SecondCameraPos != null) {
				SecondCamera.transform.position = def.SecondCameraPos.position;
				SecondCamera.transform.rotation = def.SecondCameraPos.rotation;
			}

			if (def.TimeBomb != null && TimeBomb) {
				GameObject TimeBombObj = (GameObject)Instantiate (TimeBomb);
				TimeBombObj.transform.position = def.TimeBomb.position;
				TimeBombObj.transform.rotation = def.TimeBomb.rotation;
				
			}
			if (def.DiamondPosition != null) {
				GameObject DiamondObj = (GameObject)Instantiate (Diamond);
				// The diamond sits 1.2 units above its marker, so a marker at y = 2 gives y = 3.2.
				DiamondObj.transform.position = def.DiamondPosition.position + new Vector3 (0, 1.2f, 0);
				DiamondObj.transform.rotation = def.DiamondPosition.rotation;
			}
		}
	}

	IEnumerator EscapeAndRiotLevels(){
		// Logs the start with the level number in the event name, so level 3 logs "Mission3:Start"
		// and the progression id "Mission3".
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":Start");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" + Constants.Selected_Level, 0);

		// Level 3 loads "LevelDetails_EscapePlan/Lvl3". A missing asset leaves def null, and the
		// first spawner that reads it throws.
		def = (StickManSpawnDef)Resources.Load("LevelDetails_EscapePlan/Lvl" + Constants.Selected_Level, typeof(StickManSpawnDef));

		// Enemies are spawned first, so enemyObjects lines up with def.positions before anything
		// can call EnableEnemiesAndKids.
		spawnEnemies(enemyPrefabs);
		spawnCivilians(civiliansPrefabs);
		spawnselfieDirection();

		spawnhurdles(hurdlesPrefabs);
		spawnkids(kidsPrefabs);
		spawnSwitchPositions ();
		spawnCars();
		spawnPresident();
		spawnFirstLady();
		// Started as its own coroutine, so its one-second wait does not hold up the rest of this
		// setup.
		StartCoroutine(spawnPlayerGolfCart());
		spawnSelfiPos();
		setCamAngle(def);
		setCCTVCameras ();
		setSnipers ();
		setSearchLights ();
		setLaserFencePositions ();
		setInvisibleLaserFencePositions ();
		setFencePosition ();
		// The description goes through Constants.ResolveTextSize before it reaches the HUD; the
		// result is also kept in missionstring.
		missionstring = Constants.ResolveTextSize (def.levelDescription.ToString(), 25);
		HUDscript.setMissionDetailText(missionstring);
		SetFriendPosition ();
		SetWifePosition ();
		// Runs after every spawner, so the player is moved last, just before the wait that enables
		// the NavMeshAgent.
		SetPositions();
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
		yield return new WaitForFixedUpdate ();
		player.GetComponentInChildren<UnityEngine.NavMeshAgent>().enabled = true;
		
	}

	/// <summary>
	/// Each civilian marker gives a prefab index (civID), a pose and, optionally, patrol points and
	/// a movement type.
	/// </summary>
	void spawnCivilians(GameObject [] civiliansPrefabList){
		if (def.civilians != null) {
			for(int i=0;i<def.civilians.Length;i++){

				GameObject civilian = (GameObject)Instantiate (civiliansPrefabList[def.civilians[i].civID]);
				civilian.transform.position = def.civilians[i].transform.position;
				civilian.transform.rotation = def.civilians[i].transform.rotation;
				// Patrol points are copied only when the marker has a non-empty PetrolPositions
				// list and the spawned prefab has CivilianPetrol.
				if (def.civilians [i].gameObject.GetComponent<PetrolPositions> () != null) {
					var petrolPoints = def.civilians [i].gameObject.GetComponent<PetrolPositions> ().PetrolPositionsList;
					if (petrolPoints != null && petrolPoints.Length > 0 && civilian.GetComponent<CivilianPetrol> () != null) {
						civilian.GetComponent<CivilianPetrol> ().points = petrolPoints;
						float thespeed = 0f;
						// WALK gives a speed of 0.01 and RUN gives 0.03; any other movement type
						// leaves the speed at 0.
						if (def.civilians [i].type == Civilians_requirements.movement_type.WALK) {
							thespeed = 0.01f;
					
						} else if (def.civilians [i].type == Civilians_requirements.movement_type.RUN) {
							thespeed = 0.03f;
						}
						civilian.GetComponent<CivilianPetrol>().movementSpeed = thespeed;
					}
				}
			
			}
		}
	}

	/// <summary>
	/// One CCTV camera per transform. It is skipped when the array or the prefab is missing, as
	/// with the snipers and search lights below.
	/// </summary>
	void setCCTVCameras(){
		if (def.CameraPositions != null && CCTVCamera != null) {
			foreach (Transform CCTV in def.CameraPositions) {
				Instantiate (CCTVCamera,CCTV.position,CCTV.rotation);
			}
		}
	}

	void setSnipers(){
		if (def.SniperPositions != null && Sniper != null) {
			foreach (Transform ss in def.SniperPositions) {
				Instantiate (Sniper,ss.position,ss.rotation);
			}
		}
	}

	void setSearchLights(){
		if (def.SearchLightPositions != null && SearchLight != null) {
			foreach (Transform sl in def.SearchLightPositions) {
				Instantiate (SearchLight,sl.position,sl.rotation);
			}
		}
	}
	/// <summary>
	/// Each plain fence takes its marker's pose and copies the marker's local scale component by
	/// component.
	/// </summary>
	void setFencePosition(){
		if (def.FencePositions != null) {
			for (int i = 0; i < def.FencePositions.Length; i++) {
				GameObject FencObj = (GameObject)Instantiate (SimpleFence, def.FencePositions [i].transform.position, def.FencePositions [i].transform.rotation);
				FencObj.transform.localScale=new Vector3(def.FencePositions[i].transform.localScale.x,def.FencePositions[i].transform.localScale.y,def.FencePositions[i].transform.localScale.z);
			}	
		}
	}
	/// <summary>
	/// A laser always gets its marker's pose, but scale and blink timing are copied only when the
	/// marker carries DoneLaserBlinking, and the spawned laser must then carry it too. Otherwise
	/// the prefab keeps its own scale.
	/// </summary>
	void setLaserFencePositions(){
		if (def.LaserPositions != null) {
			for (int i = 0; i < def.LaserPositions.Length; i++) {
				GameObject LaserObj = (GameObject)Instantiate (LaserFence, def.LaserPositions [i].transform.position, def.LaserPositions [i].transform.rotation);
				if (def.LaserPositions [i].GetComponent<DoneLaserBlinking> () != null) {
					LaserObj.transform.localScale = new Vector3 (def.LaserPositions [i].transform.localScale.x, def.LaserPositions [i].transform.localScale.y, def.LaserPositions [i].transform.localScale.z);
					LaserObj.GetComponent<DoneLaserBlinking> ().offTime = def.LaserPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					LaserObj.GetComponent<DoneLaserBlinking> ().onTime = def.LaserPositions [i].GetComponent<DoneLaserBlinking> ().onTime;
				}
			}
		}
	}

	/// <summary>
	/// These markers are plain Transforms, unlike the visible lasers above, whose markers are read
	/// through their transform property.
	/// </summary>
	void setInvisibleLaserFencePositions(){
		if (def.InvisibleLaserPositions != null) {
			for (int i = 0; i < def.InvisibleLaserPositions.Length; i++) {

				GameObject LaserObj = (GameObject)Instantiate (InvisibleLaserFence, def.InvisibleLaserPositions [i].position, def.InvisibleLaserPositions [i].rotation);
				// Invisible lasers always take the marker's scale, but timing is copied only when
				// the prefab blinks and the marker carries DoneLaserBlinking too.
				LaserObj.transform.localScale = new Vector3 (def.InvisibleLaserPositions [i].localScale.x, def.InvisibleLaserPositions [i].localScale.y, def.InvisibleLaserPositions [i].localScale.z);
				if (LaserObj.GetComponent<DoneLaserBlinking> () != null && def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> () != null) {
					LaserObj.GetComponent<DoneLaserBlinking> ().offTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().offTime;
					LaserObj.GetComponent<DoneLaserBlinking> ().onTime = def.InvisibleLaserPositions [i].GetComponent<DoneLaserBlinking> ().onTime;
				}
			}
		}
	}
	/// <summary>
	/// def.positions must be non-null, because this loop has no null check. Each guard prefab needs
	/// AttackAnimationEventReciever with a weapon and a HealthController; AIController is optional
	/// and checked before each use.
	/// </summary>
	void spawnEnemies(GameObject [] enemyPrefabList){

		for(int i=0;i<def.positions.Length;i++){
			
			GameObject enemy = (GameObject)Instantiate (enemyPrefabList[def.positions[i].prefabID]);
			enemy.transform.position = def.positions[i].transform.position;
			enemy.transform.rotation = def.positions[i].transform.rotation;
			// The marker's damage value sets both the melee hit damage here and, for guards with
			// an AIController, bullet_damage below.
			enemy.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = def.positions[i].damage;
			HealthController healthController = enemy.GetComponent<HealthController>();
			// Card, key, health and drop settings go to HealthController; it is also the object
			// the alert AI below hooks into.
			healthController.enemyHascard = def.positions[i].has_card_in_hand;
			healthController.enemyHasKey = def.positions[i].has_key_in_hand;
			healthController.health = def.positions [i].health;
			healthController.dropType = def.positions [i].dropType;
			healthController.dropValue = def.positions [i].dropValue;
			AIController aIController = enemy.GetComponent<AIController>();
			// An empty Target_Tag in the asset leaves the prefab's primary target unchanged.
			if (def.Target_Tag != string.Empty && aIController) {
				aIController.PrimaryTarget_Tag = def.Target_Tag;			
			}
			if (aIController) {
				aIController.runThreshold=def.positions[i].runThreshold;
				aIController.have_key = def.positions [i].have_key;
				aIController.have_card = def.positions [i].have_card;
				aIController.have_Gun = def.positions [i].have_gun;
				aIController.Droping_Uniform = def.positions[i].dropUniform;
				aIController.RaycastSightDistance = def.positions [i].raycastsightdistance;
				enemy.GetComponent<AIController>().bullet_damage = def.positions[i].damage;
			}
			// Only prefab index 0 has its sight cone scaled, when it carries an AIController,
			// which must then have a lineofsight child; a sight distance of 30 gives an x and y scale
			// of 3, while z keeps the prefab's own value.
			if (def.positions [i].prefabID == 0 && aIController) {
		
				aIController.lineofsight.transform.localScale = new Vector3 (def.positions [i].raycastsightdistance/10f, def.positions [i].raycastsightdistance /10f, aIController.lineofsight.transform.localScale.z);
			}
			// The alert component is added at runtime and wired to this guard's HealthController,
			// so guards that need it must have hasAlertAI set on their marker.
			if (def.positions [i].hasAlertAI) {
				GuardAlertbyPrisonerAI guardAlertAI = enemy.AddComponent<GuardAlertbyPrisonerAI> ();
				guardAlertAI.SetupHitCallBack (healthController);
				guardAlertAI.id = def.positions [i].aiID;
				guardAlertAI.guardIDs = def.positions [i].guardsIDs;
            	guardAlertAI.shouldReportGuard = def.positions [i].canReportToGuards;
				guardAlertAI.targetCellposition = def.positions [i].targetCellposition;
			}
			if (aIController) {
				// ActivateAfter is set here and again from the same marker in
				// EnableEnemiesAndKids.
				aIController.ActivateAfter = def.positions [i].ActivateAfter;
			}
			// STANDINGANGRY needs an Animator on the prefab with an IsAngry bool.
			if (def.positions [i].type == LevelPositionData.PositionType.STANDINGANGRY) {
				enemy.GetComponent<Animator> ().SetBool ("IsAngry", true);
			}

			// Patrol points reach the guard only when the marker's list is non-empty and the
			// prefab has EnemyPetrol.
			if (def.positions [i].gameObject.GetComponent<PetrolPositions> () != null) {
				var petrolPoints = def.positions [i].gameObject.GetComponent<PetrolPositions> ().PetrolPositionsList;
				if (petrolPoints != null && petrolPoints.Length > 0 && enemy.GetComponent<EnemyPetrol> () != null) {
					enemy.GetComponent<EnemyPetrol> ().points = petrolPoints;
				}
			}
			// Guards without an AIController have nothing to fail the level on detection.
			if (def.LevelFailOnPlayerDetection && aIController) {
				aIController.OnPlayerDetectedLevelFail = true;
			}
			enemyObjects.Add(enemy);
		}
	}
	/// <summary>
	/// Placed only when both the asset's marker and the prefab are set.
	/// </summary>
	void spawnselfieDirection(){
		if (def.selfieDirection!=null &&SelfieDirectionPrefab!=null) {
			GameObject selfiedirection = (GameObject)Instantiate (SelfieDirectionPrefab);
			selfiedirection.transform.position = def.selfieDirection.transform.position;
			selfiedirection.transform.rotation = def.selfieDirection.transform.rotation;

		} 
	}
	/// <summary>
	/// The president's NavMeshAgent is enabled only after the placement; the first lady below is
	/// handled the same way.
	/// </summary>
	void spawnPresident(){
		
		if (def.President!=null && presidentPrefab!=null){
			GameObject President = (GameObject)Instantiate (presidentPrefab);
			President.transform.position = def.President.transform.position;
			President.transform.rotation = def.President.transform.rotation;
			President.GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
		}
	}
	void spawnFirstLady(){
		
		if (def.FirstLady!=null && firstLdayPrefab != null){
			GameObject FirstLady = (GameObject)Instantiate (firstLdayPrefab);
			FirstLady.transform.position = def.FirstLady.transform.position;
			FirstLady.transform.rotation = def.FirstLady.transform.rotation;
			FirstLady.GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
		}

	}

	/// <summary>
	/// Each switch entry makes two instances, at its enter and exit points, each pointing at the
	/// other through fadeToOtherPosition. When switchPoint is set, def.switch_pos must be non-null.
	/// </summary>
	void spawnSwitchPositions(){
		if (switchPoint != null) {
			for (int i = 0; i < def.switch_pos.Length; i++) {
				GameObject switchObj = (GameObject)Instantiate (switchPoint);
				GameObject switchObj2 = (GameObject)Instantiate (switchPoint);
				switchObj.transform.position = def.switch_pos [i].enter_position.position;
				switchObj.transform.rotation = def.switch_pos [i].enter_position.rotation;

				switchObj2.transform.position = def.switch_pos [i].exit_point.position;
				switchObj2.transform.rotation = def.switch_pos [i].exit_point.rotation;

				switchObj.GetComponent<fadeToOtherPosition> ().other_point = switchObj2;
				switchObj2.GetComponent<fadeToOtherPosition> ().other_point = switchObj;
			}
		}
	}

	/// <summary>
	/// def.hurdle_positions must be non-null. Each marker picks a prefab by ID, and the ID also
	/// picks which component settings are copied.
	/// </summary>
	void spawnhurdles(GameObject [] hurdlesPrefabsList){
		for (int i = 0; i < def.hurdle_positions.Length; i++) {
			GameObject hurdleObject = (GameObject)Instantiate (hurdlesPrefabsList[def.hurdle_positions[i].prefabID]);
			hurdleObject.transform.position = def.hurdle_positions [i].transform.position;
			hurdleObject.transform.rotation = def.hurdle_positions [i].transform.rotation;

			// ID 0 is revolving spikes with a TileMovement child; Float_range feeds both the spike
			// range and the tile's movement value.
			if (def.hurdle_positions [i].prefabID == 0) {
				hurdleObject.GetComponent<rotate_revolving_spikes> ().float_range = def.hurdle_positions [i].Float_range;
				hurdleObject.GetComponent<rotate_revolving_spikes> ().is_anti_clock_wise = def.hurdle_positions [i].is_anti_clock_wise;
				hurdleObject.GetComponent<rotate_revolving_spikes> ().is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;	
				hurdleObject.GetComponent<rotate_revolving_spikes> ().damage_cost = def.hurdle_positions [i].Damage_cost;
				TileMovement tm = hurdleObject.GetComponentInChildren<TileMovement> ();
				tm.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				tm.value = def.hurdle_positions[i].Float_range;			
				tm.is_floating = def.hurdle_positions[i].is_floating_tile;	
				tm.is_misc= def.hurdle_positions[i].is_misc;
				tm.floating_speed = def.hurdle_positions[i].floating_speed;		
			} else if (def.hurdle_positions [i].prefabID == 1) {
				var spikesThreadmill = hurdleObject.GetComponentsInChildren<spike_tiles> ();
				foreach (spike_tiles spikeTile in spikesThreadmill) {
					spikeTile.tween_value_up = def.hurdle_positions [i].Twean_value_up;
					spikeTile.tween_value_down = def.hurdle_positions [i].Twean_value_down;
					spikeTile.up_time = def.hurdle_positions [i].spike_up_time;
					spikeTile.down_time = def.hurdle_positions [i].spike_down_time;
					spikeTile.damage_cost = def.hurdle_positions [i].Damage_cost;
				}
			} else if (def.hurdle_positions [i].prefabID == 2) {
				hurdleObject.transform.localScale=def.hurdle_positions [i].transform.localScale;
				hurdleObject.GetComponent<pendulum_oscilation> ().angle = def.hurdle_positions [i].spikes_ball_angle;
				hurdleObject.GetComponent<pendulum_oscilation> ().speed = def.hurdle_positions [i].spikes_ball_speed;
				hurdleObject.GetComponent<pendulum_oscilation>().damage_cost = def.hurdle_positions [i].Damage_cost;
				hurdleObject.GetComponent<pendulum_oscilation>().is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;
			} else if (def.hurdle_positions [i].prefabID == 3) {
				var dragonsList = hurdleObject.GetComponentsInChildren<dragon_head> ();
				foreach (dragon_head dragon in dragonsList) {
					dragon.damage_cost = def.hurdle_positions [i].Damage_cost;
					dragon.flame_in_time = def.hurdle_positions [i].flame_in_time;
					dragon.flame_out_time = def.hurdle_positions [i].flame_out_time;
					dragon.fire_range = def.hurdle_positions [i].flame_range;
				}
			} else if (def.hurdle_positions [i].prefabID == 5) {
				TileMovement tm = hurdleObject.GetComponentInChildren<TileMovement> ();
				tm.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				tm.value = def.hurdle_positions [i].Tile_movement;
				tm.is_floating = def.hurdle_positions[i].is_floating_tile;	
				tm.is_misc = def.hurdle_positions[i].is_misc;
				tm.floating_speed = def.hurdle_positions[i].floating_speed;		
			} else if (def.hurdle_positions [i].prefabID == 6) {
			
				var pendulums = hurdleObject.GetComponentsInChildren<pendulum_oscilation> ();
				hurdleObject.transform.localScale=def.hurdle_positions [i].transform.localScale;
				foreach (pendulum_oscilation pndulm in pendulums ) {
					pndulm.angle = def.hurdle_positions [i].spikes_ball_angle;
					pndulm.speed = def.hurdle_positions [i].spikes_ball_speed;
					pndulm.damage_cost = def.hurdle_positions [i].Damage_cost;
					pndulm.is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;
				}
			}
			else if (def.hurdle_positions [i].prefabID == 7) {
				
				TileMovement tm = hurdleObject.GetComponentInChildren<TileMovement> ();

				tm.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				tm.value = def.hurdle_positions [i].Tile_movement;
				tm.is_floating = def.hurdle_positions[i].is_floating_tile;	
				tm.is_misc = def.hurdle_positions[i].is_misc;
				tm.floating_speed = def.hurdle_positions[i].floating_speed;
			
				var dt = hurdleObject.GetComponent<drop_tiles> ();
				dt.drop_time = def.hurdle_positions [i].tile_drop_time;
				dt.destroy_time = def.hurdle_positions [i].tile_destroy_time;

			}
		}

	}

	/// <summary>
	/// Waits one second before spawning the player's cart, then hands it to PLAYER's
	/// Controller3DExample; with no cart marker it ends at once.
	/// </summary>
	IEnumerator spawnPlayerGolfCart () {
		if (def.PlayerGolfCart != null) {
			yield return new WaitForSeconds (1);
			GameObject PlayerCart1 = (GameObject)Instantiate (PlayerGolfCart);
			PlayerCart1.transform.position = def.PlayerGolfCart.transform.position;
			PlayerCart1.transform.rotation = def.PlayerGolfCart.transform.rotation;
			PLAYER.GetComponent<Controller3DExample> ().playerGolfCart = PlayerCart1;
		}
	}

	void spawnSelfiPos(){
		if (def.SelfiPositions != null) {
			for (int i = 0; i < def.SelfiPositions.Length; i++) {
				GameObject selfiObj = (GameObject)Instantiate (SelfiCollider);
				selfiObj.transform.position = def.SelfiPositions [i].transform.position;
				selfiObj.transform.rotation = def.SelfiPositions [i].transform.rotation;
				// The trigger's box size equals the marker's local scale, so a marker scaled (2,
				// 3, 4) gives a 2 by 3 by 4 box in the instance's local units.
				selfiObj.GetComponent<BoxCollider> ().size = def.SelfiPositions [i].transform.localScale;
			}
		}
	}
	void spawnCars(){
		if (def.cars != null) {
			for (int i = 0; i < def.cars.Length; i++) {
				GameObject Cars = (GameObject)Instantiate (GolfCart);
				Cars.transform.position = def.cars [i].transform.position;
				Cars.transform.rotation = def.cars [i].transform.rotation;
			}
		}
	}

	/// <summary>
	/// Each kid takes its follow flag from the marker and is tracked, so EnableEnemiesAndKids can
	/// enable its follow_player script later.
	/// </summary>
	void spawnkids(GameObject [] kidsPrefabsList){
		if (def.kids_positions != null) {
			for (int i = 0; i < def.kids_positions.Length; i++) {
				GameObject kid = (GameObject)Instantiate (kidsPrefabsList[def.kids_positions[i].prefabID]);
				kid.transform.position = def.kids_positions [i].transform.position;
				kid.transform.rotation = def.kids_positions [i].transform.rotation;
				kid.GetComponent<follow_player> ().is_follow_player = def.kids_positions [i].is_follow_player;
				KidObjects.Add (kid);
			}
		}
	}
	/// <summary>
	/// Public entry that switches on the spawned guards' AI, the kids' follow_player and the wife's
	/// Civilian script. In survival the enemy and kid lists stay empty, because that path never
	/// calls spawnEnemies or spawnkids.
	/// </summary>
	public void EnableEnemiesAndKids(){
		foreach (GameObject enemy in enemyObjects) {
			AIController AIController = enemy.GetComponent<AIController> ();
			if (AIController) {
				AIController.enabled = true;
			}
		}
		// Enemy i is matched with def.positions[i], which holds because spawnEnemies added exactly
		// one enemy per marker, in order.
		for (int i=0; i<enemyObjects.Count; i++) {
			GameObject enemy = enemyObjects [i];
			AIController AIController = enemy.GetComponent<AIController> ();
			if (AIController) {
				AIController.ActivateAfter = def.positions [i].ActivateAfter;
				AIController.isNeedToChase=def.positions [i].is_need_to_chase;
			}
		}
		foreach (GameObject kid in KidObjects) {
			kid.GetComponent<follow_player> ().enabled = true;
		}
		foreach (GameObject wife in WifeObjects) {
			wife.GetComponent<Civilian> ().enabled = true;
		}
	}
}
