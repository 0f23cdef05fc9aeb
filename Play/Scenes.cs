// The scene and prefab layouts: each builds, in plain C#, the objects, components and field
// values that the game's scripts look up or bind, with placeholder sizes.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The fifteen enemy types; their order sets both the prefab registrations and each entry's
	/// cell in the danger list grid, five to a row.
	/// </summary>
	public static readonly string[] Dangers = {
		Define.ENEMY_PRICKLE, Define.ENEMY_ELECTRO, Define.ENEMY_BONE_SWORD, Define.ENEMY_JELLEE, Define.ENEMY_SHARKOO,
		Define.ENEMY_BLUE_BEAUTY, Define.ENEMY_BURST, Define.ENEMY_TWIN, Define.ENEMY_PIRAH, Define.ENEMY_HELIXCLOUD,
		Define.ENEMY_INVISIBLEH, Define.ENEMY_LOBSTO, Define.ENEMY_FATOPUS, Define.ENEMY_BULBEE, Define.ENEMY_KROJAW
	};

	/// <summary>
	/// Set by Root at the start of every scene build and read by the builder that follows, so each
	/// scene builder must call Root before it uses them; each new scene build replaces both.
	/// </summary>
	static GameObject game, ui;

	/// <summary>
	/// Must run before the first Host.Load, since it supplies the builder for every scene name and
	/// the factory for every prefab path.
	/// </summary>
	public static void Register ()
	{
		Host.RegisterScene (Define.SCENE_LOADING, Loading);
		Host.RegisterScene (Define.SCENE_MENU, Menu);
		Host.RegisterScene (Define.SCENE_OPTIONS, Options);
		Host.RegisterScene (Define.SCENE_CREDITS, Credits);
		Host.RegisterScene (Define.SCENE_RANK, TopScore);
		Host.RegisterScene (Define.SCENE_DANGERS, DangerList);
		Host.RegisterScene (Define.SCENE_GUIDE, Guide);
		Host.RegisterScene (Define.SCENE_MAIN, Main);
		// A foreach variable is fresh on each pass in C#, so each lambda builds its own enemy type
		// rather than the last one.
		foreach (var type in Dangers) Host.RegisterPrefab ("Prefabs/Main/Enemies/" + type, () => Enemy (type));
		Host.RegisterPrefab ("Prefabs/Main/Foods/Fish", () => Food<FishControl> ("Fish"));
		Host.RegisterPrefab ("Prefabs/Main/Foods/Squid", () => Food<SquidControl> ("Squid"));
		Host.RegisterPrefab ("Prefabs/Main/Foods/MilkBottle", () => Food<MilkBottleControl> ("MilkBottle"));
		Host.RegisterPrefab ("Prefabs/Main/Foods/GoldenDonut", () => Food<GoldenDonutControl> ("GoldenDonut"));
		Host.RegisterPrefab ("Prefabs/Main/BackgroundItems/Cloud", () => Item<CloudControl> ("Cloud", 2, 1));
		Host.RegisterPrefab ("Prefabs/Main/BackgroundItems/HiveShip", () => Item<HiveShipControl> ("HiveShip", 2, 1));
		Host.RegisterPrefab ("Prefabs/Main/BackgroundItems/FrontMoutain", () => Item<FrontMoutainControl> ("FrontMoutain", 4, 2));
		Host.RegisterPrefab ("Prefabs/Main/BackgroundItems/MiddleMoutain", () => Item<MiddleMoutainControl> ("MiddleMoutain", 4, 2.5f));
		Host.RegisterPrefab ("Prefabs/Main/BackgroundItems/BackMoutain", () => Item<BackMoutainControl> ("BackMoutain", 5, 3));
	}

	// ---- building blocks

	static GameObject Obj (string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		// The parent is set before the local position, so x and y are relative to the parent; a
		// null parent leaves a root object, and active false builds it hidden.
		var go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	/// <summary>The scene's root "Game" with its music, the main camera and the NGUI root.</summary>
	static void Root ()
	{
		game = Obj ("Game", null);
		// The root's music starts as soon as the scene is built.
		game.AddComponent<AudioSource> ().Play ();
		var cam = Obj ("Main Camera", game);
		// The MainCamera tag lets Camera.main find it; an orthographic size of 3.2 gives a view
		// 6.4 units tall.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ().orthographicSize = 3.2f;
		ui = Obj ("NGUI", game);
		// At this scale, NGUI positions written in pixels shrink a hundredfold, so a y of 280 sits
		// 2.8 units up.
		ui.transform.localScale = new Vector3 (0.01f, 0.01f, 1);
		ui.AddComponent<UIRoot> ();
		ui.AddComponent<FitScreen> ();
	}

	static UILabel Label (string name, GameObject parent, float x = 0, float y = 0)
	{
		return Obj (name, parent, x, y).AddComponent<UILabel> ();
	}

	static UISprite Sprite (string name, GameObject parent, string spriteName, bool active = true)
	{
		var sprite = Obj (name, parent, 0, 0, active).AddComponent<UISprite> ();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// The handler is bound by its method name on target, so the name must match a method of that
	/// script exactly.
	/// </summary>
	static MyButton Button (string name, GameObject parent, MonoBehaviour target, string method)
	{
		var button = Obj (name, parent).AddComponent<MyButton> ();
		button.onClick.Add (new EventDelegate (target, method));
		return button;
	}

	/// <summary>Gives every public AudioClip field a named clip.</summary>
	static void Sounds (MonoBehaviour script)
	{
		// Reflection gives every public AudioClip field of the script's type a clip named after
		// that field.
		foreach (var field in script.GetType ().GetFields ().Where (f => f.FieldType == typeof(AudioClip)))
			field.SetValue (script, new AudioClip (field.Name));
	}

	/// <summary>
	/// The renderer takes the full size and the optional collider 80% of it, so a 1.2 by 0.9 body
	/// gets a 0.96 by 0.72 collider.
	/// </summary>
	static void Body (GameObject go, float width, float height, bool collider = true)
	{
		go.AddComponent<Rigidbody2D> ();
		go.AddComponent<Renderer> ().size = new Vector2 (width, height);
		if (collider) go.AddComponent<Collider2D> ().size = new Vector2 (width * 0.8f, height * 0.8f);
	}

	static tk2dSpriteAnimationClip Clip (string name, int length, bool loop = false, params string[] events)
	{
		// Looping clips use Loop and all others play Once; the event strings pass through
		// unchanged.
		return new tk2dSpriteAnimationClip (name, length, loop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once, events);
	}

	static tk2dSpriteAnimator Animator (GameObject go, params tk2dSpriteAnimationClip[] clips)
	{
		var animator = go.AddComponent<tk2dSpriteAnimator> ();
		animator.Library = new tk2dSpriteAnimation (clips);
		// The first clip becomes the default, so at least one clip must be given, or clips[0]
		// throws.
		animator.DefaultClip = clips[0];
		return animator;
	}

	static T Tween<T> (GameObject go, float duration, bool enabled) where T : UITweener
	{
		var tween = go.AddComponent<T> ();
		tween.duration = duration;
		// Tweens built disabled stay idle until a script enables them.
		tween.enabled = enabled;
		return tween;
	}

	// ---- scenes

	static void Loading ()
	{
		Root ();
		var bar = Obj ("ProcessBar", ui);
		bar.AddComponent<UISlider> ();
		bar.AddComponent<ProcessBarUI> ().m_lable = Label ("Percent", bar);
		// The quit object is made only when none exists, and as a root outside Game, so loading
		// Loading again adds no second one.
		if (UnityEngine.Object.FindObjectOfType (typeof(QuitGame)) == null) Obj ("QuitGame", null).AddComponent<QuitGame> ();
	}

	static void Menu ()
	{
		Root ();
		var menu = game.AddComponent<MenuScene> ();
		// Each handler name is built from the button's name, so "Play" binds OnClickPlayBtn on the
		// MenuScene.
		foreach (var name in new[] { "Play", "Options", "Danger", "ClearData", "Guide" })
			Button (name, ui, menu, "OnClick" + name + "Btn");
	}

	static void Options ()
	{
		Root ();
		var options = game.AddComponent<OptionsScene> ();
		// Both buttons of an On/Off pair call the same handler.
		options.m_btn_SoundOn = Button ("SoundOn", ui, options, "OnClickSoundBtn").gameObject;
		options.m_btn_SoundOff = Button ("SoundOff", ui, options, "OnClickSoundBtn").gameObject;
		options.m_btn_MusicOn = Button ("MusicOn", ui, options, "OnClickMusicBtn").gameObject;
		options.m_btn_MusicOff = Button ("MusicOff", ui, options, "OnClickMusicBtn").gameObject;
		foreach (var name in new[] { "Exit", "Credits", "Top", "Rank" })
			Button (name, ui, options, "OnClick" + name + "Btn");
	}

	static void Credits ()
	{
		Root ();
		// global:: is needed because inside Scenes the name Credits means this method, not the
		// class; TopScore and Guide below are handled the same way.
		var credits = game.AddComponent<global::Credits> ();
		credits.m_Mid = Sprite ("CreditName", ui, "Credits_Name_0");
		// The credit name slides from x 600 to -600 over two seconds, and each finish calls
		// NextFrame.
		var tween = Tween<TweenPosition> (credits.m_Mid.gameObject, 2, true);
		tween.from = new Vector3 (600, 0);
		tween.to = new Vector3 (-600, 0);
		tween.onFinished.Add (new EventDelegate (credits, "NextFrame"));
		Button ("Exit", ui, credits, "OnClickExit");
	}

	static void TopScore ()
	{
		Root ();
		var top = game.AddComponent<global::TopScore> ();
		// Ten rows 50 apart run from y 225 down to -225 (i = 9 gives 225 - 450); TopScore.Start
		// fills exactly ten, so both arrays need at least ten labels.
		top.m_Scores = Enumerable.Range (0, 10).Select (i => Label ("Score" + i, ui, -200, 225 - 50 * i)).ToArray ();
		top.m_Dates = Enumerable.Range (0, 10).Select (i => Label ("Date" + i, ui, 100, 225 - 50 * i)).ToArray ();
		Button ("Exit", ui, top, "OnClickExitBtn");
	}

	static void DangerList ()
	{
		Root ();
		var scene = game.AddComponent<DangerScene> ();
		scene.m_Title = Label ("Title", ui, 0, 280);
		scene.m_Close = Sprite ("Close", ui, "Dangers_Close");
		scene.m_Close.gameObject.AddComponent<MyButton> ().onClick.Add (new EventDelegate (scene, "ClosePopup"));
		// A second camera carries the viewport, whose corners lie at ±500 by ±250.
		var viewport = Obj ("ListCamera", game).AddComponent<Camera> ().gameObject.AddComponent<UIViewport> ();
		viewport.topLeft = Obj ("TopLeft", ui, -500, 250).transform;
		viewport.bottomRight = Obj ("BottomRight", ui, 500, -250).transform;
		var list = Obj ("List", ui);
		for (int i = 0; i < Dangers.Length; i++) {
			// Five cells a row: i % 5 picks the column and i / 5 the row, so i = 7 sits at x 0, y
			// 0, and fifteen entries fill three rows.
			var button = Obj (Dangers[i], list, -400 + 200 * (i % 5), 150 - 150 * (i / 5));
			var danger = button.AddComponent<Danger_ButtonEvent> ();
			button.AddComponent<MyButton> ().onClick.Add (new EventDelegate (danger, "OnClickButton"));
			danger.m_Image = Sprite ("Image", button, "");
			danger.m_ButtonLabel = Label ("Name", button, 0, -60);
		}
		// The popup starts hidden.
		var popup = Obj ("Popup", ui, 0, 0, false).AddComponent<Danger_Popup> ();
		popup.m_Title_Popup = Label ("PopupTitle", popup.gameObject, 0, 250);
		popup.m_Info = Sprite ("Info", popup.gameObject, "Dangers_Info");
		// The info panel's scale tween starts from 0.1 and stays disabled until it is played.
		var tween = Tween<TweenScale> (popup.m_Info.gameObject, 0.3f, false);
		tween.from = new Vector3 (0.1f, 0.1f, 1);
		popup.m_Info_Image = Sprite ("InfoImage", popup.m_Info.gameObject, "");
		popup.m_Title_Label = Label ("Name", popup.m_Info.gameObject, 0, 150);
		popup.m_Info_Label = Label ("InfoText", popup.m_Info.gameObject, 0, -100);
		popup.m_Knock_Label = Label ("Knock", popup.m_Info.gameObject, 0, -150);
	}

	static void Guide ()
	{
		Root ();
		var guide = game.AddComponent<global::Guide> ();
		var scroll = Obj ("ScrollView", ui);
		guide.mScrollView = scroll.AddComponent<UIScrollView> ();
		// Pages sit 1136 apart in x inside the scroll view.
		var pages = Enumerable.Range (0, 3).Select (i => Obj ("Page" + (i + 1), scroll, 1136 * i, 0)).ToArray ();
		// Nine texts, three to a page: i = 4 goes to the second page at y 0.
		guide.mListLabel = Enumerable.Range (0, 9).Select (i => Label ("Text" + (i + 1), pages[i / 3], 0, 100 - 100 * (i % 3))).ToArray ();
		guide.mLableBtnNext1 = Label ("Label", Button ("Next", pages[0], guide, "OnClickNextBtn").gameObject);
		guide.mLableBtnNext2 = Label ("Label", Button ("Next", pages[1], guide, "OnClickNextBtn").gameObject);
		guide.mLableBtnBack2 = Label ("Label", Button ("Back", pages[1], guide, "OnClickBackBtn").gameObject);
		guide.mLableBtnBack3 = Label ("Label", Button ("Back", pages[2], guide, "OnClickBackBtn").gameObject);
		// The third page's forward button is kept whole as mContinue, and its label is also bound
		// as mLableBtnNext3.
		guide.mContinue = Button ("GoToGame", pages[2], guide, "OnClickGoToGameBtn");
		guide.mLableBtnNext3 = Label ("Label", guide.mContinue.gameObject);
		guide.mClose = Button ("BackToMenu", ui, guide, "OnClickBackToMenuBtn");
	}

	static void Main ()
	{
		Root ();
		var main = game.AddComponent<MainScene> ();
		main.background = Obj ("Background", game).AddComponent<tk2dSlicedSprite> ();

		var cat = Obj ("Cat", game);
		cat.AddComponent<AudioSource> ();
		Body (cat, 1.2f, 0.9f);
		// CatFly comes first, so it is the cat's default clip.
		Animator (cat, Clip ("CatFly", 4, true), Clip ("CatBoost", 4, true),
			Clip ("CatGlideUp", 5, false, "3:CatGlideUp_B"), Clip ("CatGlideDown", 5, false, "3:CatGlideDown_B"),
			Clip ("CatFlop", 5, false, "3:CatFlop_B"), Clip ("CatPurl", 5, false, "3:CatPurl_B"), Clip ("CatEat", 4),
			Clip ("CatShield", 30), Clip ("CatSpear", 10, false, "2:CatSpear_StartEffect"), Clip ("CatDieNormal", 5),
			Clip ("CatDieElectro", 5, false, "3:CatDieElectro"));
		var catControl = cat.AddComponent<CatControl> ();
		Sounds (catControl);
		catControl.effectAudio = Obj ("CatEffect", cat).AddComponent<AudioSource> ();
		// The spear effect starts hidden 1.3 units ahead of the cat; its renderer and collider
		// share one size, with none of Body's 80% shrink.
		var spear = Obj ("CatSpearEffect", cat, 1.3f, 0, false);
		Animator (spear, Clip ("CatSpear_Effect", 5, false, "4:CatSpear_Effect_End"));
		spear.AddComponent<Renderer> ().size = new Vector2 (1.6f, 1.4f);
		spear.AddComponent<Collider2D> ().size = new Vector2 (1.6f, 1.4f);
		spear.AddComponent<CatSpearEffectControl> ();
		// The cat is the target that receives the recognizer's drag messages.
		Obj ("Gestures", game).AddComponent<DragRecognizer> ().Target = cat;

		// Each manager is given its own empty container object as its parent.
		Obj ("EnemyManager", game).AddComponent<EnemyManager> ().parent = Obj ("Enemies", game).transform;
		Obj ("FoodManager", game).AddComponent<FoodManager> ().parent = Obj ("Foods", game).transform;
		Obj ("BackgroundItemManager", game).AddComponent<BackgroundItemManager> ().parent = Obj ("BackgroundItems", game).transform;

		var score = Label ("Score", ui, 0, 280);
		score.gameObject.AddComponent<ScoreControl> ();
		var power = Sprite ("Power", ui, "Main_PowerBar");
		power.width = 300;
		// The power bar is 300 wide and starts empty.
		power.fillAmount = 0;
		power.transform.localPosition = new Vector3 (-350, 280, 0);
		power.gameObject.AddComponent<AudioSource> ();
		var powerUI = power.gameObject.AddComponent<PowerUI> ();
		Sounds (powerUI);
		powerUI.activeIcon = Sprite ("PowerActive", power.gameObject, "Main_PowerActive").gameObject;
		// The shield and spear gauges sit at x 400 and 500, each with a ready overlay that starts
		// hidden.
		var shield = Charge<ShieldUI> ("Shield", 400);
		shield.activeUI = Sprite ("ShieldReady", shield.gameObject, "Main_ShieldReady", false).gameObject;
		var spearUI = Charge<SpearUI> ("Spear", 500);
		spearUI.activeUI = Sprite ("SpearReady", spearUI.gameObject, "Main_SpearReady", false).gameObject;

		// The pause panel starts hidden, while its Pause button is built under the NGUI root at
		// the top right, outside the panel.
		var pause = Obj ("PauseUI", ui, 0, 0, false);
		pause.AddComponent<AudioSource> ();
		var pauseUI = pause.AddComponent<PauseUI> ();
		Sounds (pauseUI);
		pauseUI.cat = Sprite ("PauseCat", pause, "Pause_Cat_01");
		pauseUI.m_btn_SoundOn = Button ("SoundOn", pause, pauseUI, "OnClickSoundBtn").gameObject;
		pauseUI.m_btn_SoundOff = Button ("SoundOff", pause, pauseUI, "OnClickSoundBtn").gameObject;
		pauseUI.m_btn_MusicOn = Button ("MusicOn", pause, pauseUI, "OnClickMusicBtn").gameObject;
		pauseUI.m_btn_MusicOff = Button ("MusicOff", pause, pauseUI, "OnClickMusicBtn").gameObject;
		foreach (var name in new[] { "Resume", "Home", "Options" })
			Button (name, pause, pauseUI, "OnClick" + name + "Btn");
		var pauseButton = Button ("Pause", ui, pauseUI, "OnClickPauseBtn");
		pauseButton.transform.localPosition = new Vector3 (520, 280, 0);

		var over = Obj ("GameOverUI", ui, 0, 0, false);
		over.AddComponent<AudioSource> ();
		var gameOver = over.AddComponent<GameOverUI> ();
		Sounds (gameOver);
		gameOver.m_Ads = Obj ("Ads", over);
		gameOver.m_QuestionLabel = Label ("Question", gameOver.m_Ads, 0, 200);
		gameOver.m_Time = Label ("Time", gameOver.m_Ads, 0, 150);
		// The View button's label is bound as m_ViewAd.
		gameOver.m_ViewAd = Label ("ViewAd", Button ("View", gameOver.m_Ads, gameOver, "OnClickViewBtn").gameObject);
		gameOver.m_Cat = Sprite ("GameOverCat", over, "GameOver_Cat").transform;
		var reborn = Obj ("Reborn", ui, 0, 0, false);
		reborn.AddComponent<Reborn> ().m_Title = Label ("RebornTitle", reborn);

		var end = Obj ("EndGameUI", ui, 0, 0, false).AddComponent<EndGameUI> ();
		// The in-play widgets: score, power bar, both gauges and the Pause button.
		end.uiList = new[] { score.transform, power.transform, shield.transform, spearUI.transform, pauseButton.transform };
		foreach (var name in new[] { "Options", "Danger", "Home", "Back" })
			Button (name, end.gameObject, end, "OnClick" + name + "Btn");
		var scoreUI = Obj ("ScoreUI", end.gameObject).AddComponent<ScoreUI> ();
		scoreUI.m_TitleLabelNomal = Label ("Title", scoreUI.gameObject, 0, 150);
		// The normal title and the best title share one position.
		scoreUI.m_TitleLabeBest = Label ("BestTitle", scoreUI.gameObject, 0, 150);
		scoreUI.m_Best = Sprite ("Best", scoreUI.gameObject, "EndGame_Best");
		scoreUI.m_Score = Label ("EndScore", scoreUI.gameObject);
		scoreUI.m_Question = Label ("Question", scoreUI.gameObject, 0, -100);
		Button ("Twitter", scoreUI.gameObject, scoreUI, "OnClickTwitterBtn");
		Button ("Facebook", scoreUI.gameObject, scoreUI, "OnClickFacebookBtn");
		var unlock = Obj ("UnlockUI", end.gameObject).AddComponent<UnlockUI> ();
		unlock.m_TitleLabel = Label ("UnlockTitle", unlock.gameObject, 0, 150);
		// The grid's cell height matches the 100-unit spacing of its rows, and every row starts
		// hidden.
		unlock.m_ListUnlock = Obj ("Grid", unlock.gameObject, 0, 80).AddComponent<UIGrid> ();
		unlock.m_ListUnlock.cellHeight = 100;
		for (int row = 0; row < 3; row++) {
			var line = Obj ("Row" + row, unlock.m_ListUnlock.gameObject, 0, -100 * row, false);
			for (int slot = 0; slot < 4; slot++) {
				// Three rows of four slots give twelve, spread from x -150 to 150; each slot's
				// three children keep these exact names.
				var item = Obj ("Slot" + slot, line, -150 + 100 * slot, 0);
				Label ("UILabel", item, 0, -40);
				Sprite ("UISlicedSprite", item, "EndGame_UnlockItem_02");
				Sprite ("UISprite", item, "");
			}
		}

		var warning = Obj ("EnemyWarning", ui, 0, 0, false).AddComponent<EnemyWarningUI> ();
		warning.messageUI = Label ("Warning", warning.gameObject);
		warning.m_Image_Waring = Sprite ("WarningImage", warning.gameObject, "");
		// Two disabled tweens on the warning: scale from 0.5 and alpha from 0.
		Tween<TweenScale> (warning.gameObject, 0.3f, false).from = new Vector3 (0.5f, 0.5f, 1);
		Tween<TweenAlpha> (warning.gameObject, 0.3f, false).from = 0;
	}

	/// <summary>
	/// The sprite name is "Main_" plus the name, so "Shield" gives "Main_Shield"; each gauge starts
	/// empty at y -250.
	/// </summary>
	static T Charge<T> (string name, float x) where T : MonoBehaviour
	{
		var sprite = Sprite (name, ui, "Main_" + name);
		sprite.fillAmount = 0;
		sprite.transform.localPosition = new Vector3 (x, -250, 0);
		return sprite.gameObject.AddComponent<T> ();
	}

	// ---- prefabs

	static GameObject Enemy (string type)
	{
		// The three group types become several members at the listed y offsets; every other type
		// is one body.
		switch (type) {
		case Define.ENEMY_TWIN:
			return Group<TwinGroupControl, TwinControl> (type, 0, 0.9f);
		case Define.ENEMY_PIRAH:
			return Group<PirahGroupControl, PirahControl> (type, -0.9f, 0, 0.9f);
		case Define.ENEMY_HELIXCLOUD:
			return Group<HelixcloudGroupControl, HelixcloudControl> (type, -0.7f, 0, 0.7f);
		}
		var go = new GameObject (type);
		go.tag = Define.TAG_ENEMY;
		go.AddComponent<AudioSource> ();
		// Krojaw is 2.4, Fatopus 1.6 and all others 1.2; Body adds no collider here, since each
		// type adds its own.
		float size = type == Define.ENEMY_KROJAW ? 2.4f : type == Define.ENEMY_FATOPUS ? 1.6f : 1.2f;
		Body (go, size, size, false);
		switch (type) {
		case Define.ENEMY_BONE_SWORD:
			Animator (go, Clip (type, 8, false, "4:BoneSword_Back"));
			var sword = go.AddComponent<BoneSwordControl> ();
			// These cases return early, so their two named colliders replace the default one added
			// at the end.
			sword.normalCollider = Collider (go, 1, 1, 0, false);
			sword.extendCollider = Collider (go, 2.2f, 0.6f, -0.6f, true);
			return go;
		case Define.ENEMY_BURST:
			Animator (go, Clip (type, 8, true, "3:Burst_Out", "6:Burst_In"));
			var burst = go.AddComponent<BurstControl> ();
			burst.normalCollider = Collider (go, 1, 1, 0, true);
			burst.extendCollider = Collider (go, 1.8f, 1.8f, 0, false);
			return go;
		case Define.ENEMY_LOBSTO:
			Animator (go, Clip (type, 6, true, "2:Lobsto_Left", "5:Lobsto_Right"));
			var lobsto = go.AddComponent<LobstoControl> ();
			lobsto.rightHandCollider = Collider (go, 1, 0.6f, 0.3f, true);
			lobsto.leftHandCollider = Collider (go, 1, 0.6f, -0.3f, false);
			return go;
		case Define.ENEMY_BULBEE:
			Animator (go, Clip (type, 8, true, "1:Bulbee_Effect_Small", "3:Bulbee_Effect_Large", "5:Bulbee_Effect_Large_Alpha", "7:Bulbee_Effect_Off"));
			var effect = Obj ("BulbeeEffect", go);
			effect.AddComponent<Renderer> ().enabled = false;
			go.AddComponent<BulbeeControl> ().effectSprite = effect.AddComponent<tk2dSprite> ();
			// Break rather than return, so these cases still get the default collider below.
			break;
		case Define.ENEMY_KROJAW:
			Animator (go, Clip (type, 4, true), Clip ("Krojaw_CatchCat", 4, true));
			go.AddComponent<KrojawControl> ();
			break;
		case Define.ENEMY_SHARKOO:
			var warning = Obj ("SharkooWarning", go, -1.5f, 0, false);
			warning.AddComponent<Renderer> ();
			go.AddComponent<SharkooControl> ().warning = warning;
			break;
		default:
			// The control type is found by name in the assembly of EnemyControl: the type string
			// plus "Control".
			go.AddComponent (typeof(EnemyControl).Assembly.GetType (type + "Control"));
			break;
		}
		// The default collider is 80% of the body, so 1.2 gives 0.96.
		Collider (go, size * 0.8f, size * 0.8f, 0, true);
		return go;
	}

	static Collider2D Collider (GameObject go, float width, float height, float y, bool enabled)
	{
		var collider = go.AddComponent<Collider2D> ();
		collider.size = new Vector2 (width, height);
		collider.offset = new Vector2 (0, y);
		collider.enabled = enabled;
		return collider;
	}

	/// <summary>
	/// The root is tagged as a group and each member as an enemy; members sit 0.6 apart in x, so
	/// Pirah's y values -0.9, 0 and 0.9 give (0, -0.9), (0.6, 0) and (1.2, 0.9).
	/// </summary>
	static GameObject Group<TGroup, TEnemy> (string type, params float[] ys) where TGroup : EnemyGroupControl where TEnemy : EnemyControl
	{
		var go = new GameObject (type);
		go.tag = Define.TAG_ENEMY_GROUP;
		go.AddComponent<AudioSource> ();
		for (int i = 0; i < ys.Length; i++) {
			var member = Obj (type + i, go, 0.6f * i, ys[i]);
			member.tag = Define.TAG_ENEMY;
			Body (member, 0.8f, 0.8f);
			member.AddComponent<TEnemy> ();
			if (typeof(TEnemy) == typeof(PirahControl)) {
				// Each Pirah member bobs 0.3 above and below its own y, ping-ponging over 0.8
				// seconds.
				var bob = Tween<TweenPositionY> (member, 0.8f, true);
				bob.style = UITweener.Style.PingPong;
				bob.from = ys[i] - 0.3f;
				bob.to = ys[i] + 0.3f;
			}
		}
		// The group control is added only after all its members exist.
		go.AddComponent<TGroup> ();
		return go;
	}

	static GameObject Food<T> (string type) where T : FoodControl
	{
		var go = new GameObject (type);
		go.tag = Define.TAG_FOOD;
		// Food bodies are 0.6 square, with a 0.48 collider.
		Body (go, 0.6f, 0.6f);
		go.AddComponent<T> ();
		return go;
	}

	static GameObject Item<T> (string type, float width, float height) where T : BackgroundItemControl
	{
		var go = new GameObject (type);
		// Background items have no collider, only a renderer and a sprite.
		Body (go, width, height, false);
		go.AddComponent<tk2dSprite> ();
		go.AddComponent<T> ();
		return go;
	}
}
