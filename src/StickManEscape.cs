/*
 * Handles the player's trigger contacts in an escape level. OnTriggerEnter checks the touched
 * object's tag to pick up items, raise alarms that set every active enemy chasing, deal damage
 * from lights and fences, and complete the level. Static flags in Constants (KeyEquipped,
 * CardEquiped, StandingOnTiles, the kill counters) link these branches to each other and to other
 * scripts. Timed flows run as coroutines: the alarm cooldown, a search-light capture that pauses
 * the game and, once OnDetailScreenContinue runs, moves the player to a jail position, a teleport,
 * and an optional once-a-second check for all enemies killed.
 */
using UnityEngine;
using System.Collections;

public class StickManEscape : MonoBehaviour {

    /// <summary>
    /// When true, the escape checkpoint counts as the last checkpoint only once
    /// enemieskilledinSession reaches totalEnemies. When false, touching the checkpoint is enough.
    /// </summary>
    public bool KillAllthenEscape;
    /// <summary>
    /// Floating "+5" text for hint pickups. It is tweened upward and then reset and hidden by
    /// HideCashText.
    /// </summary>
    public TextMesh HealthPowerUp;
    public GameObject SecondCamera;
    public GameObject Level2playerJailPos;
    public GameObject Level2JailCameraPos;
    public GameObject Strangling_button;
    public GameObject BribeButton;
    public GameObject BribedEnemy;

    public SkinnedMeshRenderer PLayerMesh;
    public Material policemanmat;
    public AudioSource alarm_sound, alarm_sound2;
    public AudioClip CollectSound, alarmSound, alarmSound2, ComputerOffSound;
    public TextMesh EquipedText;
    public GameObject HolyEffect;
    public AnimateTweenUsingPositionArray EquipPanel;
    public TextMesh text;
    public HintsSerialActivation CurrentHint;
    /// <summary>
    /// Read by cam_tutorial and ResumeGame. If it is set, they enable the tutorial script on the
    /// "CameraTutorial" object, and then they clear it.
    /// </summary>
    bool CameraTutorial = false;
    public HudScript hud;

    public GameObject AttackButton;
    public GameObject Bat;
    public GameObject knife;
    public GameObject BatButton;
    public GameObject KeyButton;
    public GameObject CardButton;
    public GameObject lightoffEffect;
    public Transform finalcheckpointposition;
    public GameObject FadeIn;
    public GameObject EscapeCheckPoint;
    public TextMesh finalroom;
    public GameObject CylinderIcon;
    public GameObject TimeBombIcon;
    public AnimateTweenUsingPositionArray SearchLightDetailPanel;
    public AnimateTweenUsingPositionArray PasswordPanel;
    /// <summary>
    /// Read only in Start. When true, it launches the kill-count polling coroutine.
    /// </summary>
    public bool level_complete_all_enemies_killed;
    public Controller3DExample player_controller;
    /// <summary>
    /// Ensures the escape checkpoint calls lvlComplete only once, even if the trigger is entered
    /// again.
    /// </summary>
    bool firsttime = true;
    /// <summary>
    /// Cleared on each hint pickup and restored by enableHintReceive one second later, so hint
    /// triggers entered within that second are ignored.
    /// </summary>
    bool canReceiveHint = true;
    /// <summary>
    /// Set by playSoundForAlarm for seven seconds. Callers check it so they do not start
    /// overlapping alarm coroutines.
    /// </summary>
    bool isAlarmSoundPlaying = false;

    IEnumerator Start(){
        // The flag is read once here, so changing it later does not start or stop the poll.
        if (level_complete_all_enemies_killed)
            StartCoroutine("level_complete_on_enemies_killed");
        yield return new WaitForSeconds(.1f);
    }

    /// <summary>
    /// Polls once a second. On reaching the total it stops the player animation, completes the
    /// level as the escape checkpoint does and then exits, so it fires at most once.
    /// </summary>
    IEnumerator level_complete_on_enemies_killed(){
        while (true) {

            // The first check runs at once and then once per second, so completion can lag a kill
            // by up to a second. For example, with totalEnemies 10 it passes on the first check
            // after the tenth kill.
            if (Constants.enemieskilledinSession >= Constants.totalEnemies) {
                GetComponent<Controller3DExample> ().StopPlayerAnim ();
                hud.lvlComplete (true);
                break;
            }
            yield return new WaitForSeconds (1f);
        }
    }

    /// <summary>
    /// Plays through this object's AudioSource with PlayOneShot, so overlapping clips do not cut
    /// each other off. A null clip is skipped.
    /// </summary>
    void playSound(AudioClip sound){
        if (sound != null) {
            gameObject.GetComponent<AudioSource> ().PlayOneShot (sound);
        }
    }
    void Update() {
    }

    void OnTriggerExit(Collider collision){
        if (collision.gameObject.tag.Equals ("Tile")) {			
            // Clearing the flag lets lava damage apply again, and putting the player back under
            // its root stops the tile carrying the player.
            Constants.StandingOnTiles = false;
            transform.parent = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION).transform;
        }
        // Pairs with OnTriggerEnter, which stores the door. Leaving the door's trigger clears it,
        // so the controller cannot unlock a door the player has walked away from.
        if (collision.gameObject.tag.Equals ("LockedDoor")) {			
            player_controller.DoorToUnlock = null;
        }
    }

    /// <summary>
    /// OnTriggerStay runs every physics step for each overlapping collider. Lava damage of 0.05 per
    /// step therefore builds up with time spent in the lava.
    /// </summary>
    void OnTriggerStay(Collider collision) {
        if (collision.gameObject.tag.Equals ("Lava") && !Constants.StandingOnTiles) {
            gameObject.GetComponent<HealthController> ().getHitWithDamage (.05f, 0, false);
        }   
        // Re-asserted every step while on a tile, so the lava check in other calls sees the flag.
        // Parenting to the tile makes the player ride along with it until OnTriggerExit restores
        // the original parent.
        if (collision.gameObject.tag.Equals ("Tile")) {			
            Constants.StandingOnTiles = true;
            transform.parent = collision.gameObject.transform;
        }
    }

    public void hint_receive(GameObject hint_object){
        // Only levels up to 4 advance the tutorial counter.
        if (Constants.Selected_Level <= 4)
            Constants.tutorialIncremental++;

        // hud.onHealthPicked(5) is called only when health is 95 or less. For example, at 96 no
        // health is granted, but the rest of the pickup still runs.
        if (gameObject.GetComponent<HealthController> ().health <= 95) {
            hud.onHealthPicked (5);
            // The popup restarts only if it is not already showing. A second pickup during the
            // one-second tween still grants health but shows no new text.
            if (!HealthPowerUp.gameObject.activeSelf) {
                HealthPowerUp.text = "Health    +5";
                HealthPowerUp.gameObject.SetActive (true);
                LeanTween.moveLocalY (HealthPowerUp.gameObject, 6000, 1.0f).setOnComplete (HideCashText);
            }
        }

        // Uses the hint number before the increment below, plus one. The first hint on level 3
        // logs "Mission3:CheckPoint1".
        GAManager.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":CheckPoint" + (CurrentHint.currentHintnumber + 1));
        finalroom.text = Constants.finalroom.ToString ();
        Constants.ColorChangedVariable = true;
        playSound (CollectSound);
        EquipedText.text = Constants.ResolveTextSize (hint_object.GetComponent<HintDesc> ().desc, 25);
        hint_object.GetComponent<HintDesc> ().IsAcTive = false;
        hint_object.SetActive (false);
        if (hint_object.GetComponent<HintDesc> ().ShoutIconHint) {
            // Removing all constraints on the rigidbody of the object tagged "maindoor1" lets
            // physics move that object freely.
            GameObject.FindGameObjectWithTag ("maindoor1").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
        }
        CurrentHint.currentHintnumber += 1;
        if (hint_object.GetComponent<HintDesc> ().EnemyKillTutorial1) { 
            // The tutorial calls are deferred by 0.01 seconds through Invoke, so they run after
            // this trigger callback rather than inside it.
            Invoke ("EnemyKillTutorial1", 0.01f);
        }
        if (hint_object.GetComponent<HintDesc> ().JumpHint) { 
            Invoke ("JumpTutorial", 0.01f);
        }             
    }

    void enableHintReceive(){
        canReceiveHint = true;
    }
    /// <summary>
    /// Every tag check below is an independent if. A collider whose tag matches more than one
    /// branch, such as the escape checkpoint with LockedDoor, would run each matching branch.
    /// </summary>
    void OnTriggerEnter(Collider collision) {
        bool lastCheckPoint = false;
        if (KillAllthenEscape) {
            if (collision.gameObject.tag.Equals (Constants.TANK3D_TAG_ESCAPE_CHECKPOINT) && ((Constants.enemieskilledinSession >= Constants.totalEnemies))) {
                lastCheckPoint = true;
            }
        } else {
            if (collision.gameObject.tag.Equals (Constants.TANK3D_TAG_ESCAPE_CHECKPOINT)) {
                lastCheckPoint = true;
            }
        }
      
        if (collision.gameObject.tag.Equals ("LockedDoor")) {			
            player_controller.DoorToUnlock = collision.gameObject;
        }
        // Hiding the checkpoint mesh and clearing firsttime before lvlComplete means re-entering
        // the checkpoint does nothing further.
        if (lastCheckPoint) {
            if (firsttime) {
                GetComponent<Controller3DExample> ().StopPlayerAnim ();
                collision.gameObject.GetComponent<MeshRenderer> ().enabled = false;
                firsttime = false;
                hud.lvlComplete (true);
            }
        }

        if (collision.gameObject.tag.Equals ("Hint")) {
            // The lockout is set before hint_receive runs and released by a one-second Invoke.
            // Together these give a one-second gap between hint pickups.
            if (canReceiveHint) {
                canReceiveHint = false;
                hint_receive (collision.gameObject);
                Invoke ("enableHintReceive", 1);
            }
        }
        if (collision.gameObject.tag.Equals ("Key")) {	
            playSound (CollectSound);
            // Each pickup branch spawns HolyEffect 0.5 units above the picked object's position
            // with no rotation.
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            KeyButton.SetActive (true);
            // Other scripts read KeyEquipped to tell the real key from a wrong one. Both show the
            // same KeyButton.
            Constants.KeyEquipped = true;
        }
        if (collision.gameObject.tag.Equals ("FirstAid")) {	
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
        }
        if (collision.gameObject.tag.Equals ("FoodItem")) {	
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
        }
        // A wrong key shows the same key button as the real one. Only KeyEquipped tells them
        // apart; a player who holds the real key leaves a wrong one where it lies.
        if (collision.gameObject.tag.Equals ("WrongKey") && !Constants.KeyEquipped) {	
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            KeyButton.SetActive (true);
            Constants.KeyEquipped = false;
        }
        // Switches the controller to weapon 1, hides the knife model and the attack button, and
        // shows the bat button.
        if (collision.gameObject.tag.Equals (Constants.TANK3D_TAG_Bat_Prop)) {
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            gameObject.GetComponent<Controller3DExample>().UpdateWeapon(1);
            knife.SetActive (false);
            BatButton.SetActive (true);
            AttackButton.SetActive (false);
        }
        if (collision.gameObject.tag.Equals ("TelePortThing")) {
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            // The pickup is deactivated before the coroutine starts. The coroutine runs on this
            // component, so it is unaffected.
            StartCoroutine (TeleportFunction ());
        }
        if (collision.gameObject.tag.Equals ("GameComplete")) {
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            // Stores escape level 24 in preferences before the HUD completes the level.
            PreferenceManager.setEscapeLevel(24);
            hud.lvlComplete (true);
        }
        if (collision.gameObject.tag.Equals ("Lever")) {
            // Tilts the lever 20 degrees on X over one second, then turns on every active object
            // tagged "tunnel_Lights". turn_lights_on is called with 0.
            LeanTween.rotateX (collision.gameObject, 20, 1);
            Constants.is_lightsOn = true;
            GameObject[] GOs = GameObject.FindGameObjectsWithTag ("tunnel_Lights");
            for (int i = 0; i < GOs.Length; i++) {
                GOs [i].GetComponent<turnLightsOn> ().turn_lights_on (0);
            }
        }
        if (collision.gameObject.tag.Equals ("Gun")) {
            playSound (CollectSound);         
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            // The escape checkpoint object is activated only when the gun is picked up. Until
            // then, the exit cannot be reached through this trigger.
            EscapeCheckPoint.SetActive (true);
        }
        if (collision.gameObject.tag.Equals ("CCTVLight")) {
            // Only here is the alarmSound2 one-shot also gated by the cooldown. The enemy alert
            // below runs on every CCTV contact: runThreshold 50, chasing on, and weapon hitDamage
            // 5.
            if (!isAlarmSoundPlaying) {
                gameObject.GetComponent<AudioSource> ().PlayOneShot (alarmSound2);
                StartCoroutine (playSoundForAlarm ());
            }
            // FindGameObjectsWithTag returns only active objects, so enemies that are inactive
            // when the alarm fires keep their previous settings.
            GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
            if (GOs != null && GOs.Length > 0) {
                for (int i = 0; i < GOs.Length; i++) {
                    GOs [i].GetComponent<AIController> ().runThreshold = 50;
                    GOs [i].GetComponent<AIController> ().isNeedToChase = true;
                    GOs [i].GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = 5;
                }
            }
        }
        // Fences are ignored while the player is reviving. Without a card the touch deals 110
        // damage. With a card, from LaserCard or Uniform, the fence's blinking, mesh and light are
        // turned off, but its object stays active.
        if (collision.gameObject.tag.Equals ("LaserFence") && !Constants.is_player_revive) {
            if (!Constants.CardEquiped) {
                gameObject.GetComponent<HealthController> ().getHitWithDamage (110, 0, true);
                if (alarmSound2 != null) {//Vioaltion just to stop crash
                    gameObject.GetComponent<AudioSource> ().PlayOneShot (alarmSound2);
                }
                // Unlike the CCTV branch, alarmSound2 plays on every fence touch. Only the
                // seven-second alarm coroutine is gated by the flag.
                if (!isAlarmSoundPlaying) {
                    StartCoroutine (playSoundForAlarm ());
                }
            } else {
                collision.gameObject.GetComponent<DoneLaserBlinking> ().enabled = false;
                collision.gameObject.GetComponent<MeshRenderer> ().enabled = false;
                collision.gameObject.GetComponent<Light> ().enabled = false;
            }
        }
        if (collision.gameObject.tag.Equals ("InfraRedLight")) {
            Debug.Log ("Collide with  Infra red Light");
            // Infra-red damage of 3 applies only after the HUD reports that the mission has
            // started.
            if (GetComponent<StickManEscape> ().hud.missionStarted) {
                gameObject.GetComponent<HealthController> ().getHitWithDamage (3, 0, true);
            }
        }
        if (collision.gameObject.tag.Equals ("ElectricFence")) {
            // Deals 110 damage regardless of card or revive state.
            gameObject.GetComponent<HealthController> ().getHitWithDamage (110, 0, true);
        }
        if (collision.gameObject.tag.Equals ("SniperLight")) {
            if (alarmSound2 != null) {//Vioaltion just to stop crash
                gameObject.GetComponent<AudioSource> ().PlayOneShot (alarmSound2);
            }
            if (!isAlarmSoundPlaying) {
                StartCoroutine (playSoundForAlarm ());
            }
            // Same enemy alert as the CCTV branch, applied to all currently active enemies.
            GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
            if (GOs != null && GOs.Length > 0) {
                for (int i = 0; i < GOs.Length; i++) {
                    GOs [i].GetComponent<AIController> ().runThreshold = 50;
                    GOs [i].GetComponent<AIController> ().isNeedToChase = true;
                    GOs [i].GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = 5;
                }
            }
        }
        if (collision.gameObject.tag.Equals ("SearchLight")) {
            if (alarmSound2 != null) {//Vioaltion just to stop crash
                gameObject.GetComponent<AudioSource> ().PlayOneShot (alarmSound2);
            }
            if (!isAlarmSoundPlaying) {
                StartCoroutine (playSoundForAlarm ());
            }
            // SearchLightFunctionality disables the joystick, shows the detail panel after one
            // second and pauses after another second. The game is therefore paused about two
            // seconds after contact.
            StartCoroutine (SearchLightFunctionality ());
            EquipPanel.MoveToPostion (1);
            // Disabling the search light's collider makes this branch fire only once per light.
            collision.collider.enabled = false;

        }

        if (collision.gameObject.tag.Equals ("ComputerRoom")) {
            playSound (ComputerOffSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // Deactivating every CCTV light stops the CCTV alarm branch from being reached. The
            // computer-room object stays active, so re-entering it replays the sound and effect.
            GameObject[] CCTV_Lights = GameObject.FindGameObjectsWithTag ("CCTVLight");
            foreach (GameObject CCTV_Light in CCTV_Lights)
                CCTV_Light.SetActive (false);
        }
        if (collision.gameObject.tag.Equals ("Uniform")) {
            playSound (CollectSound);
            collision.gameObject.SetActive (false);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // The uniform swaps the player's material and sets CardEquiped, so laser fences are
            // switched off on touch from then on.
            PLayerMesh.material = policemanmat;
            Constants.CardEquiped = true;
            GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
            if (GOs != null && GOs.Length > 0) {
                for (int i = 0; i < GOs.Length; i++) {
                    // A threshold of 0 with line of sight cleared is the opposite of the alarm
                    // settings, which use 50.
                    GOs [i].GetComponent<AIController> ().runThreshold = 0;
                    GOs [i].GetComponent<AIController> ().isNeedToChase = true;
                    GOs [i].GetComponent<AIController> ().lineofsight = null;
                }
            }
        }
        if (collision.gameObject.tag.Equals ("LaserCard")) {
            playSound (CollectSound);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive (false);
            CardButton.SetActive (true);
            Constants.CardEquiped = true;
        }

        if (collision.gameObject.tag.Equals ("GasCylinder")) {
            playSound (CollectSound);
            collision.gameObject.SetActive (false);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // The cylinder and time bomb pickups only show HUD icons. They set no Constants flag.
            CylinderIcon.SetActive (true);
        }
        if (collision.gameObject.tag.Equals ("TimeBomb")) {
            playSound (CollectSound);
            collision.gameObject.SetActive (false);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            TimeBombIcon.SetActive (true);
        }

        if (collision.gameObject.tag.Equals ("Knife")) {
            playSound (CollectSound);
            collision.gameObject.SetActive (false);
            Instantiate (HolyEffect, new Vector3 (collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // Activates the knife model. The Bat pickup hides it again.
            knife.SetActive (true);
        }
    }
        
    IEnumerator SearchLightFunctionality(){
        // The joystick is disabled before the one-second wait, so the player cannot move while the
        // detail panel comes in.
        FindObjectOfType<CNJoystick> ().Disable ();
        yield return new WaitForSeconds (1f);
        SearchLightDetailPanel.MoveToPostion (0);
        StartCoroutine (PauseGame ());
    }

    /// <summary>
    /// Plays the "Drink" animation, fades after two seconds and moves the player to
    /// finalcheckpointposition. The NavMeshAgent is disabled during the move so it does not
    /// override the direct position write, and it is enabled again three seconds later.
    /// </summary>
    IEnumerator TeleportFunction() {
        gameObject.GetComponent<Animator> ().SetTrigger ("Drink");  
        yield return new WaitForSeconds (2f);
        FadeIn.SetActive (true);
        gameObject.GetComponent<NavMeshAgent> ().enabled = false;
        gameObject.transform.position = finalcheckpointposition.position;
        yield return new WaitForSeconds (3f);
        gameObject.GetComponent<NavMeshAgent> ().enabled = true;       
    }

    IEnumerator playSoundForAlarm(){
        // When alarm_sound is assigned, this plays alarmSound and holds isAlarmSoundPlaying true
        // for seven seconds. The flag is cleared after the wait in either case.
        if (alarm_sound != null) {
            gameObject.GetComponent<AudioSource> ().PlayOneShot (alarmSound);
            isAlarmSoundPlaying = true;
        }
        yield return new WaitForSeconds (7f);
        isAlarmSoundPlaying = false;
    }
    IEnumerator PauseGame(){
        
        // Delays the pause by one second after it is requested.
        yield return new WaitForSeconds (1f);
        Methods.pauseGame ();
    }

    void cam_tutorial(){
        if (CameraTutorial) {
            GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().enabled = true;
        }

        CameraTutorial = false;
    }

    void EnemyKillTutorial1(){
        GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().EnemyKillTutorial1 ();
    }

    void JumpTutorial(){
        GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().JumpTutorial ();
    }

    void ResumeGame(){
        // Moves EquipPanel back to position 1 with the extra arguments false and 0, then resumes
        // the game before the optional camera tutorial is enabled.
        EquipPanel.MoveToPostion (1,false,0);
        Methods.resumeGame ();
        if (CameraTutorial) {
            GameObject.FindGameObjectWithTag ("CameraTutorial").GetComponent<tutorialScripts> ().enabled = true;
        }
        CameraTutorial = false;
    }

    /// <summary>
    /// Sets the run threshold of every active guard.
    /// </summary>
    void updateEnemiesThreshould(int threshold){
        GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
        // An empty result leaves nothing changed.
        if (GOs != null && GOs.Length > 0) {
            for (int i = 0; i < GOs.Length; i++) {
                GOs [i].GetComponent<AIController> ().runThreshold = threshold;
            }
        }
    }

    /// <summary>
    /// Continues from the search-light detail screen. It resumes the game and sets all active
    /// enemies chasing and alert. After twelve seconds it sends the player to the jail area and
    /// swaps the guards for the bribed one.
    /// </summary>
    IEnumerator OnDetailScreenContinue(){
        Strangling_button.SetActive (false);
        SearchLightDetailPanel.MoveToPostion(1);
        Methods.resumeGame ();
        GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
        if (GOs != null && GOs.Length > 0) {
            for (int i = 0; i < GOs.Length; i++) {
                GOs [i].GetComponent<AIController> ().isNeedToChase = true;
                GOs [i].GetComponent<AIController> ().isAlert = true;
            }
        }

        // The enemy array captured before this wait is reused below. Enemies activated during the
        // twelve seconds are not deactivated.
        yield return new WaitForSeconds(12f);
        FadeIn.SetActive (true);
        gameObject.GetComponent<NavMeshAgent> ().enabled = false;
        // The parent is moved to the jail position and the player is zeroed inside it, so the
        // player lands exactly on Level2playerJailPos facing the parent's direction.
        gameObject.transform.parent.transform.position = Level2playerJailPos.transform.position;
        gameObject.transform.localPosition = new Vector3 (0, 0, 0);
        gameObject.transform.localEulerAngles = new Vector3 (0, 0, 0);
        FindObjectOfType<NewGuidingArrow>().transform.localPosition = new Vector3 (0.18f,1.9f,0f);
        FindObjectOfType<Follow>().transform.localEulerAngles = new Vector3 (0,0,0);
        // The camera takes the jail camera marker's local position rather than its world position.
        FindObjectOfType<CameraFollowExample>().transform.localPosition = Level2JailCameraPos.transform.localPosition;
        BribeButton.SetActive (true);
        if (GOs != null && GOs.Length > 0) {
            for (int i = 0; i < GOs.Length; i++) {
                GOs [i].SetActive (false);
            }
        }
        // Every guard from the captured array is now inactive, and only BribedEnemy is active. The
        // bribe button shown above is the remaining way forward.
        BribedEnemy.SetActive (true);
        yield return new WaitForSeconds (1f);
        // Waits one second before re-enabling the agent, the same pattern as TeleportFunction.
        gameObject.GetComponent<NavMeshAgent> ().enabled = true;
    }
    void hideKey(){
       
    }

    /// <summary>
    /// Shows SecondCamera for two seconds, deactivates every active laser fence and sounds the
    /// alarm unless it is already playing. Two seconds later it hides the camera and alerts all
    /// active enemies.
    /// </summary>
    IEnumerator remove_laser_fence(){
        SecondCamera.SetActive (true);
        yield return new WaitForSeconds (2);
        GameObject[] gos = GameObject.FindGameObjectsWithTag ("LaserFence");
        foreach (GameObject Go in gos) {
            Go.SetActive (false);
        }
        if (!isAlarmSoundPlaying) {
            alarm_sound2.Play ();
            StartCoroutine (playSoundForAlarm ());
        }
        yield return new WaitForSeconds (2);
        SecondCamera.SetActive (false);
        GameObject[] GOs = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
        if (GOs != null && GOs.Length > 0) {
            for (int i = 0; i < GOs.Length; i++) {
                GOs [i].GetComponent<AIController> ().runThreshold = 50;
                GOs [i].GetComponent<AIController> ().isNeedToChase = true;
                GOs [i].GetComponent<AttackAnimationEventReciever> ().weapon.hitDamage = 5;
            }
        }
    }

    void HideCashText(){
        // Resets the popup to its fixed start position and hides it. Runs when the hint tween
        // completes, so the next popup starts from the same place.
        HealthPowerUp.gameObject.transform.localPosition = new Vector3 (-43.9f,5616,9.82f);
        HealthPowerUp.gameObject.SetActive (false);
    }

}
