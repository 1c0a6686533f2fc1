/*
 * Creates animals from item codes and feeds them to the hole trigger, the trigger zone below the
 * field, particles and the tilt input, then checks the kinds, scores, timers and physics that
 * result. Make clones a prefab and calls Create(code). Catch sends OnTriggerEnter to the hole and
 * returns what was written to the console, so played sounds can be matched. Random kinds are
 * sampled 60 times and each result is checked against the allowed set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The field: animals, the zone below it, particles and the tilt.</summary>
public class FieldTests : SceneTest {
	[Fact]
	public void KindSetsTextureOffset() {
		Animal a = Make(110);
		Assert.Equal(10, a.animalKind);
		Assert.Equal(new Vector2(0.25f, 0.75f), a.renderer.material.mainTextureOffset);
	}

	[Fact]
	public void ItemCodesPickKinds() {
		Assert.Equal(18, Make(18).animalKind);
		// Code 99 picks a random item kind, 17 to 21, or the bomb, 27; with card 11 equipped the
		// bomb no longer appears.
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(99).animalKind), k => Assert.True(k >= 17 && k <= 21 || k == 27));
		GM.nowEquipCard = 11;
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(99).animalKind), k => Assert.InRange(k, 17, 21));
		Obj("gameController").SendMessage("gameStart");
		// After gameStart, code 0 yields the ordinary kinds 0 to 4.
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(0).animalKind), k => Assert.InRange(k, 0, 4));
	}

	[Fact]
	public void Kind99CyclesItsFrames() {
		// Kind 99 moves its frame counter forward over time. The loop records the highest
		// animalCount reached before the counter wraps back to 0 and expects it to equal
		// MAXANIMAL.
		Animal a = Make(199);
		Assert.Equal(new Vector2(0.375f, -0.625f), a.renderer.material.mainTextureOffset);
		Engine.Run(0.07f);
		Assert.Equal(1, a.animalCount);
		Assert.Equal(new Vector2(0.125f, 0.875f), a.renderer.material.mainTextureOffset);
		int most = 0;
		while (a.animalCount != 0) {
			most = System.Math.Max(most, a.animalCount);
			Engine.Frame();
		}
		Assert.Equal(GM.MAXANIMAL, most);
	}

	static string Catch(Animal a) {
		return Log(() => Obj("hollchecker").SendMessage("OnTriggerEnter", a.collider));
	}

	[Fact]
	public void HoleScoresRunsCombosAndTime() {
		Animal[] run = Enumerable.Range(0, 11).Select(i => Make(105)).ToArray();
		Animal big = Make(106, "bigAnimal");
		// Nothing scores before gameMode is 4.
		Catch(run[0]);
		Assert.Equal(0, GM.score);
		GM.gameMode = 4;
		GM.nowEquipCard = 4;
		GM.gamePlayTimer = 10;
		int before = Scene.Animals().Count;
		// Eleven catches in a row give 11 points and a best combo of 10, and they raise the timer
		// from 10 to 16.6.
		Assert.Contains("sound voice1", string.Concat(run.Select(Catch)));
		Assert.Equal(11, GM.score);
		Assert.Equal(10, GM.maxcombo);
		Assert.Equal("10", Get<UILabel>("comboLabel").text);
		Assert.Equal(16.6f, GM.gamePlayTimer, 0.001f);
		GM.gameMode = 0;
		// The frame after the run adds five animals: four item or bomb kinds, then one of kind 22.
		Engine.Frame();
		Assert.All(Scene.Animals().Skip(before).Take(4), a => Assert.True(a.animalKind >= 17 && a.animalKind <= 21 || a.animalKind == 27));
		Assert.Equal(22, Scene.Animals()[before + 4].animalKind);
		Assert.Equal(before + 5, Scene.Animals().Count);
		GM.gameMode = 4;
		GM.gamePlayTimer = 29.8f;
		// One plain catch and then the big animal take the score from 11 to 22. They also end the
		// combo and cap the timer at MAXTIME, which 29.8 would otherwise pass.
		Catch(Make(105));
		Catch(big);
		Assert.Equal(22, GM.score);
		Assert.Equal(0, GM.combo);
		Assert.Equal("22", Get<UILabel>("scoreLabel").text);
		Assert.Equal(GM.MAXTIME, GM.gamePlayTimer);
	}

	[Fact]
	public void HoleItemsAddTimeCountsAndBurst() {
		Animal[] items = new[] { 17, 17, 18, 20, 21, 22, 19 }.Select(k => Make(k)).ToArray();
		GM.gameMode = 4;
		GM.gamePlayTimer = 20;
		// Kind 17 adds 8 seconds (20 to 28), and a second one stops at MAXTIME. Kinds 18, 20, 21
		// and 22 each add one to their own item counter.
		Assert.Contains("sound voice3", Catch(items[0]));
		Assert.Equal(28, GM.gamePlayTimer);
		Catch(items[1]);
		Assert.Equal(GM.MAXTIME, GM.gamePlayTimer);
		foreach (Animal a in items.Skip(2).Take(4)) Catch(a);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { GM.itemNumber1count, GM.itemNumber2count, GM.itemNumber3count, GM.itemNumber4count });
		int before = Scene.Animals().Count;
		// Kind 19 adds five animals, and none of the items adds to the score.
		Assert.Contains("sound voice0", Catch(items[6]));
		Assert.Equal(before + 5, Scene.Animals().Count);
		Assert.Equal(0, GM.score);
	}

	[Fact]
	public void BombShrinksAnimalsNotItems() {
		Animal a = Make(105), item = Make(18), bomb = Make(27);
		GM.gameMode = 4;
		GM.gamePlayTimer = 20;
		// The bomb freezes ordinary animals by disabling their colliders and putting their bodies
		// to sleep, and it leaves items and the bomb itself alone.
		Catch(bomb);
		Assert.False(a.collider.enabled);
		Assert.True(a.rigidbody.sleeping);
		Assert.Equal(new Vector2(0.625f, 0.375f), a.renderer.material.mainTextureOffset);
		Assert.True(item.collider.enabled && bomb.collider.enabled);
		Engine.Run(0.05f);
		// The frozen animal first grows to 1.5 and has shrunk to 0.1 by 0.65 s, while the item
		// keeps scale 1.
		Assert.Equal(1.5f, a.transform.localScale.x, 0.001f);
		Engine.Run(0.6f);
		Assert.Equal(0.1f, a.transform.localScale.y, 0.001f);
		Assert.Equal(1f, item.transform.localScale.x);
	}

	[Fact]
	public void ZoneBelowRemovesWhatFalls() {
		Animal a = Make(0);
		Obj("Destroy").SendMessage("OnTriggerEnter", a.collider);
		Engine.Frame();
		Assert.DoesNotContain(a.gameObject, Engine.objects);
	}

	[Fact]
	public void SpentParticlesGo() {
		GameObject p = (GameObject)Object.Instantiate(Scene.Prefab("starParticle"), Vector3.zero, Quaternion.identity);
		// A star particle still exists at 0.9 s and is gone by 1.1 s.
		Engine.Run(0.9f);
		Assert.Contains(p, Engine.objects);
		Engine.Run(0.2f);
		Assert.DoesNotContain(p, Engine.objects);
	}

	[Fact]
	public void TiltTurnsGravity() {
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Frame();
		// With a tilt of 0.5 on x, the expected parts give a gravity of length 20: 2.232² + 2.660²
		// + 19.696² ≈ 400.
		Assert.Equal(2.232f, Physics.gravity.x, 0.01f);
		Assert.Equal(-2.660f, Physics.gravity.y, 0.01f);
		Assert.Equal(-19.696f, Physics.gravity.z, 0.01f);
	}
}
