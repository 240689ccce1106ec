/*
 * Builds a level's whole object graph in code and hands it back wired. Build resets every
 * non-const public static field of Constants by reflection and restores level 1. BuildScene then
 * creates the cameras, HUD, player, prison objects, hints and weapon display, and ends with
 * BuildSpawner, which fills the spawn manager with those references and blank prefab objects. The
 * player root and the weapon display start inactive, so their components wake only when Start
 * activates them after every field is assigned; callers must therefore call Build and then Start.
 * Touch and Find let a driver send trigger messages to the player and look objects up by tag.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene a Unity level of the game holds, built in code: the player and its rig, the HUD,
/// cameras, the tagged objects the scripts find, the spawner and its prefab assets (blank
/// placeholders with the components it sets). Build clears the engine stand-in first.
/// </summary>
public class PrisonScene {
	/// <summary>
	/// References to the objects and components BuildScene creates, kept so a driver such as
	/// Program can move, touch and inspect them; each is assigned once, during BuildScene or
	/// BuildSpawner.
	/// </summary>
	public GameObject playerRoot, player, weaponDisplay, knife, bat, hand, sink, lockedDoor, mainDoor, tunnelLight, joystickObject;
	public GameObject keyButton, cardButton, batButton, attackButton, superMoveButton, punchButton, comboButton, handAnim, golfCartButton;
	public GameObject picCam, mobile, gun, fadeIn, bribeButton, bribedEnemy, secondCamera, levelCompletePanel, jumpTutorial, enemyKillTutorial;
	public GameObject escapeCheckPoint, jailPos, finalCheckpoint, uniform, gunPickup, lava, tile, climbDownPoint, selfiPos, interiorSelfiPos;
	public Controller3DExample controller;
	public StickManEscape escape;
	public HealthController health;
	public Animator animator;
	public CNJoystick joystick;
	public HudScript hud;
	public StickManSpawnManager spawner;
	public KillEnemyRange killRange;
	public Camera mainCamera;
	public HintDesc[] hints;

	/// <summary>
	/// Creates an active object with the given tag, Untagged by default, and puts it under the
	/// parent's transform when a parent is given; every other helper here goes through this one.
	/// </summary>
	static GameObject Obj (string name, string tag = "Untagged", GameObject parent = null) {
		var go = new GameObject(name) { tag = tag };
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// A root object, never parented, flagged isAsset; the spawner's prefab fields and HolyEffect
	/// get these instead of plain scene objects.
	/// </summary>
	static GameObject Prefab (string name, string tag = "Untagged") {
		GameObject go = Obj(name, tag);
		go.isAsset = true;
		return go;
	}

	/// <summary>
	/// Like Obj but deactivated at once; Unity runs no Awake, Start or Update on an inactive
	/// object, so whatever is built with this stays dormant until something activates it, as Start
	/// does for the player root and the weapon display.
	/// </summary>
	static GameObject Hidden (string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = Obj(name, tag, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Returns the button object itself, while its trigger BoxCollider sits on a child named after
	/// it: AttackButton gets AttackButtonCollider.
	/// </summary>
	static GameObject Button (string name, string tag, GameObject parent) {
		GameObject button = Obj(name, tag, parent);
		Obj(name + "Collider", "Untagged", button).AddComponent<BoxCollider>().isTrigger = true;
		return button;
	}

	/// <summary>
	/// Shorthand for AddComponent; the new() constraint limits it to component types with a
	/// parameterless constructor.
	/// </summary>
	static T With<T> (GameObject go) where T : Component, new() {
		return go.AddComponent<T>();
	}

	/// <summary>Each run starts as the app does: the engine cleared and every static setting at its default.</summary>
	public static PrisonScene Build () {
		Scene.Clear();
		// Static initializers run once per process, so without this reset a second Build would
		// inherit the last run's flags and counters; IsLiteral is true only for const fields, so
		// the tag constants are skipped.
		foreach (FieldInfo f in typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			if (!f.IsLiteral) {
				// Value types get their default through Activator.CreateInstance (0, false, or the
				// first enum member, so SelectedGameMode becomes ESCAPE); reference types such as
				// Password and discountedWeaponInfo become null.
				f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
			}
		}
		// The reset above also zeroed Selected_Level despite its initializer of 1, so level 1 is
		// put back before anything reads it.
		Constants.Selected_Level = 1;
		var s = new PrisonScene();
		s.BuildScene();
		return s;
	}

	void BuildScene () {
		// The spawner's object comes first: Start runs in scene order, and the spawner's Start must set
		// the level's guard total before the player's kill watcher first compares with it.
		GameObject spawnManager = Obj("SpawnManager");

		// Cameras: the rig follows the player and holds the main camera and a second camera type.
		GameObject rig = Obj("CameraRig");
		// Follow.EnableCambyType(i) activates cameras[i] and deactivates the rest, so type 0
		// selects the main camera and type 1 the top camera assigned below.
		Follow follow = With<Follow>(rig);
		With<CameraFollowExample>(rig);
		GameObject cam0 = Obj("MainCamera", "MainCamera", rig);
		mainCamera = With<Camera>(cam0);
		// SmoothFollow is attached but left disabled, so it does not move the main camera until
		// something enables it.
		With<SmoothFollow>(cam0).enabled = false;
		With<CameraSecondOption>(cam0);
		GameObject cam1 = Obj("TopCamera", "Untagged", rig);
		With<Camera>(cam1);
		follow.cameras = new[] { cam0, cam1 };
		// An empty child of the rig that scripts can reach only through its smoothFollowCam tag.
		Obj("SmoothFollowCam", "smoothFollowCam", rig);
		secondCamera = Hidden("SecondCamera");
		With<Camera>(secondCamera);
		// An inactive picture camera whose HiResScreenShots.CapturePic saves a PNG, named with the
		// current tick count, to the system temporary folder; the controller gets it as PicCam.
		picCam = Hidden("PicCam");
		With<Camera>(picCam);
		With<HiResScreenShots>(picCam);

		// HUD: mission text, level-complete panel, buttons, panels and popups.
		GameObject hudObject = Obj("HUD");
		hud = With<HudScript>(hudObject);
		// HudScript.setMissionDetailText writes this TextMesh, and Program prints it once the
		// level has loaded.
		hud.missionText = With<TextMesh>(Obj("MissionText", "Untagged", hudObject));
		// Starts inactive; HudScript.lvlComplete sets its active state, and Program reports
		// activeSelf after the escape checkpoint.
		levelCompletePanel = Hidden("LevelCompletePanel", "Untagged", hudObject);
		hud.levelCompletePanel = levelCompletePanel;
		joystickObject = Obj("Joystick", "Untagged", hudObject);
		joystick = With<CNJoystick>(joystickObject);
		// Tagged HandFight; the combo button below is tagged KickFight, so scripts can find both
		// by tag.
		attackButton = Button("AttackButton", "HandFight", hudObject);
		// The bat, key and card buttons start hidden; Program checks keyButton.activeSelf after
		// the key pickup to see whether a script showed it.
		batButton = Hidden("BatButton", "Untagged", hudObject);
		keyButton = Hidden("KeyButton", "KeyButton", hudObject);
		cardButton = Hidden("CardButton", "CardButton_main", hudObject);
		superMoveButton = Button("SuperMoveButton", "Untagged", hudObject);
		punchButton = Button("PunchButton", "Untagged", hudObject);
		comboButton = Button("ComboButton", "KickFight", hudObject);
		golfCartButton = Obj("GolfCartButton", "Untagged", hudObject);
		GameObject handHint = Obj("HandHint", "Untagged", hudObject);
		With<ScaleAnimation>(handHint);
		handAnim = Obj("HandAnim", "HandAnim", handHint);
		bribeButton = Hidden("BribeButton", "Untagged", hudObject);
		fadeIn = Hidden("FadeIn", "Untagged", hudObject);
		// The tutorial holder carries the CameraTutorial tag and owns both tutorial screens, each
		// hidden until a script shows it; Program checks jumpTutorial before and after a jump.
		GameObject tutorial = Obj("Tutorials", "CameraTutorial", hudObject);
		tutorialScripts tutorials = With<tutorialScripts>(tutorial);
		jumpTutorial = Hidden("JumpTutorial", "Untagged", tutorial);
		enemyKillTutorial = Hidden("EnemyKillTutorial1", "Untagged", tutorial);
		tutorials.jumpTutorial = jumpTutorial;
		tutorials.enemyKillTutorial1 = enemyKillTutorial;

		// The player: a root tagged as the player's position, the player itself under it.
		playerRoot = Hidden("PlayerRoot", Constants.TAG_PLAYER_POSITION);
		// Tagged Player, the tag HudScript.onHealthPicked searches for when it adds health.
		player = Obj("Player", Constants.TANK3D_TAG_PLAYER, playerRoot);
		animator = With<Animator>(player);
		With<AudioSource>(player);
		With<CharacterController>(player);
		// The NavMeshAgent here and LookAtStickMAn below are attached disabled, so neither acts on
		// the player until enabled.
		With<NavMeshAgent>(player).enabled = false;
		// Starts at HealthController's default of 100. The Controller3DExample added below sits on
		// this same object, so a hit that takes health to 0 sets the controller's isDead instead
		// of counting an enemy kill.
		health = With<HealthController>(player);
		With<LookAtStickMAn>(player).enabled = false;
		With<AttackAnimationEventReciever>(player);
		// KillEnemyRange.KillEnemy hits EnemyInKillRange with damage equal to that guard's current
		// health, so one call takes a living guard to exactly 0.
		killRange = With<KillEnemyRange>(Obj("KillRange", "Untagged", player));
		GameObject hips = Obj("Hips", "Untagged", player);
		// Hips sit 0.9 up and 0.1 forward of the player's origin and serve as
		// characterControllerCenterSource.
		hips.transform.localPosition = new Vector3(0, 0.9f, 0.1f);
		knife = Hidden("Knife", "Untagged", player);
		bat = Hidden("Bat", "Untagged", player);
		hand = Obj("Hand", "Untagged", player);
		gun = Obj("Gun", "Untagged", player);
		mobile = Hidden("Mobile", "Untagged", player);
		sink = Obj("Sink", "Untagged", player);
		// A gravity-free Rigidbody with a trigger collider, so the sink reports overlaps without
		// falling; the controller gets it as sinktohide.
		With<Rigidbody>(sink).useGravity = false;
		With<BoxCollider>(sink).isTrigger = true;
		GameObject arrow = Obj("GuidingArrow", "Untagged", player);
		With<NewGuidingArrow>(arrow);

		controller = With<Controller3DExample>(player);
		// The knife is weapons[0] and the bat weapons[1]; the bare hand is kept apart as
		// HandWeapon.
		controller.weapons = new[] { With<WeaponCollisionCheck>(knife), With<WeaponCollisionCheck>(bat) };
		controller.HandWeapon = With<WeaponCollisionCheck>(hand);
		controller.gun = gun;
		controller.mobile = mobile;
		controller.guiding_arrow = arrow;
		controller.playerGolfCartBtn = golfCartButton;
		controller.CameraPivot = rig;
		controller.CameraAngle = cam0;
		selfiPos = Obj("SelfiPos");
		interiorSelfiPos = Obj("InteriorSelfiPos");
		controller.SelfiPos = selfiPos.transform;
		controller.InteriorSelfiPos = interiorSelfiPos.transform;
		controller.footsteps = With<AudioSource>(Obj("Footsteps", "Untagged", player));
		// One joystick fills both joystick fields, so Program's stick input reaches the controller
		// through either of them.
		controller.MovementJoystick = joystick;
		controller.playerjoystick = joystick;
		controller.HandAnim = handAnim;
		controller.SuperMoveButton = superMoveButton;
		// The combo button fills both KickButton and ComboButton.
		controller.KickButton = comboButton;
		controller.PunchButton = punchButton;
		controller.ComboButton = comboButton;
		controller.playerAnim = animator;
		controller.characterControllerCenterSource = hips.transform;
		controller.gravity = new Vector3(0, -9.8f, 0);
		climbDownPoint = Obj("ClimbDownPoint");
		controller.ClimbDownPoint = climbDownPoint.transform;
		controller.sinktohide = sink;
		controller.SuperMoveBar = With<tk2dUIProgressBar>(Obj("SuperMoveBar", "Untagged", hudObject));
		controller.CameraFollowObject = follow;
		controller.PicCam = picCam;
		controller.JeepStartSound = Obj("JeepStartSound");
		With<AudioSource>(controller.JeepStartSound);

		// StickManEscape also lives on the player; it is given the controller and the HUD first,
		// then the panels, sounds and HUD objects it drives.
		escape = With<StickManEscape>(player);
		escape.player_controller = controller;
		escape.hud = hud;
		escape.HealthPowerUp = With<TextMesh>(Hidden("HealthPowerUp", "Untagged", hudObject));
		escape.SecondCamera = secondCamera;
		jailPos = Obj("JailPos");
		escape.Level2playerJailPos = jailPos;
		escape.Level2JailCameraPos = Obj("JailCameraPos");
		escape.Strangling_button = Obj("StranglingButton", "Untagged", hudObject);
		escape.BribeButton = bribeButton;
		bribedEnemy = Hidden("BribedEnemy");
		escape.BribedEnemy = bribedEnemy;
		escape.PLayerMesh = With<SkinnedMeshRenderer>(Obj("PlayerMesh", "Untagged", player));
		// This material and the clips below are empty objects carrying only a name.
		escape.policemanmat = new Material { name = "Policeman" };
		escape.alarm_sound = With<AudioSource>(Obj("Alarm"));
		escape.alarm_sound2 = With<AudioSource>(Obj("Alarm2"));
		escape.CollectSound = new AudioClip { name = "Collect" };
		escape.alarmSound = new AudioClip { name = "Alarm" };
		escape.alarmSound2 = new AudioClip { name = "Alarm2" };
		escape.ComputerOffSound = new AudioClip { name = "ComputerOff" };
		escape.EquipedText = With<TextMesh>(Obj("EquipedText", "Untagged", hudObject));
		escape.HolyEffect = Prefab("HolyEffect");
		// Each panel is an AnimateTweenUsingPositionArray that Panel parks at its second position
		// until a script tweens it.
		escape.EquipPanel = Panel("EquipPanel", hudObject);
		escape.SearchLightDetailPanel = Panel("SearchLightDetailPanel", hudObject);
		escape.PasswordPanel = Panel("PasswordPanel", hudObject);
		// CurrentHint sits on the HUD object itself, not on a child.
		escape.CurrentHint = With<HintsSerialActivation>(hudObject);
		escape.AttackButton = attackButton;
		escape.knife = knife;
		escape.BatButton = batButton;
		escape.KeyButton = keyButton;
		escape.CardButton = cardButton;
		finalCheckpoint = Obj("FinalCheckpoint");
		// The final checkpoint stands at (40, 0, 40) in world space, and escape keeps its
		// transform.
		finalCheckpoint.transform.position = new Vector3(40, 0, 40);
		escape.finalcheckpointposition = finalCheckpoint.transform;
		escape.FadeIn = fadeIn;
		escape.finalroom = With<TextMesh>(Obj("FinalRoom", "Untagged", hudObject));
		escape.CylinderIcon = Hidden("CylinderIcon", "Untagged", hudObject);
		escape.TimeBombIcon = Hidden("TimeBombIcon", "Untagged", hudObject);

		// Tagged EscapeCheckPoint, with a renderer and a trigger collider. It is shared with
		// escape here and with the spawner later, and Program teleports the player onto it and
		// touches it to end the level.
		escapeCheckPoint = Obj("EscapeCheckPoint", Constants.TANK3D_TAG_ESCAPE_CHECKPOINT);
		With<MeshRenderer>(escapeCheckPoint);
		With<BoxCollider>(escapeCheckPoint).isTrigger = true;
		With<EnableEscapeCheckPointType>(escapeCheckPoint);
		escape.EscapeCheckPoint = escapeCheckPoint;

		// Tagged objects of the prison the scripts find.
		With<AudioSource>(Obj("PullPushSound", "PullPushSound"));
		lockedDoor = Obj("LockedDoor", "LockedDoor");
		With<AudioSource>(lockedDoor);
		With<BoxCollider>(lockedDoor).isTrigger = true;
		// FreezeAll stops the door's Rigidbody from moving or turning under physics, while its
		// trigger still reports overlaps.
		With<Rigidbody>(lockedDoor).constraints = RigidbodyConstraints.FreezeAll;
		Obj("BrokenSink", "BrokenSink").transform.position = new Vector3(3, 1, 0);
		mainDoor = Obj("MainDoor", "maindoor1");
		With<Rigidbody>(mainDoor).constraints = RigidbodyConstraints.FreezeAll;
		tunnelLight = Obj("TunnelLight", "tunnel_Lights");
		// The tunnel light starts switched off, with turnLightsOn beside it.
		With<Light>(tunnelLight).enabled = false;
		With<turnLightsOn>(tunnelLight);
		uniform = Pickup(Obj("Uniform", "Uniform"));
		gunPickup = Pickup(Obj("GunPickup", "Gun"));
		lava = Pickup(Obj("Lava", "Lava"));
		tile = Pickup(Obj("Tile", "Tile"));

		// The scene's hints, reused by index for the level's PopUpDes.
		hints = new HintDesc[3];
		// Creates Hint0 to Hint2, all tagged Hint, each with a trigger collider and a HintDesc;
		// the array keeps the HintDesc components, and hints[i].gameObject leads back to the
		// object.
		for (int i = 0; i < hints.Length; i++) {
			GameObject hint = Pickup(Obj("Hint" + i, "Hint"));
			hints[i] = With<HintDesc>(hint);
		}
		// Level 1's second hint, the shout, lands here and frees the main door.
		hints[1].ShoutIconHint = true;

		// The weapon display of the store: three weapons, the equipped one shown.
		weaponDisplay = Hidden("WeaponDisplay");
		Controller3DExample1 display = With<Controller3DExample1>(weaponDisplay);
		display.weapons = new[] { Obj("Knife", "Untagged", weaponDisplay), Obj("Bat", "Untagged", weaponDisplay), Obj("Gun", "Untagged", weaponDisplay) };

		// Runs last because BuildSpawner reads player, hud, escapeCheckPoint, mainCamera,
		// secondCamera and hints, all of which must already be set.
		BuildSpawner(spawnManager);
	}

	/// <summary>
	/// Positions are local: index 0 is (0, 0, 0), index 1 is (0, 800, 0), and the panel starts at
	/// index 1. MoveToPostion(0) tweens it to the origin over 0.5 s on unscaled time, so the move
	/// also runs while the game is paused.
	/// </summary>
	static AnimateTweenUsingPositionArray Panel (string name, GameObject parent) {
		AnimateTweenUsingPositionArray panel = With<AnimateTweenUsingPositionArray>(Obj(name, "Untagged", parent));
		panel.positions = new[] { new Vector3(0, 0, 0), new Vector3(0, 800, 0) };
		panel.transform.localPosition = panel.positions[1];
		return panel;
	}

	/// <summary>
	/// Adds a trigger BoxCollider and returns the same object, so Touch's
	/// GetComponent&lt;Collider&gt; finds a collider on anything built through here or through
	/// TriggerPrefab.
	/// </summary>
	static GameObject Pickup (GameObject go) {
		With<BoxCollider>(go).isTrigger = true;
		return go;
	}

	/// <summary>
	/// Fills the StickManSpawnManager on the object BuildScene created first, using scene
	/// references and blank isAsset prefab objects.
	/// </summary>
	void BuildSpawner (GameObject spawnManager) {
		spawner = With<StickManSpawnManager>(spawnManager);
		spawner.PLAYER = player;
		spawner.HUDscript = hud;
		spawner.escapeCheckPoint = escapeCheckPoint;
		spawner.PlayerCamera = mainCamera.gameObject;
		spawner.SecondCamera = secondCamera;
		// PopUpDes gets the same array object as hints, so the ShoutIconHint flag set earlier on
		// hints[1] is what the spawner sees.
		spawner.PopUpDes = hints;
		// Index 0 is a guard with a sight cone; index 1 is one without.
		spawner.enemyPrefabs = new[] { Guard("Guard", true), Guard("Patroller", false) };
		// Walker gives each of these a prefab tagged with its own name and a disabled behaviour:
		// CivilianPetrol, follow_player, Civilian or NavMeshAgent.
		spawner.civiliansPrefabs = new[] { Walker<CivilianPetrol>("Civilian") };
		spawner.kidsPrefabs = new[] { Walker<follow_player>("Kid") };
		spawner.wifePrefab = Walker<Civilian>("Wife");
		spawner.friendPrefab = Prefab("Friend");
		spawner.presidentPrefab = Walker<NavMeshAgent>("President");
		spawner.firstLdayPrefab = Walker<NavMeshAgent>("FirstLady");
		spawner.SelfieDirectionPrefab = Prefab("SelfieDirection", "selfieDirection");
		spawner.SelfiCollider = Prefab("SelfiCollider", "SelfiCollider");
		// SelfiCollider is built with Prefab, not TriggerPrefab, so its trigger collider is added
		// here by hand.
		With<BoxCollider>(spawner.SelfiCollider).isTrigger = true;
		spawner.GolfCart = Prefab("Car", "Car");
		spawner.PlayerGolfCart = PlayerGolfCart();
		// Names and tags differ here, and Find works by tag: CCTV is found as CCTVLight, Sniper as
		// SniperLight, and InvisibleLaser as InfraRedLight, the tag Program uses.
		spawner.CCTVCamera = TriggerPrefab("CCTV", "CCTVLight");
		spawner.Sniper = TriggerPrefab("Sniper", "SniperLight");
		spawner.SearchLight = TriggerPrefab("SearchLight", "SearchLight");
		spawner.LaserFence = TriggerPrefab("LaserFence", "LaserFence");
		// Only the laser fence gets DoneLaserBlinking, a renderer and a Light; Program reads that
		// Light's enabled flag after touching the fence.
		With<DoneLaserBlinking>(spawner.LaserFence);
		With<MeshRenderer>(spawner.LaserFence);
		With<Light>(spawner.LaserFence);
		spawner.ElectricFence = TriggerPrefab("ElectricFence", "ElectricFence");
		spawner.InvisibleLaserFence = TriggerPrefab("InvisibleLaser", "InfraRedLight");
		spawner.SimpleFence = Prefab("Fence", "Fence");
		spawner.switchPoint = Prefab("SwitchPoint", "SwitchPoint");
		With<fadeToOtherPosition>(spawner.switchPoint);
		spawner.TextMeshOnWall = Prefab("WallText", "WallText");
		With<TextMesh>(spawner.TextMeshOnWall);
		spawner.Hammer = TriggerPrefab("Hammer", "Hammer");
		spawner.Wrench = TriggerPrefab("Wrench", "Wrench");
		// The bat pickup's tag comes from the BatProp constant, not from its name.
		spawner.Bat = TriggerPrefab("BatPickup", Constants.TANK3D_TAG_Bat_Prop);
		spawner.Knife = TriggerPrefab("KnifePickup", "Knife");
		spawner.GameComp = TriggerPrefab("GameComplete", "GameComplete");
		spawner.KeyPrefab = TriggerPrefab("Key", "Key");
		spawner.firstAidPrefab = TriggerPrefab("FirstAid", "FirstAid");
		spawner.foodItemPrefab = TriggerPrefab("FoodItem", "FoodItem");
		spawner.WrongKeyPrefab = TriggerPrefab("WrongKey", "WrongKey");
		spawner.Lever = TriggerPrefab("Lever", "Lever");
		spawner.TelePort = TriggerPrefab("TelePort", "TelePortThing");
		spawner.computerRoom = TriggerPrefab("ComputerRoom", "ComputerRoom");
		spawner.GasCylinder = TriggerPrefab("GasCylinder", "GasCylinder");
		spawner.TimeBomb = TriggerPrefab("TimeBomb", "TimeBomb");
		spawner.Diamond = TriggerPrefab("Diamond", "Diamond");
		spawner.Card = TriggerPrefab("LaserCard", "LaserCard");

		// The hurdle prefabs, by prefab id.
		GameObject spikes = Prefab("RevolvingSpikes", "Hurdle");
		With<rotate_revolving_spikes>(spikes);
		// Three hurdles carry a child tagged Tile with TileMovement; the drop tile also has
		// drop_tiles on its root.
		With<TileMovement>(Obj("Tile", "Tile", spikes));
		GameObject spikeTiles = Prefab("SpikeTiles", "Hurdle");
		With<spike_tiles>(Obj("SpikeTile0", "Untagged", spikeTiles));
		With<spike_tiles>(Obj("SpikeTile1", "Untagged", spikeTiles));
		GameObject pendulum = Prefab("Pendulum", "Hurdle");
		With<pendulum_oscilation>(pendulum);
		GameObject dragons = Prefab("DragonHeads", "Hurdle");
		With<dragon_head>(Obj("Dragon0", "Untagged", dragons));
		GameObject movingTile = Prefab("MovingTile", "Hurdle");
		With<TileMovement>(Obj("Tile", "Tile", movingTile));
		GameObject pendulums = Prefab("Pendulums", "Hurdle");
		With<pendulum_oscilation>(Obj("Pendulum0", "Untagged", pendulums));
		With<pendulum_oscilation>(Obj("Pendulum1", "Untagged", pendulums));
		GameObject dropTile = Prefab("DropTile", "Hurdle");
		With<TileMovement>(Obj("Tile", "Tile", dropTile));
		With<drop_tiles>(dropTile);
		// Array order is the prefab id: 0 revolving spikes, 1 spike tiles, 2 pendulum, 3 dragon
		// heads, 4 crate (a tagged object only), 5 moving tile, 6 pendulums, 7 drop tile.
		spawner.hurdlesPrefabs = new[] { spikes, spikeTiles, pendulum, dragons, Prefab("Crate", "Hurdle"), movingTile, pendulums, dropTile };
	}

	/// <summary>
	/// A prefab object with a trigger BoxCollider, so it can be passed to Touch.
	/// </summary>
	static GameObject TriggerPrefab (string name, string tag) {
		return Pickup(Prefab(name, tag));
	}

	/// <summary>
	/// Tags the prefab with its own name and disables T; the Behaviour constraint supplies the
	/// enabled flag. For example, Walker&lt;follow_player&gt;("Kid") yields a Kid-tagged object
	/// whose follow_player is off.
	/// </summary>
	static GameObject Walker<T> (string name) where T : Behaviour, new() {
		GameObject go = Prefab(name, name);
		With<T>(go).enabled = false;
		return go;
	}

	/// <summary>A guard: its AI off until play, a weapon, health and, for the first, a sight cone.</summary>
	static GameObject Guard (string name, bool withSight) {
		// Tagged Enemy, the tag that Program and GuardAlertbyPrisonerAI use to find guards.
		GameObject guard = Prefab(name, Constants.TANK3D_TAG_ENEMY);
		AIController ai = With<AIController>(guard);
		ai.enabled = false;
		if (withSight) {
			// Only the sighted guard gets a LineOfSight child; the other guard's ai.lineofsight
			// stays null.
			ai.lineofsight = Obj("LineOfSight", "Untagged", guard);
		}
		With<AttackAnimationEventReciever>(guard).weapon = With<WeaponCollisionCheck>(Obj("Baton", "Untagged", guard));
		// Health starts at 100. A guard has no Controller3DExample, so the hit that takes it to 0
		// adds one to Constants.enemieskilledinSession.
		With<HealthController>(guard);
		With<Animator>(guard);
		With<EnemyPetrol>(guard);
		With<BoxCollider>(guard).isTrigger = true;
		return guard;
	}

	/// <summary>The player's golf cart: the car with its camera point, seat and drive point, and the guards' collider.</summary>
	static GameObject PlayerGolfCart () {
		GameObject prefab = Prefab("PlayerGolfCart", "PlayerGolfCart");
		With<AudioSource>(prefab);
		golfCartPrefab parts = With<golfCartPrefab>(prefab);
		GameObject car = Obj("GolfCart", "GolfCartWithCamOut", prefab);
		// The car's collider is off, its Rigidbody frozen and its CarUserControl disabled, so it
		// neither collides, moves nor takes input until scripts enable them.
		With<BoxCollider>(car).enabled = false;
		With<Rigidbody>(car).constraints = RigidbodyConstraints.FreezeAll;
		With<UnitySampleAssets.Vehicles.Car.CarUserControl>(car).enabled = false;
		// Local offsets on the car: the seat at (-0.3, 0.3, 0.5), the camera point 3 up and 5
		// back, and the drive point 1.5 to the left.
		Obj("DriveSitting", "DriveSitting", car).transform.localPosition = new Vector3(-0.3f, 0.3f, 0.5f);
		Obj("GolfCamPosition", "GolfCamPosition", car).transform.localPosition = new Vector3(0, 3, -5);
		GameObject drivePt = Obj("DrivePoint", "drivePt", car);
		drivePt.transform.localPosition = new Vector3(-1.5f, 0, 0);
		cartDrive drive = With<cartDrive>(drivePt);
		drive.parentObj = car;
		// The NavMeshObstacle and the EnemyCollider hang off the prefab root, not off the car.
		drive.navMash_obst = new[] { Obj("NavMeshObstacle", "Untagged", prefab) };
		parts.GolfCart = car;
		parts.EnemyColRef = Obj("EnemyCollider", "Untagged", prefab);
		With<BoxCollider>(parts.EnemyColRef);
		return prefab;
	}

	/// <summary>Wakes the player and the weapon display, now that their fields are set, and runs frames until the level is loaded.</summary>
	public PrisonScene Start () {
		// The player's and the display's components first wake here, so they see every field Build
		// already set.
		playerRoot.SetActive(true);
		weaponDisplay.SetActive(true);
		Scene.Frames(3, 0.02f);
		// Returns this so that Build().Start() reads as one expression.
		return this;
	}

	public void Touch (GameObject other, string message = "OnTriggerEnter") {
		// Simulates a trigger event: SendMessage calls the named method on each MonoBehaviour of
		// the player, passing other's Collider, or null if it has none.
		player.SendMessage(message, other.GetComponent<Collider>());
	}

	public GameObject Find (string tag) {
		// Returns one active object with the tag, or null if none is active.
		return GameObject.FindGameObjectWithTag(tag);
	}
}
