/*
 * Tests single-purpose Unity components by adding them to bare GameObjects and stepping frames of
 * a fixed length. Scene.Clear and PrisonScene.Build set up each test's scene, and PlayerPrefs is
 * read by Start. Parallel test runs are turned off for the assembly, so tests do not overlap in
 * time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmallScriptTests {
	[Fact]
	public void WeaponDisplayShowsOnlyTheEquippedWeaponAndZeroLeavesThemAsTheyAre () {
		PrisonScene scene = PrisonScene.Build();
		// With ItemEquipped at 2, the expected result leaves only index 1 active, even though it
		// was switched off beforehand.
		PlayerPrefs.SetInt("ItemEquipped", 2);
		GameObject[] weapons = scene.weaponDisplay.GetComponent<Controller3DExample1>().weapons;
		weapons[1].SetActive(false);
		scene.Start();
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(weapons, w => w.activeSelf));

		// The pref is not set here, so this expects the zero case: the weapon switched off by hand
		// stays off and the others stay on.
		scene = PrisonScene.Build();
		weapons = scene.weaponDisplay.GetComponent<Controller3DExample1>().weapons;
		weapons[1].SetActive(false);
		scene.Start();
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(weapons, w => w.activeSelf));
	}

	[Fact]
	public void ExplosionShrinksByItsCurveThenIsRecycledAndResetsOnEnable () {
		Scene.Clear();
		var effect = new GameObject("Explosion");
		effect.SetActive(false);
		Explosion explosion = effect.AddComponent<Explosion>();
		explosion.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0.5f));
		explosion.duration = 1;
		effect.SetActive(true);
		// Three frames of 0.25 s put the effect three quarters of the way through its one-second
		// duration.
		Scene.Frames(3, 0.25f);
		Assert.Equal(0.75f, effect.transform.localScale.x, 3);
		// The total of 1.5 s is past the duration, so the effect is expected to deactivate itself.
		Scene.Frames(3, 0.25f);
		Assert.False(effect.activeSelf);
		effect.SetActive(true);
		Assert.Equal(Vector3.one, effect.transform.localScale);
	}

	[Fact]
	public void FadeInSpriteRisesOneUnitASecondAndStopsPastOne () {
		Scene.Clear();
		var go = new GameObject("Sprite");
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		go.AddComponent<FadeInSprite>();
		// Two frames of 0.25 s give 0.5 alpha, which is one unit per second.
		Scene.Frames(2, 0.25f);
		Assert.Equal(0.5f, sprite.color.a, 3);
		// Alpha climbs 0.75, 1.0, 1.25, and then stops, because the step taken at exactly 1 still
		// applies.
		Scene.Frames(10, 0.25f);
		Assert.Equal(1.25f, sprite.color.a, 3);
	}

	[Fact]
	public void FadeOutWaitsForFadeInThenFallsAtIntensityAndIsDestroyedAtZero () {
		Scene.Clear();
		var go = new GameObject("Text");
		TextMesh text = go.AddComponent<TextMesh>();
		FadeOutAndDestroy fade = go.AddComponent<FadeOutAndDestroy>();
		fade.intensity = 2;
		Scene.Frames(3, 0.25f);
		Assert.Equal(1f, text.color.a);
		fade.FadeIN();
		// At intensity 2, one frame of 0.25 s takes alpha from 1 to 0.5.
		Scene.Frame(0.25f);
		Assert.Equal(0.5f, text.color.a, 3);
		Scene.Frame(0.25f);
		Assert.True(go && text.color.a == 0);
		// The object counts as false once Unity has destroyed it.
		Scene.Frame(0.25f);
		Assert.True(!go && text.color.a == 0);
	}
}
