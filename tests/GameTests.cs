/*
 * Builds the levels of example/ through the stub engine and runs them frame by frame, then checks
 * the scales, positions, tags and static fields that the game scripts leave. Mouse and touch input
 * is given as screen pixels worked out from world positions. Load registers the levels, zeroes
 * CometMovement's pattern index, rebuilds the scene and runs one frame, so every Start has run
 * before a test acts. Run counts time in frames at 60 a second, and each timed check rests on that
 * count. Mouse and Touch each run one frame, because stub input lasts only the frame after it is
 * set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a level of example/ as the program does and runs its frames, with input fed as a user gives it.
public class GameTests {
	/// <summary>
	/// Mask growth in one frame at 0.4 a second; in the drum test, an orb of the touched colour
	/// gains twice this in the touch frame and the other orbs gain it once.
	/// </summary>
	const float Step = 0.4f / 60;

	static void Load(string level) {
		Levels.Register();
		// The index is static and outlives Player.Load, so a test left partway through a pattern
		// would skew the next one.
		CometMovement.indexPatron = 0;
		Player.Load(level);
		Player.Frame();
	}

	static void Run(float seconds) {
		// Run(1) is 60 frames and Run(0.5f) is 30; a fractional count rounds up through the <
		// test.
		for (int i = 0; i < seconds * 60; i++) Player.Frame();
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static float AuraHeight => Find("Aura").transform.localScale.y;
	static GameObject[] Orbs => new[] { "red", "blue", "yellow" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
	static float Mask(GameObject orb) => orb.transform.GetChild(1).localScale.x;
	/// <summary>
	/// Pattern values run 1 to 3 and drums are named by BongoColor, so value 2 names the drum of
	/// (BongoColor)1.
	/// </summary>
	static string[] Drums => CometMovement.patronColores.Select(value => ((BongoColor)(value - 1)).ToString()).ToArray();

	static void Mouse(Vector3 world, bool down) {
		Input.SetMouse(Camera.main.WorldToScreenPoint(world), down);
		Player.Frame();
	}

	static void Touch(string drum) {
		Input.BeginTouch(Camera.main.WorldToScreenPoint(Find(drum).transform.position));
		Player.Frame();
	}

	[Fact]
	public void AuraEasesOneStepUpAndBack() {
		Load("Game");
		Find("Aura").GetComponent<AuraController>().IncreaseSize();
		Run(1);
		Assert.Equal(1.1f, AuraHeight, 3);
		Find("Aura").GetComponent<AuraController>().ReduceSize();
		Run(1);
		Assert.Equal(1f, AuraHeight, 3);
	}

	[Fact]
	public void MenuButtonsLoadTheGameAndQuit() {
		Load("Menu");
		Mouse(Find("Game").transform.position, true);
		Mouse(Vector3.zero, false);
		Assert.NotNull(Find("Aura"));
		Load("Menu");
		Find("SceneController").SendMessage("ChangeScene", "Game");
		Player.Frame();
		Assert.NotNull(Find("Aura"));
		Load("Menu");
		Application.isQuitting = false;
		Mouse(Find("Exit").transform.position, true);
		Mouse(Vector3.zero, false);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void DrumsInTheCometsColoursRemoveItAndGrowTheirOrbs() {
		Load("Game");
		// By 3.1 s the first comet is in the scene, as the next test shows.
		Run(3.1f);
		Touch(Drums[0]);
		// Putting the comet on the DestroyComets strip removes it; a new comet is then made by
		// message, and its pattern starts again at index 0.
		GameObject.FindGameObjectWithTag("Comet").transform.position = Find("DestroyComets").transform.position;
		Player.Frame();
		Find("CometManager").SendMessage("CreateComet", null);
		Player.Frame();
		Assert.Equal(0, CometMovement.indexPatron);
		GameObject comet = GameObject.FindGameObjectWithTag("Comet");
		string[] drums = Drums;
		GameObject[] orbs = Orbs;
		float[] masks = orbs.Select(Mask).ToArray();
		Touch(drums[0]);
		for (int i = 0; i < orbs.Length; i++) {
			Assert.Equal(orbs[i].tag == drums[0].ToLower() ? 2 * Step : Step, Mask(orbs[i]) - masks[i], 4);
		}
		Touch(drums[1]);
		Vector3 at = comet.transform.position;
		Touch(drums[2]);
		// The third right drum destroys the comet and leaves the energy ball where the comet
		// stood.
		Assert.True(comet == null);
		Assert.Equal(at, GameObject.FindGameObjectWithTag("BallEnergy").transform.position);
	}

	[Fact]
	public void CometsArriveAfterThreeSecondsWithTheirPatternAndMoveLeft() {
		Load("Game");
		Run(2.9f);
		// No comet by 2.9 s, one by 3.1 s, still within 0.1 of its spawn x of 2.4.
		Assert.Null(GameObject.FindGameObjectWithTag("Comet"));
		Run(0.2f);
		GameObject comet = GameObject.FindGameObjectWithTag("Comet");
		Assert.InRange(comet.transform.position.x, 2.3f, 2.4f);
		for (int i = 0; i < 3; i++) {
			// Children 0 to 2 are the Position markers, so the spheres start at index 3, each
			// under a marker and 0.5 apart.
			Transform sphere = comet.transform.GetChild(3 + i);
			Assert.Equal(new[] { "Red", "Blue", "Yellow" }[CometMovement.patronColores[i] - 1] + "Sphere(Clone)", sphere.name);
			Assert.Equal(comet.transform.position.x - 0.5f + 0.5f * i, sphere.position.x, 3);
		}
		float x = comet.transform.position.x;
		Run(1);
		Assert.True(comet.transform.position.x < x);
		comet.transform.position = Find("DestroyComets").transform.position;
		Player.Frame();
		Assert.True(comet == null);
	}

	[Fact]
	public void FourOrbsLiveInTheBandUntilThePauseAndTheReloadClearsThem() {
		Load("Game");
		Run(0.5f);
		Assert.Equal(4, Orbs.Length);
		Assert.All(Orbs, orb => Assert.Equal(-2, orb.transform.position.y, 3));
		Assert.All(Orbs, orb => Assert.InRange(orb.transform.position.x, -1.8f, 2.04f));
		Find("CreateBallEnergy").SendMessage("OnPauseGame", null);
		UnityEngine.Object.Destroy(Orbs[0]);
		float mask = Mask(Orbs[0]);
		Run(0.5f);
		Assert.Equal(3, Orbs.Length);
		Assert.Equal(mask, Mask(Orbs[0]));
		GameObject[] orbs = Orbs;
		Find("CreateBallEnergy").SendMessage("OnReloadGame", null);
		Player.Frame();
		Assert.All(orbs, orb => Assert.True(orb == null));
		Run(0.5f);
		Assert.Equal(4, Orbs.Length);
	}

	[Fact]
	public void AnOrbGrowsToTheCapAndGoesAboutFiveSecondsLaterOrWhenItLeavesTheScreen() {
		Load("Game");
		Run(0.1f);
		GameObject orb = Orbs[0];
		// Growth stops by 4.4 s with the mask near 1.9; the orb is still there at 9.2 s and gone
		// by 9.5 s.
		Run(4.3f);
		Assert.False(orb.GetComponent<BallEnergy>().grow);
		Assert.InRange(Mask(orb), 1.902f, 1.91f);
		Run(4.8f);
		Assert.True(orb);
		Run(0.3f);
		Assert.True(orb == null);
		foreach (float y in new[] { 5.1f, -5.1f }) {
			orb = Orbs[0];
			orb.transform.position = new Vector3(0, y, 0);
			Player.Frame();
			Assert.True(orb == null);
		}
	}

	[Fact]
	public void ARestingOrbPressedAndReleasedAboveFliesUpAndBouncesOffTheSides() {
		Load("Game");
		Run(0.5f);
		foreach (GameObject resting in Orbs) resting.transform.position += new Vector3(0, 0, 1);
		Mouse(Orbs[0].transform.position, true);
		GameObject orb = Find("DragPower").GetComponent<DragPower>().itemSelected;
		Assert.True(orb.GetComponent<BallEnergy>().enableTrigger);
		// A release 5 units above throws the orb upward at over 10 units a second, with no z
		// speed.
		Mouse(orb.transform.position + new Vector3(0, 5, 0), false);
		Assert.True(orb.GetComponent<Rigidbody>().velocity.y > 10);
		Assert.Equal(0, orb.GetComponent<Rigidbody>().velocity.z);
		// At x 3.2 the orb is past the edge at 3, so its x speed flips from 5 to -5.
		orb.transform.position = new Vector3(3.2f, 0, 0);
		orb.GetComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
		Player.Frame();
		Assert.Equal(-5, orb.GetComponent<Rigidbody>().velocity.x);
	}

	[Fact]
	public void AMovingOrbCantBeGrabbed() {
		Load("Game");
		Run(0.5f);
		foreach (GameObject orb in Orbs) orb.GetComponent<Rigidbody>().velocity = new Vector3(0.1f, 0, 0);
		Mouse(Orbs[0].transform.position, true);
		Assert.Null(Find("DragPower").GetComponent<DragPower>().itemSelected);
		Mouse(Vector3.zero, false);
		Assert.All(Orbs, orb => Assert.False(orb.GetComponent<BallEnergy>().enableTrigger));
	}

	[Fact]
	public void AnOrbInTheBossGrowsTheAuraAndTheEnergyBallHurtsIt() {
		Load("Game");
		Run(3.1f);
		Orbs[0].transform.position = Find("Boss").transform.position;
		GameObject.FindGameObjectWithTag("Comet").GetComponent<CometMovement>().CreateMovilEnergyBall();
		Run(1);
		Assert.Equal(1.1f, AuraHeight, 3);
		Assert.Equal(95, Find("Boss").GetComponent<Enemy>().health);
	}

	[Fact]
	public void ShotsFallEachSecondFromFiveSecondsAndShrinkTheAura() {
		Load("Game");
		Run(4.9f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyAttack"));
		// The first shot comes between 4.9 s and 5.1 s, and a second one a second later.
		Run(0.2f);
		GameObject shot = GameObject.FindGameObjectWithTag("EnemyAttack");
		Run(1);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("EnemyAttack").Length);
		// At 0.05 a frame, a shot covers the 5.6 units from its bottom at 2.6 to the shaman's top
		// at -3 in 112 frames, so the first shot is gone by 7.1 s and the aura is down to 0.9.
		Run(1);
		Assert.True(shot == null);
		Assert.Equal(0.9f, AuraHeight, 3);
	}

	[Fact]
	public void OnlyAnArmedOrbDestroysAShotAndLeavesAnExplosionThatDestruirRemoves() {
		Load("Game");
		Run(5.1f);
		GameObject shot = GameObject.FindGameObjectWithTag("EnemyAttack");
		GameObject orb = Orbs[0];
		shot.transform.position = orb.transform.position;
		Player.Frame();
		Assert.True(shot && orb);
		// Moving apart drops the pair from the stub's contacts, so the next overlap is a new
		// contact and sends OnTriggerEnter again.
		shot.transform.position += new Vector3(0, 1, 0);
		Player.Frame();
		orb.GetComponent<BallEnergy>().enableTrigger = true;
		shot.transform.position = orb.transform.position;
		Player.Frame();
		Assert.True(shot == null && orb == null);
		GameObject explosion = Find("Explosion(Clone)");
		explosion.SendMessage("destruir", null);
		Player.Frame();
		Assert.True(explosion == null);
	}

	[Fact]
	public void KeysAAndSEaseTheAuraByTenths() {
		Load("Game");
		// A key lasts one frame, so each press is one step: A raises the height to 1.1, and the
		// two S presses on separate frames take it to 0.9.
		Input.PressKey(KeyCode.A);
		Run(1);
		Assert.Equal(1.1f, AuraHeight, 3);
		Input.PressKey(KeyCode.S);
		Player.Frame();
		Input.PressKey(KeyCode.S);
		Run(1);
		Assert.Equal(0.9f, AuraHeight, 3);
	}

	[Fact]
	public void AnAuraBelowHalfFadesInTheImagePausesEverythingAndReloadsSixSecondsLater() {
		Load("Game");
		Run(5.5f);
		// Six steps of a tenth take the height from 1 to 0.4, below half, before any shot has
		// landed at 5.5 s.
		for (int i = 0; i < 6; i++) Find("Aura").GetComponent<AuraController>().ReduceSize();
		Run(0.2f);
		UnityEngine.UI.Image image = Find("GameController").GetComponent<GameController>().imagenGrande;
		Assert.True(image.enabled);
		Assert.InRange(((Color32)image.color).a, 1, 20);
		Run(2.8f);
		// Three seconds after the fall everything is paused: the shot holds still, no shot or orb
		// is added and both animators are off.
		GameObject[] orbs = Orbs, shots = GameObject.FindGameObjectsWithTag("EnemyAttack");
		Vector3 shotAt = shots[0].transform.position;
		Run(1);
		Assert.Equal(shotAt, shots[0].transform.position);
		Assert.Equal(shots.Length, GameObject.FindGameObjectsWithTag("EnemyAttack").Length);
		Assert.True(Orbs.Length <= orbs.Length);
		Assert.False(Find("Boss").GetComponent<Animator>().enabled || Find("Shaman").GetComponent<Animator>().enabled);
		Run(5);
		Assert.All(orbs.Concat(shots), o => Assert.True(o == null));
		Assert.False(image.enabled);
		Assert.True(Find("Shaman").GetComponent<Animator>().enabled);
	}

	[Fact]
	public void AnAuraOverNinePointEightEndsTheRound() {
		Load("Game");
		// A size of 9.9 at scale 1 puts the height over 9.8 within one frame.
		Find("Aura").GetComponent<SpriteRenderer>().size = new Vector2(6, 9.9f);
		Player.Frame();
		Assert.False(Find("GameController").GetComponent<GameController>().juegoActivo);
	}

	[Fact]
	public void TheSpawnBandIsPinnedOnceTheAuraIsFiveOrMore() {
		Load("Game");
		Find("Aura").GetComponent<SpriteRenderer>().size = new Vector2(6, 9);
		for (int i = 0; i < 3; i++) {
			foreach (GameObject orb in Orbs) UnityEngine.Object.Destroy(orb);
			Run(0.5f);
			Assert.All(Orbs, orb => Assert.InRange(orb.transform.position.y, -2, 0.18f));
		}
	}

	[Fact]
	public void PlaySoundsPlayTheirSources() {
		Load("Game");
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		for (int i = 1; i <= 3; i++) Find("SoundManager").SendMessage("PlaySound" + i, null);
		Console.SetOut(console);
		Assert.Equal("Sound1 plays,Sound2 plays,Sound3 plays", string.Join(",", output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries)));
	}

	[Fact]
	public void PatternValuesRunFromOneToThreeAndAWrongColourIgnoresTouchesUntilTheNextComet() {
		for (int i = 0; i < 100; i++) {
			CometMovement.Initialize(3);
			Assert.All(CometMovement.patronColores, value => Assert.InRange(value, 1, 3));
		}
		CometMovement.patronColores = new[] { 1, 2, 3 };
		CometMovement.indexPatron = 0;
		BongoController drum = new GameObject("drum").AddComponent<BongoController>();
		drum.GenerateCombination(1);
		drum.GenerateCombination(3);
		Assert.False(CometMovement.correct);
		drum.GenerateCombination(1);
		// The index is back at 0, so the right 1 after a wrong touch did not count.
		Assert.Equal(0, CometMovement.indexPatron);
		CometMovement.Initialize(3);
		Assert.True(CometMovement.correct);
		CometMovement.patronColores = new[] { 1, 2, 3 };
		Assert.True(CometMovement.Verify(1) && CometMovement.Verify(2) && CometMovement.Verify(3) && CometMovement.VerifySuccess());
		Assert.Equal(0, CometMovement.indexPatron);
	}

	[Fact]
	public void CheckBoundsSeesOnlyCollidersOfTheMask() {
		Load("Game");
		Vector3 boss = Find("Boss").transform.position, edge = Find("DestroyComets").transform.position;
		Vector3 size = new Vector3(1, 1, 1);
		// Levels sets no layer, so the boss and the strip are on layer 0, inside mask 1 but not 1
		// << 8; each check reads false only where a collider of the mask is met.
		Assert.False(PhysicsEx.CheckBounds(boss, size, 1));
		Assert.True(PhysicsEx.CheckBounds(boss, size, 1 << 8));
		Assert.True(PhysicsEx.CheckBounds(new Vector3(0, 1, 0), size, 1));
		Assert.False(PhysicsEx.CheckBounds2D(edge, size, 1));
		Assert.True(PhysicsEx.CheckBounds2D(edge, size, 1 << 8));
		Assert.True(PhysicsEx.CheckBounds2D(Vector2.zero, size, 1));
	}
}
