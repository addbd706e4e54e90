/*
 * Supplies the object-making helpers that both scene builders use, and builds the Title scene.
 * Each helper goes through Obj, which makes a GameObject, parents it (it stays a root when parent
 * is null) and sets its active flag. The helper then adds the component it makes and returns it,
 * so a builder can both place an object and store it in a script field. BuildTitle fills
 * TitleScript and HowToScript field by field and ends by adding the ad objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The two scenes, as Unity would load them: every object, link and inspector value the scripts look up.
// Art is a blank placeholder: a sprite, texture or clip with a name only.
public static partial class Scenes
{
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		// The active flag is set before any component is added. With this program's AddComponent,
		// a script added to an inactive object therefore gets no Awake until the object is
		// activated.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	static Text Txt(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Add<Text>(name, parent, active);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Every Img gets a new Sprite named by the sprite argument, so two images never share a Sprite
	/// object.
	/// </summary>
	static Image Img(string name, GameObject parent, string sprite, bool active = true)
	{
		Image i = Add<Image>(name, parent, active);
		i.sprite = Spr(sprite);
		return i;
	}

	// A UI button: an image that grows while pressed.
	static GameObject Btn(string name, GameObject parent, bool active = true)
	{
		// The sprite name equals the object name, so Btn("Close", ...) shows sprite "Close".
		// GuiButtonScript is added after the Image.
		GameObject go = Img(name, parent, name, active).gameObject;
		go.AddComponent<GuiButtonScript>();
		return go;
	}

	static Sprite Spr(string name)
	{
		return new Sprite { name = name };
	}

	static Sprite[] Sprites(params string[] names)
	{
		return System.Array.ConvertAll(names, Spr);
	}

	static T[] Named<T>(string prefix, int count) where T : Object, new()
	{
		T[] list = new T[count];
		for (int i = 0; i < count; i++)
		{
			// Named<AudioClip>("TitleSe", 2) gives TitleSe0 and TitleSe1, in index order.
			list[i] = new T { name = prefix + i };
		}
		return list;
	}

	static GameObject[] Btns(string prefix, int count, GameObject parent)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Btns("Kaizou", 4, ...) gives Kaizou0 to Kaizou3.
			list[i] = Btn(prefix + i, parent);
		}
		return list;
	}

	static void SetField(object target, string field, object value)
	{
		// SetField matches only a non-public instance field, by exact name, that GetField finds on
		// the target's runtime type. If there is none, GetField gives null and the SetValue call
		// throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// The ad SDK's objects and the ad driver: the driver keeps one instance across scenes.
	static void AdObjects()
	{
		// The four ad objects are roots, one per utility, added as the last step of BuildTitle.
		Add<AdfurikunSampleC>("AdfuriNative", null);
		Add<AdfurikunMovieRewardUtility>("AdfurikunMovieRewardUtility", null);
		Add<AdfurikunMovieInterstitialUtility>("AdfurikunMovieInterstitialUtility", null);
		Add<AdfurikunMovieNativeAdViewUtility>("AdfurikunMovieNativeAdViewUtility", null);
	}

	/// <summary>
	/// Program.Start loads this scene first. Each two-entry text array holds Japanese at index 0
	/// and English at index 1, in the same order as TitleSprite.
	/// </summary>
	public static void BuildTitle()
	{
		TitleScript ts = Add<TitleScript>("TitleScript", null);
		ts.gameObject.AddComponent<AudioSource>();
		ts.AudioClipSound = Named<AudioClip>("TitleSe", 2);
		GameObject canvas = Obj("Canvas", null);
		ts.TitleObjImage = Img("TitleImage", canvas, "Title_J");
		ts.TitleSprite = Sprites("Title_J", "Title_E");

		ts.StartMenuObj = Obj("StartMenu", canvas);
		ts.ButtonSet = Obj("ButtonSet", ts.StartMenuObj);
		ts.NewGameButtonObj = Btn("NewGame", ts.ButtonSet);
		ts.NewGameObjText = Txt("Text", ts.NewGameButtonObj);
		ts.NewGameText = new string[] { "はじめから", "New Game" };
		ts.ContinueButtonObj = Btn("Continue", ts.ButtonSet);
		ts.ContinueObjText = Txt("Text", ts.ContinueButtonObj);
		ts.ContinueText = new string[] { "つづきから", "Continue" };
		ts.LoadButtonObj = Btn("Load", ts.ButtonSet);
		ts.LoadObjText = Txt("Text", ts.LoadButtonObj);
		ts.LoadText = new string[] { "ロード", "Load" };
		Btn("Settei", ts.ButtonSet);
		Btn("HowTo", ts.ButtonSet);
		Btn("Modoru", ts.ButtonSet);
		// The Start button and both warning panels start hidden. The Save and Delete confirmation
		// panels are created active.
		ts.StartButtonObj = Btn("Start", ts.StartMenuObj, false);
		ts.StartObjText = Txt("Text", ts.StartButtonObj);
		ts.StartText = new string[] { "スタート", "Start" };
		ts.NewGameChuuiObj = Obj("NewGameChuui", ts.StartMenuObj, false);
		ts.NewGameChuuiObjText = Txt("Text", ts.NewGameChuuiObj);
		ts.LoadGameChuuiObj = Obj("LoadGameChuui", ts.StartMenuObj, false);
		ts.LoadGameChuuiObjText = Txt("Text", ts.LoadGameChuuiObj);

		ts.SetteiMenuObj = Obj("SetteiMenu", canvas);
		ts.KaizouButton = Btns("Kaizou", 4, ts.SetteiMenuObj);
		ts.HeightText = Txt("HeightText", ts.SetteiMenuObj);
		ts.DisplayResolutionText = Txt("DisplayResolutionText", ts.SetteiMenuObj);
		ts.ColorButton = Btns("Color", 3, ts.SetteiMenuObj);
		ts.LUTTexture = Named<Texture>("LUT", 2);
		ts.LanguageButton = Btns("Language", 2, ts.SetteiMenuObj);
		ts.CameraSelectButton = Btns("CameraSelect", 2, ts.SetteiMenuObj);
		ts.PlayBGMButton = Btns("PlayBGM", 2, ts.SetteiMenuObj);
		ts.PlayDataSaveObj = Btn("PlayDataSave", ts.SetteiMenuObj);
		ts.SaveObjText = Txt("Text", ts.PlayDataSaveObj);
		ts.SaveText = new string[] { "セーブ", "Save" };
		GameObject del = Btn("Delete", ts.SetteiMenuObj);
		ts.DeleteObjText = Txt("Text", del);
		ts.DeleteText = new string[] { "データ削除", "Delete Data" };
		Btn("SetteiModoru", ts.SetteiMenuObj);
		// ImageCamera is a plain root object with no Camera component.
		ts.ImageCamera = Obj("ImageCamera", null);

		ts.SaveOKPanelObj = Obj("SaveOKPanel", canvas);
		ts.SaveGameChuuiObjText = Txt("Text", ts.SaveOKPanelObj);
		Btn("SaveOK", ts.SaveOKPanelObj);
		Btn("SaveCancel", ts.SaveOKPanelObj);
		ts.DelOKPanelObj = Obj("DelOKPanel", canvas);
		ts.DelGameChuuiObjText = Txt("Text", ts.DelOKPanelObj);
		Btn("DelOK", ts.DelOKPanelObj);
		Btn("DelCancel", ts.DelOKPanelObj);

		HowToScript how = Add<HowToScript>("HowTo", null);
		how.LinkTitleScript = ts;
		how.StartMenuObj = ts.StartMenuObj;
		how.HowToRootObj = Obj("HowToRoot", canvas);
		how.BGImageObj = new GameObject[] { Img("HowToBG0", how.HowToRootObj, "HowToBG0").gameObject, Img("HowToBG1", how.HowToRootObj, "HowToBG1").gameObject };
		// HowToObj and BGImageObj are the same array, so a change made through one field shows in
		// the other.
		how.HowToObj = how.BGImageObj;
		// Each page gets its own finger root. Both roots use the child names Yubi0 and Yubi1, so a
		// search by name finds the first page's pair first.
		how.YubiImageRoot = Obj("YubiRoot", how.BGImageObj[0]);
		how.YubiImage = new GameObject[] { Img("Yubi0", how.YubiImageRoot, "Yubi").gameObject, Img("Yubi1", how.YubiImageRoot, "YubiPush").gameObject };
		how.YubiImageRoot1 = Obj("YubiRoot1", how.BGImageObj[1]);
		how.YubiImage1 = new GameObject[] { Img("Yubi0", how.YubiImageRoot1, "Yubi").gameObject, Img("Yubi1", how.YubiImageRoot1, "YubiPush").gameObject };
		how.KeyImageObj = Img("KeyImage", how.BGImageObj[1], "Key").gameObject;
		how.UseItemImageObj = Img("UseItemImage", how.BGImageObj[1], "UseItem").gameObject;
		how.UseDoorObj = Img("UseDoor", how.BGImageObj[1], "UseDoor").gameObject;
		how.YubiPos = new RectTransform[4];
		for (int i = 0; i < 4; i++)
		{
			how.YubiPos[i] = (RectTransform)Obj("YubiPos" + i, how.BGImageObj[1]).transform;
			// Finger slot i sits at (100i, -50i), so YubiPos3 is at (300, -150). Key slot i sits
			// at (-100i, 80i), so KeyPos2 is at (-200, 160).
			how.YubiPos[i].anchoredPosition = new Vector2(i * 100, -i * 50);
		}
		how.KeyPos = new RectTransform[3];
		for (int i = 0; i < 3; i++)
		{
			how.KeyPos[i] = (RectTransform)Obj("KeyPos" + i, how.BGImageObj[1]).transform;
			how.KeyPos[i].anchoredPosition = new Vector2(-i * 100, i * 80);
		}
		// The texts line up by index with the BG pages and with HowToTextJ and HowToTextE.
		how.HowToText = new Text[] { Txt("HowToText0", how.BGImageObj[0]), Txt("HowToText1", how.BGImageObj[1]) };
		how.HowToTextJ = new string[] { "気になるところをタップして\n調べよう。", "アイテムを選んで\n使いたい場所をタップ。" };
		how.HowToTextE = new string[] { "Tap where you want\nto look.", "Select an item and\ntap where to use it." };
		how.PageText = Txt("PageText", how.HowToRootObj);
		how.LeftButtonObj = Btn("Left", how.HowToRootObj);
		how.RightButtonObj = Btn("Right", how.HowToRootObj);
		Btn("Close", how.HowToRootObj);

		ts.OuitImageObj = Img("QuitImage", canvas, "Quit", false).gameObject;
		AdObjects();
	}
}
