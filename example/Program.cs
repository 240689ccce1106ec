/*
 * Drives level 1 from start to finish through the PrisonScene API and prints what the scripts did
 * at each step. It builds and starts the scene, waits for the level, then reports the mission, the
 * guards and the player. It presses play, pushes the stick, and then teleports the player onto
 * objects and triggers them: the key, the hints, a jump, the infra-red light, the laser card and
 * fence, and the escape checkpoint. Each step reads state that earlier steps set, so the order
 * holds.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the host's part for level 1. It builds the scene, loads the level, presses
/// play, moves the stick and sends the triggers a player would cause, printing what the scripts did.
/// </summary>
public static class Program {
	public static void Main () {
		PrisonScene scene = PrisonScene.Build().Start();
		Scene.Wait(1.1f);
		Console.WriteLine("Mission: " + scene.hud.missionText.text.Replace("\n", " / "));
		foreach (GameObject guard in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			Console.WriteLine("Guard " + guard.name + " at " + guard.transform.position + ", health " + guard.GetComponent<HealthController>().health);
		}
		// A UnityEngine.Object converts to false when it is null or destroyed, which picks between
		// parked and missing.
		Console.WriteLine("Player at " + scene.player.transform.position + ", golf cart " + (scene.controller.playerGolfCart ? "parked" : "missing"));

		// Calls HudScript.OnPlay, which starts the mission and turns on the guards, kids and wife
		// before the stick moves.
		scene.hud.SendMessage("OnPlay");
		scene.joystick.horizontal = 1;
		scene.joystick.vertical = 1;
		Scene.Wait(0.5f);
		Console.WriteLine("Stick pushed: Translate " + scene.animator.GetFloat("Translate") + ", State " + scene.animator.GetInteger("State") + ", facing " + scene.player.transform.eulerAngles);
		// Releases the stick and runs one frame before the pickups begin.
		scene.joystick.horizontal = scene.joystick.vertical = 0;
		Scene.Frame(0.02f);

		GameObject key = scene.Find("Key");
		scene.player.transform.position = key.transform.position;
		scene.Touch(key);
		Console.WriteLine("Key picked up: KeyEquipped " + Constants.KeyEquipped + ", key button shown " + scene.keyButton.activeSelf);

		scene.health.health = 90;
		GameObject hint = scene.Find("Hint");
		scene.Touch(hint);
		Console.WriteLine("Hint: " + scene.escape.EquipedText.text.Replace("\n", " / ") + "; health " + scene.health.health);
		Scene.Wait(1);
		scene.Touch(scene.hints[2].gameObject);
		Scene.Frame(0.02f);
		Console.Write("Jump hint: jump tutorial shown " + scene.jumpTutorial.activeSelf);
		scene.player.SendMessage("OnJump");
		Console.WriteLine(", after the jump " + scene.jumpTutorial.activeSelf);

		scene.Touch(scene.Find("InfraRedLight"));
		Console.WriteLine("Infra-red light after the mission started: health " + scene.health.health);

		GameObject laser = scene.Find("LaserFence");
		scene.player.transform.position = laser.transform.position;
		// The card is touched before the fence, so the fence meets a player who already holds it.
		scene.Touch(scene.Find("LaserCard"));
		scene.Touch(laser);
		Console.WriteLine("Laser fence with the card: fence light " + (laser.GetComponent<Light>().enabled ? "on" : "off") + ", health " + scene.health.health);

		scene.player.transform.position = scene.escapeCheckPoint.transform.position;
		scene.Touch(scene.escapeCheckPoint);
		Scene.Wait(0.1f);
		Console.WriteLine("Escape checkpoint reached: level complete " + scene.levelCompletePanel.activeSelf);
	}
}
