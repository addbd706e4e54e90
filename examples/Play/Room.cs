/*
 * Builds the Room scene. One GameManager object carries every game script, and their Link fields
 * are wired to each other by hand; then come the cameras, the sound, the 3D model, and a canvas
 * holding each room's pictures and tap spots, the puzzles, the item box, the hint pages, the
 * notices and the ending. The compact Spots and Pictures tables are expanded through Row into one
 * UI object per spot and one image per picture for each of the 65 rooms. Objects are made with the
 * Obj/Img/Btn helpers in the other part of Scenes, so the names, tags, sprites and active flags
 * set here are exactly what GameObject.Find and the scripts see later.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// Each room's spots: name/tag/sprite ("Waku", an invisible frame, when left out); "!" hides it at first.
	// A spot's name is the room it goes to, or minus the flag it sets.
	static readonly string[] Spots = {
		"0: 1/3D/Yaji 2/3D/YajiL 3/3DZoom 4/3DZoom 9/3DZoom 10/3DZoom 12/3DZoom 14/3DZoom 15/3DZoom 16/3DZoom 26/Zoom 39/3DZoom",
		"1: -8! 8/3DZoom! 0/3D/YajiModoru",
		"2: -1 -2 -3! -4! 14/3DZoom! 0/3D/YajiModoru",
		"3: -6 19/3DW 27/3DZoom! -40! -41! 0/3D/YajiModoru",
		"4: -5 5/3DW 29/3DW -35! 0/3D/YajiModoru",
		"5: 4/3DW/YajiModoru",
		"8: 13/3DW -22! 1/3D/YajiModoru",
		"9: -39 0/3D/YajiModoru",
		"10: 11/3DW 17/3DZoom! 0/3D/YajiModoru",
		"11: 10/3DW/YajiModoru -28! -30! -32! -34! -36! -38!",
		"12: -10 -11! -42 0/3D/YajiModoru",
		"13: 8/3DW/YajiModoru",
		"14: -13 -14! 0/3D/YajiModoru",
		"15: 18/3DW 21/3DW 25/3DW -16! -24 -28! -38! -53! 0/3D/YajiModoru",
		"16: 22/3DW 24/3DZoom! 0/3D/YajiModoru",
		"17: 10/3D/YajiModoru",
		"18: 15/3DW/YajiModoru",
		"19: 3/3DW/YajiModoru",
		"21: 15/3DW/YajiModoru",
		"22: 16/3DW/YajiModoru",
		"24: -20 16/3D/YajiModoru",
		"25: -21 -23 -27 -36 15/3DW/YajiModoru",
		"26: -26! 0/3D/YajiModoru",
		"27: 3/3D/YajiModoru",
		"29: 4/3DW/YajiModoru",
		"35: -46! -48! -50! -52! -55!",
		"39: L/Tenbin/Tenbin R/Tenbin/Tenbin -16! 0/3D/YajiModoru",
	};

	// Each room's pictures besides its background "A" (all hidden at first: the balance's weights, the checks' pieces).
	static readonly string[] Pictures = {
		"0: F G H I J K L", "2: J K L M O", "3: H", "5: E F G H I J K", "11: B K J_(1) N_(2) L_(3) M_(4)",
		"15: C D E F G", "35: D G_(1) B_(2) C_(3) H I J", "39: B C D E F G H", "52: C",
	};

	// GetItemButtonNum: the spot that gives item i (items 9 and 10 come from the gacha).
	static readonly int[] ItemSpot = { 0, 5, 6, 14, 16, 28, 20, 35, 26, 0, 0, 24, 22, 38, 41 };

	/// <summary>
	/// Rooms 0 to 64 each get a camera, a RoomN picture group and a UIN spot group. A room with no
	/// row in Spots or Pictures gets only its background "A" and an empty UI object.
	/// </summary>
	const int Rooms = 65;

	/// <summary>
	/// Row returns the tokens after the colon of the first row that starts with "room:". Because
	/// the colon follows the number directly, room 1 matches "1: ..." but not "11: ...". For
	/// example, room 5 gives {"4/3DW/YajiModoru"}. A room with no row gets an empty array, so the
	/// caller's loops do nothing.
	/// </summary>
	static string[] Row(string[] table, int room)
	{
		foreach (string row in table)
		{
			if (row.StartsWith(room + ":"))
			{
				return row.Substring(row.IndexOf(':') + 1).Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			}
		}
		return new string[0];
	}

	// Digit buttons of a lock: each shows sprite "0" and turns through sprites "0".."n-1".
	static GameObject[] Dials(string prefix, int count, GameObject parent)
	{
		// The dials are plain Images with no GuiButtonScript, unlike the buttons Btns makes. They
		// are named prefix plus index, e.g. Hikidashi0 to Hikidashi2.
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = Img(prefix + i, parent, "0").gameObject;
		}
		return list;
	}

	/// <summary>
	/// Digits makes sprites named "0" up to count-1, which start with the same name as each dial's
	/// first sprite "0"; for example, Digits(6) makes "0" to "5".
	/// </summary>
	static Sprite[] Digits(int count)
	{
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = Spr(i.ToString());
		}
		return list;
	}

	static Animator Anim(string name, GameObject parent, bool active = true)
	{
		return Add<Animator>(name, parent, active);
	}

	/// <summary>
	/// Every script sits on the single GameManager root, which is the first object made.
	/// FindObjectOfType in Program's call command therefore finds each script here.
	/// </summary>
	public static void BuildRoom()
	{
		GameObject manager = Obj("GameManager", null);
		GuiManager gm = manager.AddComponent<GuiManager>();
		ChangeRoom cr = manager.AddComponent<ChangeRoom>();
		ItemBox ib = manager.AddComponent<ItemBox>();
		PuzzleScript ps = manager.AddComponent<PuzzleScript>();
		SoundScript ss = manager.AddComponent<SoundScript>();
		TextController tc = manager.AddComponent<TextController>();
		EndPanelScript ep = manager.AddComponent<EndPanelScript>();
		UnityAds ua = manager.AddComponent<UnityAds>();
		ChangeWide cw = manager.AddComponent<ChangeWide>();
		ColorChange cc = manager.AddComponent<ColorChange>();
		// Every Link field points to the single instance on GameManager. The links to HintScript
		// are set further down, once the hint button exists.
		gm.LinkChangeRoom = cr;
		gm.LinkItemBox = ib;
		gm.LinkPuzzleScript = ps;
		gm.LinkSoundScript = ss;
		gm.LinkTextController = tc;
		gm.LinkEndPanelScript = ep;
		gm.LinkUnityAds = ua;
		gm.LinkColorChange = cc;
		cr.LinkGuiManager = ib.LinkGuiManager = ps.LinkGuiManager = tc.LinkGuiManager = ua.LinkGuiManager = gm;
		cr.LinkTextController = tc;
		cr.LinkItemBox = ps.LinkItemBox = ib;
		cr.LinkSoundScript = ib.LinkSoundScript = ps.LinkSoundScript = tc.LinkSoundScript = ss;
		cr.LinkPuzzleScript = ib.LinkPuzzleScript = ps;
		ps.LinkChangeRoom = cr;

		// Cameras: the room camera with the colour effect, the canvas camera, and one camera a room to move to.
		GameObject main = Obj("MainCamera", null);
		// The object is tagged so that lookups by the MainCamera tag reach the room camera.
		main.tag = "MainCamera";
		gm.RenderCamera = main.AddComponent<Camera>();
		gm.ImageCamera = main;
		AmplifyColorEffect effect = main.AddComponent<AmplifyColorEffect>();
		// The textures carry only names. Named<Texture>("LUT", 3) gives LUT0, LUT1 and LUT2, and
		// GuiManager gets a separate two-texture set.
		gm.LUTNormal = new Texture { name = "LUTNormal" };
		gm.LUTNight = new Texture { name = "LUTNight" };
		gm.LUTTexture = Named<Texture>("LUT", 2);
		cc.LinkAmplifyColorEffect = effect;
		cc.LUTTexture = Named<Texture>("LUT", 3);
		gm.CanvasCamera = Add<Camera>("CanvasCamera", null);
		cr.CanvasCameraObj = gm.CanvasCamera.gameObject;
		cr.CanvasCameraObj.transform.position = new Vector3(0, 0, -10);
		gm.RoomCameraObj = Obj("RoomCamera", null);
		for (int i = 0; i < Rooms; i++)
		{
			Camera cam = Add<Camera>(i.ToString(), gm.RoomCameraObj);
			// Each room camera's values come from its index, for example room 10: field of view 40
			// + 1*10 = 50, position (10 % 8 * 2, 1.5, 10 / 8 * 2) = (4, 1.5, 2), yaw 300 degrees.
			// The cameras are children of RoomCamera named "0" to "64".
			cam.fieldOfView = 40 + i % 3 * 10;
			cam.transform.position = new Vector3(i % 8 * 2, 1.5f, i / 8 * 2);
			cam.transform.rotation = Quaternion.Euler(0, i * 30, 0);
		}

		// Sound: one-shot clips on the camera's source, the BGM, and the effects, each with a particle system.
		ss.CamAudioSource = main.AddComponent<AudioSource>();
		// This makes 25 clips, Se0 to Se24.
		ss.AudioClipSound = Named<AudioClip>("Se", 25);
		gm.BGMAudioSource = Add<AudioSource>("BGM", null);
		gm.BGMAudioSource.clip = new AudioClip { name = "Bgm" };
		ss.EffObj = Obj("Effects", null);
		// The six effect objects, Eff0 to Eff5, are inactive roots. They are not children of the
		// "Effects" object, which stays empty.
		ss.Eff = new GameObject[6];
		for (int i = 0; i < ss.Eff.Length; i++)
		{
			ss.Eff[i] = Add<ParticleSystem>("Eff" + i, null, false).gameObject;
		}

		// The 3D room: Room3DObj 0..42, with curtains and animated parts where the scripts use them.
		gm.ModelRootObj = Obj("Model", null);
		// The model parts are named 3D0 to 3D42, and array index i holds 3Di.
		cr.Room3DObj = new GameObject[43];
		// Spaces pad both ends of the list so that only whole numbers match: for i = 2 the search
		// is for " 2 ", which is not found even though "12" and "21" contain a 2.
		string hidden = " 6 8 9 12 21 23 25 28 33 36 41 ";
		string[] animated = { "10", "12", "37", "38", "39", "42" };
		for (int i = 0; i < cr.Room3DObj.Length; i++)
		{
			GameObject go = Obj("3D" + i, gm.ModelRootObj, !hidden.Contains(" " + i + " "));
			// Only 3D0 and 3D1 get a SkinnedMeshRenderer.
			if (i < 2)
			{
				go.AddComponent<SkinnedMeshRenderer>();
			}
			if (System.Array.IndexOf(animated, i.ToString()) >= 0)
			{
				go.AddComponent<Animator>();
			}
			cr.Room3DObj[i] = go;
		}
		ps.HonObj = Anim("Book", gm.ModelRootObj).gameObject;
		ps.HonBeruto = Obj("BookBelt", gm.ModelRootObj);
		ps.HonKeyMat = Named<Material>("BookKey", 3);
		// The six key colours run red, orange, yellow, green, blue and purple. HonKeyColorInt
		// holds three entries, all 0 at the start.
		ps.HonKeyColor = new Color[] { new Color(1, 0, 0, 1), new Color(1, 0.5f, 0, 1), new Color(1, 1, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(0.5f, 0, 1, 1) };
		ps.HonKeyColorInt = new int[3];
		ps.PicRootObj = Anim("Picture", gm.ModelRootObj).gameObject;
		ps.AppleFutaAnim = Anim("AppleFuta", gm.ModelRootObj);
		// The eight apple objects, Apple0 to Apple7, start hidden.
		ps.AppleTanaObj = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			ps.AppleTanaObj[i] = Obj("Apple" + i, gm.ModelRootObj, false);
		}
		GameObject monster = Anim("Monster", gm.ModelRootObj).gameObject;
		monster.AddComponent<MonsterControll>();
		MovePosScript move = Add<MovePosScript>("MovePos", gm.ModelRootObj);
		move.PosObj = Obj("MoveTarget", gm.ModelRootObj);
		move.PosObj.transform.position = new Vector3(10, 20, 30);
		move.CanvasCameraObj = cr.CanvasCameraObj;

		// The canvas: rooms' pictures, puzzles, effect positions, the rooms' spots, the item box and the panels.
		gm.CanvasObj = Obj("Canvas", null);
		((RectTransform)gm.CanvasObj.transform).sizeDelta = new Vector2(800, 1420);
		cw.BGImage = Img("BGImage", gm.CanvasObj, "BG", false).gameObject;
		gm.RoomSpriteObj = Obj("RoomSprite", gm.CanvasObj);
		gm.PuzzleObj = ps.PuzzleObj = Obj("Puzzle", gm.CanvasObj);
		gm.EffPosObj = Obj("EffPos", gm.CanvasObj);
		Obj("35", gm.EffPosObj);
		Obj("39", gm.EffPosObj);
		gm.UIRootObj = cw.UIRootObj = Obj("UIRoot", gm.CanvasObj);
		gm.FrontCanvasObj = Obj("Front", gm.CanvasObj);
		// These casts, like the cast for the canvas size above, work only because this program's
		// GameObject constructor gives every object a RectTransform.
		cw.RoomChangeWide = (RectTransform)gm.RoomSpriteObj.transform;
		cw.UIChangeWide = (RectTransform)gm.UIRootObj.transform;
		cw.FrontChangeWide = (RectTransform)gm.FrontCanvasObj.transform;
		// Each room i gets RoomSprite/Room{i}, which holds the background "A" with sprite
		// "Room{i}" and that room's pictures, and UIRoot/UI{i}, which holds its spots.
		for (int i = 0; i < Rooms; i++)
		{
			GameObject room = Obj("Room" + i, gm.RoomSpriteObj);
			Img("A", room, "Room" + i);
			foreach (string name in Row(Pictures, i))
			{
				// An underscore in a picture name becomes a space in the object name but stays in
				// the sprite name. In room 11, "J_(1)" becomes a hidden object "J (1)" with sprite
				// "Room11J_(1)".
				Img(name.Replace('_', ' '), room, "Room" + i + name, false);
			}
			GameObject ui = Obj("UI" + i, gm.UIRootObj);
			foreach (string spot in Row(Spots, i))
			{
				// Here is how a spot token is read. "14/3DZoom!" gives an object "14" tagged
				// 3DZoom with sprite "Waku", hidden at first. "-8!" gives a hidden "-8" that is
				// Untagged with sprite "Waku". "L/Tenbin/Tenbin" gives an active "L" tagged Tenbin
				// with sprite "Tenbin".
				string[] p = spot.TrimEnd('!').Split('/');
				// Spot names repeat across rooms; most rooms have a "0", for example. Program's
				// tap command reaches the first active object with that name in tree order, so the
				// object it hits depends on which UI groups are active.
				GameObject go = Img(p[0], ui, p.Length > 2 ? p[2] : "Waku", !spot.EndsWith("!")).gameObject;
				go.tag = p.Length > 1 ? p[1] : "Untagged";
				go.AddComponent<DragMove>();
			}
		}
		BuildPuzzles(ps, gm);

		// The item box: five boxes with their item picture, its three effects and the "in use" mark.
		ib.CanvasObj = gm.CanvasObj;
		GameObject box = Obj("ItemBoxRoot", gm.CanvasObj);
		ib.ItemBoxObj = new GameObject[5];
		ib.ItemBoxPosImage = new GameObject[5];
		// The five boxes sit at x = -320, -160, 0, 160 and 320, all at y = -620. Each ItemBoxPos
		// image is placed at the same spot as its box.
		for (int i = 0; i < 5; i++)
		{
			ib.ItemBoxObj[i] = Img("ItemBox" + i, box, "ItemBox").gameObject;
			ib.ItemBoxObj[i].transform.localPosition = new Vector3(-320 + i * 160, -620, 0);
			ib.ItemBoxPosImage[i] = Img("ItemBoxPos" + i, box, "ItemBoxPos").gameObject;
			ib.ItemBoxPosImage[i].transform.localPosition = ib.ItemBoxObj[i].transform.localPosition;
			GameObject item = Img("ItemImage", ib.ItemBoxObj[i], "Empty").gameObject;
			ItemEffects(item);
			Img("UseImage", ib.ItemBoxObj[i], "Use", false);
		}
		cw.ItemBoxObj = ib.ItemBoxObj;
		cw.ItemBoxPosObj = ib.ItemBoxPosImage;
		// The ItemSprite index is the item number, with 0 as "Empty" and 14 as "DoorKey": 15
		// sprites in all.
		ib.ItemSprite = Sprites("Empty", "Coin", "Lantern", "Coin2", "Spoon", "Syringe", "Bottle", "Apple", "Liquid", "PieceA", "PieceB", "PieceC", "Jewel", "ChainKey", "DoorKey");
		ib.AppleItemSprite = Sprites("Apple0", "Apple1", "Apple2", "Apple3", "Apple4", "Apple5");
		// ItemSpot has one entry per ItemSprite index, so entry 13 ("ChainKey") is 38.
		ib.GetItemButtonNum = ItemSpot;
		ib.BlackImage = Img("BlackImage", gm.CanvasObj, "Black", false).gameObject;
		ib.GetItemImage = Img("GetItemImage", gm.CanvasObj, "Empty", false).gameObject;
		ItemEffects(ib.GetItemImage);

		// Counters, hint button and the back button.
		GameObject counters = Obj("Counters", gm.CanvasObj);
		gm.TapText = Txt("TapText", counters);
		gm.TimeText = Txt("TimeText", counters);
		gm.DebugObj = Obj("Debug", counters);
		// The hint button is an Image that carries HintScript. Unlike the buttons Btn makes, it
		// has no GuiButtonScript.
		HintScript hs = Img("Hint", gm.CanvasObj, "HintButton").gameObject.AddComponent<HintScript>();
		hs.HintText = Txt("HintText", hs.gameObject);
		hs.LinkUnityAds = ua;
		hs.LinkChangeRoom = cr;
		hs.LinkGuiManager = gm;
		cr.LinkHintScript = ua.LinkHintScript = hs;
		GameObject modoru = Btn("Modoru", gm.CanvasObj);
		gm.EndFalsObjA = box;
		gm.EndFalsObjB = modoru;
		gm.EndFalsObjC = counters;

		// The story text.
		gm.TextUiObj = Img("TextUI", gm.CanvasObj, "TextBG", false).gameObject;
		// uiText is a non-public field set by reflection. If the field is renamed, GetField
		// returns null and this line throws when the scene is built, not at compile time.
		SetField(tc, "uiText", Txt("MissionText", gm.TextUiObj));

		// Hint pages: level n has n % 3 + 1 pages.
		hs.HintPanel = Img("HintPanel", gm.CanvasObj, "HintBG", false).gameObject;
		// Three page objects are made whatever the level. Level 4 has 4 % 3 + 1 = 2 sprites,
		// "Hint4_1" and "Hint4_2", so one page object has no sprite of its own for that level.
		hs.HintPanelObj = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			hs.HintPanelObj[i] = Img("HintPage" + i, hs.HintPanel, "HintPage").gameObject;
		}
		for (int level = 0; level < 16; level++)
		{
			// Fields Hint0 to Hint15 must exist as public fields on HintScript, because GetField
			// returns null for a missing one and SetValue would then throw.
			Sprite[] pages = new Sprite[level % 3 + 1];
			for (int i = 0; i < pages.Length; i++)
			{
				pages[i] = Spr("Hint" + level + "_" + (i + 1));
			}
			typeof(HintScript).GetField("Hint" + level).SetValue(hs, pages);
		}
		hs.PageText = Txt("PageText", hs.HintPanel);
		hs.NextButton = Btn("Next", hs.HintPanel, false);
		hs.PreButton = Btn("Pre", hs.HintPanel, false);
		Btn("Close", hs.HintPanel);
		Btn("BackMenu", hs.HintPanel);

		// Notices: no network, full item box, the quit image.
		ua.NetChuuiObj = Img("NetChuui", gm.CanvasObj, "Notice", false).gameObject;
		ua.NetChui = Txt("Text", ua.NetChuuiObj);
		Btn("NetChuuiClose", ua.NetChuuiObj);
		gm.ItemBoxFulObj = Img("ItemBoxFul", gm.CanvasObj, "Notice", false).gameObject;
		gm.ItemBoxFullObjText = Txt("Text", gm.ItemBoxFulObj);
		Btn("ItemBoxFulClose", gm.ItemBoxFulObj);
		gm.OuitImageObj = Img("QuitImage", gm.CanvasObj, "Quit", false).gameObject;

		// The ending: fading images and the end panel with both languages' texts.
		gm.EndImageObj = Img("EndImage", gm.CanvasObj, "Black", false).gameObject;
		gm.EndImageBGObj = Img("EndImageBG", gm.CanvasObj, "EndBG", false).gameObject;
		ep.EndPanelObj = Obj("EndPanel", gm.CanvasObj, false);
		ep.TitleImage = Img("EndTitle", ep.EndPanelObj, "Title_J");
		ep.TitleSprite = Sprites("Title_J", "Title_E");
		ep.TitleObjText = Txt("EndTitleText", ep.EndPanelObj);
		// The four Texts line up by index with LanguageJ and LanguageE, so index 0 "Clear" gets
		// "脱出成功！" or "You escaped!". TitleSprite follows the same order, with 0 for Japanese and 1
		// for English.
		ep.LanguageText = new Text[] { Txt("Clear", ep.EndPanelObj), Txt("Taps", ep.EndPanelObj), Txt("Hints", ep.EndPanelObj), Txt("Time", ep.EndPanelObj) };
		ep.LanguageJ = new string[] { "脱出成功！", "タップ数", "ヒント数", "タイム" };
		ep.LanguageE = new string[] { "You escaped!", "Taps", "Hints", "Time" };
		Btn("Review", ep.EndPanelObj);
		gm.EndReturnMenu = Btn("ReturnMenu", ep.EndPanelObj);
		Btn("ToTitle", ep.EndPanelObj);

		// Where the native ad goes.
		string[] native = { "", " (1)", " (2)" };
		// The suffixes give NativePos, NativePos (1) and NativePos (2) at x -300 and y 400, 100,
		// -200. The matching NativeWide objects sit at x 300 and y 200, -100, -400.
		for (int i = 0; i < 3; i++)
		{
			Obj("NativePos" + native[i], gm.CanvasObj).transform.localPosition = new Vector3(-300, 400 - i * 300, 0);
			Obj("NativeWide" + native[i], gm.CanvasObj).transform.localPosition = new Vector3(300, 200 - i * 300, 0);
		}

		// The colour tester, the screenshot key.
		ColorScript cs = Add<ColorScript>("ColorScript", null);
		cs.LinkAmplifyColorEffect = Add<AmplifyColorEffect>("ColorCamera", null);
		cs.LUTTexture2 = Named<Texture>("Lut", 90);
		cs.NameText = Txt("ColorName", gm.CanvasObj);
		Add<ScreenshotScript>("Screenshot", null).Name = "Room";
	}

	/// <summary>
	/// This helper is shared by every box's ItemImage and by GetItemImage, so each of them carries
	/// the same three hidden effect children.
	/// </summary>
	static void ItemEffects(GameObject item)
	{
		Obj("ItemAttackEff", item, false);
		Obj("ItemElecEff", item, false);
		Obj("ItemFireSmall", item, false);
	}

	// The puzzles' own objects, under Puzzle/<room>.
	static void BuildPuzzles(PuzzleScript ps, GuiManager gm)
	{
		// Each puzzle's group under Puzzle is named after its room number: 5, 11, 13, 17, 18, 19,
		// 21, 22, 26 and 29. The HonKey, Pic and AppleTana buttons are not stored in any field, so
		// they are reached only by name.
		GameObject drawer = Obj("5", gm.PuzzleObj);
		ps.HikidashiButtonObj = Dials("Hikidashi", 3, drawer);
		// The drawer has three dials with ten sprites each; the box below has four dials with six
		// sprites each.
		ps.HikidashiSprite = Digits(10);
		GameObject book = Obj("11", gm.PuzzleObj);
		Btns("HonKey", 3, book);
		GameObject hako = Obj("13", gm.PuzzleObj);
		ps.HakoButtonObj = Dials("Hako", 4, hako);
		ps.HakoSprite = Digits(6);
		GameObject gacha = Obj("17", gm.PuzzleObj);
		ps.GachaRootObj = Anim("Gacha", gacha).gameObject;
		ps.GachaCoinObj = Obj("GachaCoin", gacha, false);
		ps.GachaCoinIreruObjA = Obj("GachaCoinIreruA", gacha);
		ps.GachaCoinIreruObjB = Obj("GachaCoinIreruB", gacha, false);
		ps.GachaBall = new GameObject[] { Obj("GachaBall0", gacha, false), Obj("GachaBall1", gacha, false) };
		ps.Window100 = new Texture { name = "Window100" };
		ps.Window50 = new Texture { name = "Window50" };
		ps.GachaMat = new Material { name = "Gacha" };
		ps.GachaWindowMat = new Material { name = "GachaWindow" };
		GameObject shika = Obj("18", gm.PuzzleObj);
		ps.ShikaButtonObj = Dials("Shika", 4, shika);
		ps.ShikaSprite = Digits(10);
		GameObject pic = Obj("19", gm.PuzzleObj);
		ps.PicMat = new Material[] { new Material { name = "PicOff" }, new Material { name = "PicOn" } };
		// All six PicQuad values start at 0, and all six quads start with the PicOff material.
		ps.PicQuad = new int[6];
		ps.PicButtonObj = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			ps.PicButtonObj[i] = Add<Renderer>("PicQuad" + i, pic).gameObject;
			ps.PicButtonObj[i].GetComponent<Renderer>().material = ps.PicMat[0];
		}
		Btns("Pic", 4, pic);
		GameObject mississippi = Obj("21", gm.PuzzleObj);
		ps.MississippiButtonObj = Dials("Mississippi", 4, mississippi);
		ps.MississippiSprite = Digits(10);
		GameObject digital = Obj("22", gm.PuzzleObj);
		ps.DigitalButtonObj = Dials("Digital", 4, digital);
		ps.DigitalSprite = Digits(10);
		GameObject apple = Obj("26", gm.PuzzleObj);
		Btns("AppleTana", 8, apple);
		GameObject p = Obj("29", gm.PuzzleObj);
		// The three hidden pieces use the sprite names of items 9 to 11. The five slots sit at x =
		// -200, -100, 0, 100 and 200.
		ps.PObj = new GameObject[] { Img("P0", p, "PieceA", false).gameObject, Img("P1", p, "PieceB", false).gameObject, Img("P2", p, "PieceC", false).gameObject };
		ps.PObjPos = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			ps.PObjPos[i] = Obj("PPos" + i, p).transform;
			ps.PObjPos[i].localPosition = new Vector3(-200 + i * 100, 0, 0);
		}
		// The two panels hang directly under the canvas, not under Puzzle/29.
		ps.PanelObj = new GameObject[] { Img("Panel0", gm.CanvasObj, "Panel0", false).gameObject, Img("Panel1", gm.CanvasObj, "Panel1", false).gameObject };
	}
}
