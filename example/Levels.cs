// The menu and game levels, built in code from the scripts in src/ and wired as their scenes would wire them.
// Screen 480 x 800 pixels, 80 to a unit: x runs from -3 to 3 and y from -5 to 5.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder adds objects straight to the scene, so it is run only by Player.Load after the old
/// scene is cleared; the tests find objects by the names and tags set here.
/// </summary>
public static class Levels {
	public static void Register() {
		Application.levels["Menu"] = Menu;
		Application.levels["Game"] = Game;
	}

	static void Menu() {
		MainCamera();
		Make("SceneController", 0, 0).AddComponent<SceneController>();
		// The menu buttons are 3 by 1 flat colliders at y 1 and -1, pressed by their screen
		// position.
		Box<Collider2D>(Make("Game", 0, 1), 3, 1);
		Box<Collider2D>(Make("Exit", 0, -1), 3, 1);
	}

	static void Game() {
		MainCamera();
		// The aura rises from the bottom edge: height 1 at scale 1.
		GameObject aura = Make("Aura", 0, -5);
		aura.AddComponent<AuraController>();
		// Width 6 spans the screen; the bounds are this size times the transform's scale.
		aura.AddComponent<SpriteRenderer>().size = new Vector2(6, 1);

		GameObject shaman = Make("Shaman", 0, -3.5f);
		GameObject gameController = Make("GameController", 0, 0);
		GameController game = gameController.AddComponent<GameController>();
		game.aura = aura;
		game.shamanAnimator = shaman.AddComponent<Animator>();
		game.imagenGrande = Make("ImagenGrande", 0, 0).AddComponent<Image>();
		// Hidden and at alpha 0 until the game shows it.
		game.imagenGrande.enabled = false;
		game.imagenGrande.color = new Color(1, 1, 1, 0);
		ChamanController chaman = shaman.AddComponent<ChamanController>();
		chaman.aura = aura;
		chaman.gameController = gameController;
		// Box's type picks the flat or the 3D pass of the stub's contact and query code.
		Box<Collider>(shaman, 2.4f, 1);

		GameObject boss = Make("Boss", 0, 4);
		boss.AddComponent<BossDamage>().aura = aura;
		boss.AddComponent<Enemy>();
		boss.AddComponent<Animator>();
		// The boss box spans the full width and reaches down to y 3.25.
		Box<Collider>(boss, 6, 1.5f);

		// Prefabs stay out of the scene until cloned; the shots are found by the EnemyAttack tag.
		GameObject shot = Prefab("EnemyBall", "EnemyAttack");
		shot.AddComponent<EnemyBall>();
		Box<Collider>(shot, 0.4f, 0.4f);
		EnemyAttack attack = Make("EnemyAttack", 0, 0).AddComponent<EnemyAttack>();
		attack.enemyBall = shot;
		// Shot points 0.8 apart at y 2.8, below the boss's bottom edge.
		attack.positions = new[] { Make("ShotPoint", -0.8f, 2.8f).transform, Make("ShotPoint", 0, 2.8f).transform, Make("ShotPoint", 0.8f, 2.8f).transform };

		GameObject explode = Prefab("Explosion", "Untagged");
		explode.AddComponent<Autodestruir>();
		CreateBallEnergy create = Make("CreateBallEnergy", 0, 0).AddComponent<CreateBallEnergy>();
		create.ballEnergy = new[] { Orb("red", explode), Orb("blue", explode), Orb("yellow", explode) };

		GameObject comet = Prefab("Comet", "Comet");
		CometMovement movement = comet.AddComponent<CometMovement>();
		Box<Collider2D>(comet, 1.6f, 0.6f);
		// Made while the comet is at the origin, so these x values are offsets that clones keep,
		// putting the spheres 0.5 apart.
		movement.positions = new[] { Child(comet, "Position", -0.5f).transform, Child(comet, "Position", 0).transform, Child(comet, "Position", 0.5f).transform };
		movement.esferaColor = new[] { Prefab("RedSphere", "Untagged"), Prefab("BlueSphere", "Untagged"), Prefab("YellowSphere", "Untagged") };
		// No script moves the energy ball: its body starts it toward the boss.
		movement.energyBallMovil = Prefab("EnergyBall", "BallEnergy");
		// 3 units a second toward the boss at y 4; Player.Frame moves each body by velocity times
		// deltaTime.
		movement.energyBallMovil.AddComponent<Rigidbody>().velocity = new Vector3(0, 3, 0);
		Box<Collider>(movement.energyBallMovil, 0.5f, 0.5f);
		CometManager cometManager = Make("CometManager", 0, 0).AddComponent<CometManager>();
		cometManager.comet = comet;
		cometManager.positionLeft = Make("PositionLeft", -2.4f, 2).transform;
		cometManager.positionRight = Make("PositionRight", 2.4f, 2).transform;
		// A 1 by 10 flat strip just left of the screen's edge at x -3, spanning its height.
		Box<Collider2D>(Make("DestroyComets", -3.5f, 0), 1, 10).gameObject.AddComponent<DestroyComets>();

		for (int i = 0; i < 3; i++) {
			BongoColor color = (BongoColor)i;
			// Drums at x -2, 0 and 2, each named by its BongoColor, so a pattern value maps to a
			// drum by name.
			GameObject drum = Make(color.ToString(), i * 2 - 2, -4.5f);
			drum.AddComponent<BongoController>().color = color;
			Box<Collider>(drum, 1.2f, 0.8f);
		}

		Make("DragPower", 0, 0).AddComponent<DragPower>();
		Make("SoundManager", 0, 0).AddComponent<SoundManager>();
		for (int i = 1; i <= 3; i++) {
			Make("Sound" + i, 0, 0).AddComponent<AudioSource>();
		}
	}

	// An orb at rest: child 1 is the mask that grows.
	static GameObject Orb(string tag, GameObject explode) {
		GameObject orb = Prefab("Orb", tag);
		orb.AddComponent<BallEnergy>().efect_explode = explode;
		orb.AddComponent<Bounce>();
		orb.AddComponent<Rigidbody>();
		Box<Collider>(orb, 0.6f, 0.6f);
		orb.AddComponent<Animator>();
		// Added first so the mask lands at index 1.
		Child(orb, "Glow", 0);
		Child(orb, "Mask", 0).transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		return orb;
	}

	static void MainCamera() {
		GameObject camera = Make("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		// At z -10, a ray from ScreenPointToRay starts in front of every object at z 0 and runs
		// through them toward +z.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
	}

	static GameObject Make(string name, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Prefab(string name, string tag) {
		GameObject g = Make(name, 0, 0);
		g.tag = tag;
		g.prefab = true;
		return g;
	}

	static GameObject Child(GameObject parent, string name, float x) {
		GameObject g = Make(name, x, 0);
		g.transform.SetParent(parent.transform);
		return g;
	}

	static T Box<T>(GameObject g, float width, float height) where T : Collider, new() {
		T c = g.AddComponent<T>();
		c.size = new Vector3(width, height, 1);
		return c;
	}
}
