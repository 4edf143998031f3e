// The game scene, built in code from the game's own scripts as the engine would load it from a scene
// file: objects, tags, the values set in the inspector and the events wired there. Art is blank: a
// sprite is only its name.
using StandIn;
using UnityEngine;

namespace Example
{
	public class Scene
	{
		public GameScript gameScript;
		public PlayerProperties player;
		public EnemyGenerator generator;
		public StageControl stage;
		public EnemyController[] enemies = new EnemyController[5];
		public MyNGUIAnimation blood;
		public HandController hand;
		public GameObject crosshair;
		public ShootText shootText;
		public ContinousShotText streakText;
		public GameObject grenadePrefab;
		public DialogHelp dialog;
		public FadeScript fade;
		public LevelScript[] tiles = new LevelScript[5];
		public UIPopupList languages;

		public static Scene Build()
		{
			Host.NewScene();
			// Screen and UI root are both 1280 by 720, and the tests treat screen point (640, 360)
			// as the centre.
			Screen.width = 1280;
			Screen.height = 720;
			Scene s = new Scene();
			UIRoot root = Make("UI Root", null).AddComponent<UIRoot>();
			root.manualWidth = 1280;
			root.manualHeight = 720;

			GameObject sound = Make("SoundManager", null);
			sound.AddComponent<AudioSource>();
			sound.AddComponent<SoundManager>();

			// The stage, zoomed by the aim, holds the enemies, a cloud and the blood splash.
			GameObject stage = Make("Stage", root.transform, 0, 0, "Stage");
			s.stage = stage.AddComponent<StageControl>();
			// shakeAmount 10 gives the ±10 offsets the stage shake test expects.
			s.stage.shakeDelay = 0.05f;
			s.stage.shakeAmount = 10;
			GameObject group = Make("EnemyGroup", stage.transform, 0, 0, "EnemyGroup");
			GameObject bloodObject = Make("Blood", stage.transform);
			bloodObject.AddComponent<UISprite>();
			s.blood = bloodObject.AddComponent<MyNGUIAnimation>();
			s.blood.spriteName = new[] { "blood1", "blood2", "blood3" };
			s.blood.frameRate = 0.05f;
			// The splash stays hidden until a hit shows it.
			bloodObject.SetActive(false);
			// Index 3 gets id 6, the enemy the tests expect to move between shots.
			int[] ids = { 1, 2, 3, 6, 9 };
			for (int i = 0; i < 5; i++) s.enemies[i] = MakeEnemy(group.transform, i, ids[i], bloodObject);
			GameObject cloudObject = Make("Cloud", stage.transform, -800, 300);
			TweenPosition drift = cloudObject.AddComponent<TweenPosition>();
			drift.from = new Vector3(-800, 300, 0);
			drift.to = new Vector3(800, 300, 0);
			drift.duration = 60;
			Cloud cloud = cloudObject.AddComponent<Cloud>();
			// When the 60-second drift ends, the cloud's reset is called.
			EventDelegate.Add(drift.onFinished, cloud.reset);

			// The hand, with the spent shell it drops, and the crosshair shown instead while aiming.
			GameObject handObject = Make("Hand", root.transform, 0, -250);
			handObject.AddComponent<UISprite>().spriteName = "hand_idle";
			s.hand = handObject.AddComponent<HandController>();
			// The order is left, right, top, bottom, so the hand stays within x −400..400 and y
			// −360..−100.
			s.hand.boundaryLeftRighTopBot = new float[] { -400, 400, -100, -360 };
			s.hand.frameRate = 0.05f;
			s.hand.handRoateSpeed = 2;
			s.hand.shootSpriteName = new[] { "hand_shoot1", "hand_shoot2" };
			s.hand.idleSpriteName = "hand_idle";
			s.hand.bulletSpawn = Make("BulletSpawn", handObject.transform, -60, 40).transform;
			GameObject shell = Make("Shell", null);
			shell.AddComponent<Rigidbody2D>();
			Bullet bullet = shell.AddComponent<Bullet>();
			bullet.rotateSpeed = 90;
			bullet.throwForce = new Vector2(150, 300);
			bullet.soundShellDrop = new AudioClip("shell_drop");
			Host.MakePrefab(shell);
			s.hand.bulletPrefab = shell;
			s.crosshair = Make("Crosshair", root.transform);
			s.crosshair.AddComponent<UISprite>().spriteName = "crosshair";

			GameObject game = Make("GameScript", null, 0, 0, "GameScript");
			s.player = game.AddComponent<PlayerProperties>();
			s.player.attackDamage = Constant.PLAYER_BASE_ATTACK;
			s.gameScript = game.AddComponent<GameScript>();
			s.gameScript.playerHand = handObject;
			s.gameScript.aimImage = s.crosshair;
			s.gameScript.root = root;
			// Aiming zooms the stage 2 times. Its position stays within x ±1000 and y ±600, so a
			// tap at a screen corner clamps to (1000, 600).
			s.gameScript.zoomLevelX = 2;
			s.gameScript.boundaryLeftRighTopBot = new float[] { -1000, 1000, 600, -600 };
			// Points per zone. The tests find the score set by the zone of the killing shot.
			s.gameScript.headShotScore = 30;
			s.gameScript.bodyShotScore = 20;
			s.gameScript.footShotScore = 10;
			s.generator = game.AddComponent<EnemyGenerator>();
			// One enemy every 3 seconds, never more than 3 active at once.
			s.generator.timeAddNewEnemy = 3;
			s.generator.maxEnemyCount = 3;

			// Hit label and streak label.
			GameObject hitLabel = MakeLabel("ShootText", root.transform, "ShootText");
			hitLabel.AddComponent<UISprite>();
			s.shootText = hitLabel.AddComponent<ShootText>();
			GameObject streakLabel = MakeLabel("ContinousShot", root.transform, "CShot");
			streakLabel.AddComponent<UILabel>();
			s.streakText = streakLabel.AddComponent<ContinousShotText>();

			GameObject explosion = Make("Explosion", null);
			explosion.AddComponent<Explosion>();
			Host.MakePrefab(explosion);
			s.grenadePrefab = Make("Grenade", null);
			s.grenadePrefab.AddComponent<Rigidbody2D>();
			Grenade grenade = s.grenadePrefab.AddComponent<Grenade>();
			grenade.rotateSpeed = 360;
			grenade.throwForce = new Vector2(0, 500);
			grenade.soundExplode = new AudioClip("explode");
			grenade.explosionPrefab = explosion;
			Host.MakePrefab(s.grenadePrefab);

			GameObject help = Make("DialogHelp", root.transform);
			TweenPosition slide = help.AddComponent<TweenPosition>();
			// The dialog slides up from one screen height below in 0.3 seconds.
			slide.from = new Vector3(0, -720, 0);
			slide.duration = 0.3f;
			s.dialog = help.AddComponent<DialogHelp>();
			s.dialog.help1 = Make("Help1", help.transform);
			s.dialog.help2 = Make("Help2", help.transform);

			GameObject fade = Make("Fade", root.transform);
			fade.AddComponent<TweenAlpha>();
			s.fade = fade.AddComponent<FadeScript>();

			// Level-select screen: five tiles, each with a lock, a border and three stars.
			GameObject levels = Make("LevelSelect", root.transform);
			LevelSelectScript levelSelect = levels.AddComponent<LevelSelectScript>();
			for (int i = 0; i < 5; i++)
			{
				// Tiles sit 200 apart, from x −400 to 400.
				GameObject tile = Make("Level" + (i + 1), levels.transform, -400 + 200 * i, 0);
				tile.AddComponent<UIButton>();
				LevelScript level = tile.AddComponent<LevelScript>();
				level.id = i + 1;
				level.levelSelectScript = levelSelect;
				level.imgLock = Make("Lock", tile.transform);
				level.imgBorder = Make("Border", tile.transform);
				level.star1 = Make("Star1", tile.transform);
				level.star2 = Make("Star2", tile.transform);
				level.star3 = Make("Star3", tile.transform);
				s.tiles[i] = level;
			}

			// The popup's items are expected to equal this list.
			Localization.knownLanguages = new[] { "English", "Vietnamese", "French" };
			Localization.language = "English";
			GameObject popup = Make("Language", root.transform);
			s.languages = popup.AddComponent<UIPopupList>();
			popup.AddComponent<LanguageSelection>();
			return s;
		}

		static GameObject Make(string name, Transform parent, float x = 0, float y = 0, string tag = "Untagged")
		{
			GameObject go = new GameObject(name) { tag = tag };
			// false keeps local values, so the position below is relative to the parent.
			go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		// A label that pops in and fades out.
		static GameObject MakeLabel(string name, Transform parent, string tag)
		{
			GameObject label = Make(name, parent, 0, 0, tag);
			TweenAlpha alpha = label.AddComponent<TweenAlpha>();
			// Both tweens stay off until the label is shown, and alpha 0 keeps it invisible till
			// then.
			alpha.enabled = false;
			alpha.from = 1;
			alpha.to = 0;
			alpha.value = 0;
			alpha.duration = 0.5f;
			TweenScale pop = label.AddComponent<TweenScale>();
			pop.enabled = false;
			pop.to = new Vector3(1.5f, 1.5f, 1);
			pop.duration = 0.2f;
			return label;
		}

		// An inactive enemy standing on the stage, with hit zones for each pose.
		static EnemyController MakeEnemy(Transform group, int index, int id, GameObject blood)
		{
			string n = "Enemy" + (index + 1);
			// Enemies stand 240 apart from x −480, so index 2 is at 0, in line with the screen
			// centre.
			GameObject go = Make(n, group, -480 + 240 * index, -30);
			go.AddComponent<UISprite>();
			TweenAlpha fade = go.AddComponent<TweenAlpha>();
			// Once enabled, the fade runs from 1 to 0, and its end calls hidden, which leaves the
			// enemy inactive.
			fade.enabled = false;
			fade.from = 1;
			fade.to = 0;
			TweenScale grow = go.AddComponent<TweenScale>();
			grow.enabled = false;
			grow.duration = 0.5f;
			EnemyController e = go.AddComponent<EnemyController>();
			e.id = id;
			e.idleSpriteName = n + "_idle";
			e.shootSpriteName = new[] { n + "_shoot1", n + "_shoot2" };
			e.deadSpriteName = new[] { n + "_dead1", n + "_dead2", n + "_dead3" };
			e.movingSpriteName = new[] { n + "_move1", n + "_move2" };
			e.frameRate = 0.1f;
			e.soundDead = new[] { new AudioClip("dead1"), new AudioClip("dead2") };
			e.soundAk = new AudioClip("ak");
			e.soundPistol = new AudioClip("pistol");
			// With 400 health and 100 attack, one enemy shot takes the player from 5000 to 4900.
			e.maxhealth = 400;
			e.timeToShoot = 5;
			e.attack = 100;
			e.maxMoving = 2;
			e.bloodImage = blood;
			e.idleCollideCheck = Zones(go.transform, "Idle");
			e.shootCollideCheck = Zones(go.transform, "Shoot");
			e.movingCollideCheck = Zones(go.transform, "Moving");
			EventDelegate.Add(fade.onFinished, e.hidden);
			// The enemy stays inactive until the generator or a test makes it appear.
			go.SetActive(false);
			return e;
		}

		static GameObject Zones(Transform enemy, string pose)
		{
			// One set of zones per pose: idle, shoot and moving.
			GameObject set = Make(pose, enemy);
			// Head 60..100, body 0..60 and foot −60..0 above the enemy's origin. The bands only
			// touch at their edges.
			Zone(set.transform, "headShot", -20, 20, 60, 100);
			Zone(set.transform, "bodyShot", -30, 30, 0, 60);
			Zone(set.transform, "footShot", -25, 25, -60, 0);
			return set;
		}

		static void Zone(Transform set, string name, float left, float right, float bottom, float top)
		{
			PolygonCollider2D zone = Make(name, set).AddComponent<PolygonCollider2D>();
			// Corners run bottom-left, bottom-right, top-right, top-left.
			zone.points = new[] { new Vector2(left, bottom), new Vector2(right, bottom), new Vector2(right, top), new Vector2(left, top) };
		}
	}
}
