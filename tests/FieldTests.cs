using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The field: animals, the zone below it, particles and the tilt.</summary>
public class FieldTests : SceneTest {
	static Animal Make(int code) {
		GameObject go = (GameObject)Object.Instantiate(Scene.Prefab("animal"), Vector3.zero, Quaternion.identity);
		Animal a = go.GetComponent<Animal>();
		a.Create(code);
		Engine.Frame();
		return a;
	}

	[Fact]
	public void KindSetsTextureOffset() {
		Animal a = Make(110);
		Assert.Equal(10, a.animalKind);
		Assert.Equal(new Vector2(0.25f, 0.75f), a.renderer.material.mainTextureOffset);
	}

	[Fact]
	public void ItemCodesPickKinds() {
		Assert.Equal(18, Make(18).animalKind);
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(99).animalKind), k => Assert.True(k >= 17 && k <= 21 || k == 27));
		GM.nowEquipCard = 11;
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(99).animalKind), k => Assert.InRange(k, 17, 21));
		GM.gameMode = 4;
		Assert.All(Enumerable.Range(0, 60).Select(i => Make(0).animalKind), k => Assert.InRange(k, 0, 4));
	}

	[Fact]
	public void Kind99CyclesItsFrames() {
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
		Engine.Run(0.9f);
		Assert.Contains(p, Engine.objects);
		Engine.Run(0.2f);
		Assert.DoesNotContain(p, Engine.objects);
	}

	[Fact]
	public void TiltTurnsGravity() {
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Frame();
		Assert.Equal(2.232f, Physics.gravity.x, 0.01f);
		Assert.Equal(-2.660f, Physics.gravity.y, 0.01f);
		Assert.Equal(-19.696f, Physics.gravity.z, 0.01f);
	}
}
