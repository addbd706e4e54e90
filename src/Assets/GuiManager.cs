/*
 * Drives one game scene from a single MonoBehaviour: it reads saved preferences at startup, counts
 * taps and play time into PlayerPrefs, and turns button presses into room changes, item use and
 * scripted animations. A button's meaning comes from its name and tag: a non-negative integer name
 * is a room index to show and move the 3D render camera to, and a negative name is an action whose
 * absolute value goes to the linked ChangeRoom and ItemBox components. The isMove flag is an input
 * lock shared by the handlers and coroutines: animations clear it and set it again when done, and
 * the public handlers return early while it is false. Awake must run before SetStartRoom, because
 * it fills RoomObj and RoomUIObj from child order. Escape or the back button opens a timed quit
 * prompt, and a second press during it leaves for the Title scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GuiManager : MonoBehaviour
{
	//インスペクタから設定するリンク
	private bool isQuit;
	/// <summary>
	/// Handle of the running quit prompt, assigned by SetQuit.
	/// </summary>
	private Coroutine QuitCoroutine;
	public GameObject OuitImageObj;
	public GameObject[] RootRoomObj;
	public GameObject[] RootUIObj;
	public GameObject[] JikkenRoom;
	public GameObject[] JikkenUI;
	public GameObject UIRootObj;
	public GameObject TextUiObj;
	/// <summary>
	/// Input lock checked by PushButton, SetRoom and PushModoruButton. It is false unless set in
	/// the Inspector, and the shown code first sets it true in CoTextControllEnd or at the end of a
	/// room coroutine.
	/// </summary>
	public bool isMove;
	public GameObject CanvasObj;
	public GameObject RoomSpriteObj;
	public GameObject PuzzleObj;
	/// <summary>
	/// Filled in Awake from RoomSpriteObj's children, so index i is the room numbered i. SetRoom
	/// indexes it and RoomUIObj with the number parsed from a button name, and loops over
	/// RoomObj.Length to index RoomUIObj, so RoomUIObj must have at least as many entries.
	/// </summary>
	public GameObject[] RoomObj;
	public GameObject[] RoomUIObj;
	public int RoomNum = 1;
	public ChangeRoom LinkChangeRoom;
	public ColorChange LinkColorChange;
	public ItemBox LinkItemBox;
	public SoundScript LinkSoundScript;
	public PuzzleScript LinkPuzzleScript;
	public TextController LinkTextController;
	public EndPanelScript LinkEndPanelScript;
	public UnityAds LinkUnityAds;
	public GameObject EffPosObj;
	public GameObject ItemBoxFulObj;
	public GameObject ImageCamera;
	public Texture[] LUTTexture;
	public Texture LUTNight;
	public Texture LUTNormal;
	public GameObject WarpEffObj;
	public GameObject ModelRootObj;
	public Camera CanvasCamera;
	public LayerMask CanvasMask;
	public GameObject FrontCanvasObj;
	public GameObject TestObj;
	public Camera RenderCamera;
	public GameObject RoomCameraObj;
	public GameObject CecilObj;
	/// <summary>
	/// Read from PlayerPrefs in Awake. SetRoom tweens the camera with Set3DRoom when this is 0 and
	/// jumps with Warp3DRoom for any other value.
	/// </summary>
	public int CameraSelect; //  0=zoom  1=warp

	public int TapCount;
	public bool isTapStart;
	public Text TapText;
	public float TimeCount;
	public Text TimeText;
	/// <summary>
	/// Starts at -1, which no seconds value (0 to 59) matches, so the first SetTimeText call always
	/// saves.
	/// </summary>
	public int OldSec = -1;
	public GameObject DebugObj;
	public bool isDebug;
	public bool isSoundUseItem;
	public bool isEnding;
	public GameObject EndImageObj;
	public GameObject EndImageBGObj;
	public GameObject EndFalsObjA;
	public GameObject EndFalsObjB;
	public GameObject EndFalsObjC;
	public GameObject EndReturnMenu;
	public int PlayBGM;
	public AudioSource BGMAudioSource;
	public Text ItemBoxFullObjText;
	/// <summary>
	/// Built by SetText with two entries and indexed by Language, so Language must be 0 or 1.
	/// </summary>
	public string[] ItemBoxFullText;
	public int Language;
	
	//--------------------------------------------------------------------
	void Awake()
	{
		CameraSelect = PlayerPrefs.GetInt("CameraSelect",0);//  0=zoom  1=warp
		int c = PlayerPrefs.GetInt("Color", 0);
		c = 0;
		// With c at 0 the normal lookup table is used. Any other value picks LUTTexture[c - 1], so
		// 1 maps to index 0.
		if (c ==0)//  normal
		{
			ImageCamera.GetComponent<AmplifyColorEffect>().enabled = true;
			ImageCamera.GetComponent<AmplifyColorEffect>().LutTexture = LUTNormal;
		}
		else//  wakuman
		{
			ImageCamera.GetComponent<AmplifyColorEffect>().enabled = true;
			ImageCamera.GetComponent<AmplifyColorEffect>().LutTexture = LUTTexture[c - 1];
		}
		// The night table is set as the blend target but BlendAmount is left alone here.
		// CoNightEff later raises BlendAmount from 0 to 1 to fade into it.
		ImageCamera.GetComponent<AmplifyColorEffect>().LutBlendTexture = LUTNight;

		// Arrays take the current child counts, and rooms are indexed by sibling position rather
		// than by name. Adding or reordering children under RoomSpriteObj or UIRootObj changes
		// which room each index refers to.
		RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
		RoomUIObj = new GameObject[UIRootObj.transform.childCount];
		int i = 0;
		foreach (Transform t in RoomSpriteObj.transform)
		{
			RoomObj[i] = t.gameObject;
			i++;
		}
		i = 0;
		foreach (Transform t in UIRootObj.transform)
		{
			RoomUIObj[i] = t.gameObject;
			i++;
		}
		
		foreach (Transform t in PuzzleObj.transform)
		{
			t.gameObject.SetActive(false);
		}
		
		// The camera children stay hidden. Start3DRoom, Set3DRoom and Warp3DRoom read only their
		// transform and field of view as templates for RenderCamera.
		foreach (Transform t in RoomCameraObj.transform)
		{
			t.gameObject.SetActive(false);
		}
		
		// Recursively shows only the Image children named "A" in every room and hides their Image
		// siblings.
		ResetRoom(RoomSpriteObj);
	}
	// Use this for initialization
	void Start () {
		PlayBGM= PlayerPrefs.GetInt("PlayBGM",0);
		Language = PlayerPrefs.GetInt("Language", 0);
		// BGM plays only when the stored value is 0, which is also the default when the key is
		// missing.
		if (PlayBGM == 0)
		{
			BGMAudioSource.Play();
		}
		if (isDebug)
		{
			DebugObj.SetActive(true);
		}
		else
		{
			DebugObj.SetActive(false);
		}

		// SetStart ignores its argument. It only hides the "Waku" frame images.
		SetStart(0);//=title no room set
		// SetText must run first because SetLanguageChangeObj indexes the array it creates.
		SetText();
		SetLanguageChangeObj();
		
	}
	
	/// <summary>
	/// Splits t seconds into hours, minutes and seconds. Example: t = 3725.4 gives h = 1, km =
	/// 125.4, m = 2 and s = 5. It saves the TimeCount field rather than t, and Update passes that
	/// same field.
	/// </summary>
	public void SetTimeText(float t)
	{
		int h = (int)(t / 60 / 60);
		float km = t % 3600;
		int m = (int)(km / 60);
		int s = (int)(km % 60);
		// The save happens only when the whole-second value changes, about once per second instead
		// of every frame. The time text is updated only in debug mode.
		if (OldSec != s)
		{
			PlayerPrefs.SetFloat("TimeCount",TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak", TimeCount);
			if (isDebug)
			{
				TimeText.text = "Time "+ h.ToString() + ":" + m.ToString() + ":" + s.ToString(); 
			}
			OldSec = s;
			
		}
	}
	/// <summary>
	/// Adds a, which may be negative because PushModoruButton passes -1. The total is written to
	/// both a main key and a backup key.
	/// </summary>
	public void SetTapCount(int a) {
		TapCount+=a;
		TapText.text = "Tap : " + TapCount.ToString();
		PlayerPrefs.SetInt("TapCount", TapCount);
		PlayerPrefs.SetInt("TapCountBak", TapCount);
	}
	//--------------------------------------------------------------------
	private void SetText()
	{
		ItemBoxFullText = new string[2];
		ItemBoxFullText[0] = "アイテムボックスが\nいっぱいです。";
		ItemBoxFullText[1] = "The item box is full.";
	}
	//--------------------------------------------------------------------
	private void SetLanguageChangeObj()
	{
		// Throws if Language is outside 0 to 1, since only two texts exist.
		ItemBoxFullObjText.text= ItemBoxFullText[Language];

	}
	//--------------------------------------------------------------------
	private void Update()
	{
		// GetKey is true every frame while Escape is held. The isQuit check keeps a held key from
		// starting a second prompt.
		if (Input.GetKey(KeyCode.Escape))
		{
			if (!isQuit)
			{
				SetQuit();
			}
		}
		// Taps and time are counted only after CoTextControllEnd sets isTapStart, and the count
		// stops when CoOpenDoorSound clears it.
		if (isTapStart)
		{
			if (Input.GetMouseButtonUp(0))
			{
				SetTapCount(1);
			}
			TimeCount += Time.deltaTime;
			SetTimeText(TimeCount);
		}
	}
	public void PushHintButton()
	{
	}
	public void PushModoruButton()
	{
		if (!isMove) return;

		SetTapCount(-1);
		
		// The first press opens the quit prompt. A press while the prompt is still showing shows
		// an interstitial and loads Title.
		if (!isQuit)
		{
			SetQuit();
		}
		else
		{
			LinkUnityAds.SetInterstitial();
			SceneManager.LoadScene("Title");
		}
	}
	//--------------------------------------------------------------------
	public void SetStart(int a)
	{
		WakuKeshi(UIRootObj,"Waku");
		WakuKeshi(EffPosObj, "Waku"); //uiに紛れられるかたちなので念のため

	}
	//--------------------------------------------------------------------
	public void SetStartRoom()
	{
		for (int i = 0; i < RoomObj.Length; i++)
		{
			RoomObj[i].SetActive(false);
			RoomUIObj[i].SetActive(false);
		}
		RoomObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		RoomUIObj[LinkChangeRoom.NazoFlag[0]].SetActive(true);
		UIRootObj.SetActive(false);
		Start3DRoom(LinkChangeRoom.NazoFlag[0]);

		ChildFalse(EffPosObj); //プロイージェクト途中での急な変更に対応するため。本来はsetroomの中だけ

        string na = LinkChangeRoom.NazoFlag[0].ToString(); 
		if (EffPosObj.transform.Find(na) != null) {
			EffPosObj.transform.Find(na).gameObject.SetActive(true);
			LinkChangeRoom.SetEff(EffPosObj.transform.Find(na).gameObject,0);
		}
		if (LinkPuzzleScript.PuzzleObj.transform.Find(na) != null) {
			LinkPuzzleScript.PuzzleObj.transform.Find(na).gameObject.SetActive(true);
		}
	}
	//--------------------------------------------------------------------
	void ChildFalse (GameObject go) {
		foreach (Transform t in go.transform)
		{
			t.gameObject.SetActive(false);
		}
	}
	//--------------------------------------------------------------------
	void WakuKeshi (GameObject go,string name) {
		// Walks the whole subtree depth-first. Images whose sprite is named like name get alpha 0
		// but stay active, unlike ResetRoom, which deactivates objects.
		foreach (Transform t in go.transform)
		{
			if (t.gameObject.GetComponent<Image>() != null&&t.gameObject.GetComponent<Image>().sprite != null&&t.gameObject.GetComponent<Image>().sprite.name==name)
			{
				t.gameObject.GetComponent<Image>().color = new Color(1,1,1,0);
			}
			if (t.childCount > 0)
			{
				WakuKeshi(t.gameObject,name);
			}
		}
	}
	//--------------------------------------------------------------------
	void ResetRoom(GameObject go)
	{
		// Recursion continues into children even after their parent is deactivated, so nested "A"
		// objects are set up as well. Children without an Image keep their active state.
		foreach (Transform t in go.transform)
		{
			if (t.gameObject.GetComponent<Image>() != null)
			{
				if (t.gameObject.name == "A")
				{
					t.gameObject.SetActive(true);
				}
				else
				{
					t.gameObject.SetActive(false);
				}
			}
			if (t.childCount > 0)
			{
				ResetRoom(t.gameObject);
			}
		}
	}
	//--------------------------------------------------------------------
	public void PushButton(GameObject go) {
		if (!isMove) return; //連打対策
		// Objects tagged "Tenbin" go to ChangeRoom.SetTenBin. Every other object goes to SetRoom,
		// which checks isMove again.
		if (go.tag == "Tenbin")
		{
			LinkChangeRoom.SetTenBin(go);
		}
		else
		{
			SetRoom(go);
		}
	}
	//--------------------------------------------------------------------
	public void Start3DRoom(int a)
	{
		// Concatenating with string.Empty turns the int into its decimal name. RoomCameraObj needs
		// a child with that exact name, for example "12" for room 12.
		string num = string.Empty + a;
		GameObject GoCam= RoomCameraObj.transform.Find(num).gameObject;
		RenderCamera.transform.position =GoCam.transform.position;
		RenderCamera.transform.rotation = GoCam.transform.rotation;
		RenderCamera.fieldOfView = GoCam.GetComponent<Camera>().fieldOfView;
	}
	//--------------------------------------------------------------------
	public void Set3DRoom(int a)
	{
		StartCoroutine(CoSet3DRoom(a));
	}
	/// <summary>
	/// Locks input and moves RenderCamera from its current pose to the room camera's pose. Position
	/// and field of view are interpolated linearly and rotation with Slerp.
	/// </summary>
	IEnumerator CoSet3DRoom(int a) {
		isMove = false;
		string num = string.Empty + a;
		GameObject roomcam = RoomCameraObj.transform.Find(num).gameObject;

		Vector3 posA = RenderCamera.transform.position;
		Vector3 posB = roomcam.transform.position;
		Quaternion QtA = RenderCamera.transform.rotation;
		Quaternion QtB = roomcam.transform.rotation;
		float FieldOfViewA = RenderCamera.fieldOfView;
		float FieldOfViewB = roomcam.GetComponent<Camera>().fieldOfView;

		float timer = 0;
		while (timer < 1) {
			// Doubling deltaTime makes the move take about half a second. At 60 fps timer grows by
			// about 0.033 per frame, so the loop runs about 30 frames.
			timer += Time.deltaTime * 2;
			Vector3 p = RenderCamera.transform.position;
			p.x = Mathf.Lerp(posA.x, posB.x, timer);
			p.y = Mathf.Lerp(posA.y, posB.y, timer);
			p.z = Mathf.Lerp(posA.z, posB.z, timer);
			RenderCamera.transform.position = p;
			RenderCamera.fieldOfView = Mathf.Lerp(FieldOfViewA, FieldOfViewB, timer);
			RenderCamera.transform.rotation = Quaternion.Slerp(QtA, QtB, timer);
			yield return 0;
		}
		// The last frame can leave timer just past 1. Copying the target values here makes the
		// final pose exact before input is released.
		RenderCamera.transform.position = roomcam.transform.position;
		RenderCamera.transform.rotation = roomcam.transform.rotation;
		RenderCamera.fieldOfView = roomcam.GetComponent<Camera>().fieldOfView;
		isMove = true;
	}
	/// <summary>
	/// Instant version of the same move. It does not touch isMove.
	/// </summary>
	public void Warp3DRoom(int a) {
		string num = string.Empty + a;
		GameObject roomcam = RoomCameraObj.transform.Find(num).gameObject;
		RenderCamera.transform.position = roomcam.transform.position;
		RenderCamera.transform.rotation = roomcam.transform.rotation;
		RenderCamera.fieldOfView = roomcam.GetComponent<Camera>().fieldOfView;
	}
	//--------------------------------------------------------------------
	public void SetRoom(GameObject go)
	{
		if (!isMove) return; //連打対策
		// The button's name must parse as an integer, or Int32.Parse throws. For example "5" shows
		// room 5, and "-13" runs action 13.
		int a = System.Int32.Parse(go.name);
		LinkChangeRoom.RoomChangeNum =1;
		if (a >= 0)//部屋移動系
		{
			// "3D" plays the move sound and "3DZoom" the zoom sound. Both then move the camera in
			// the way chosen by CameraSelect.
			if (go.tag == "3D"|| go.tag == "3DZoom") {
				if (go.tag == "3D")
                {
					IdouSound();
				}else if (go.tag == "3DZoom")
                {
					KakudaiSound();
				}
				if (CameraSelect == 0) {
					Set3DRoom(a);
				}
				else {
					Warp3DRoom(a);
				}
			}
			else if (go.tag == "3DW")
			{
				Warp3DRoom(a);
				if (go.GetComponent<Image>().sprite.name == "YajiModoru")
				{
					// When isOpenPuzzleKey is set, the flag is used up and no move sound plays
					// this time.
					if (LinkPuzzleScript.isOpenPuzzleKey)
					{
						LinkPuzzleScript.isOpenPuzzleKey = false;
					}
					else
					{
						IdouSound();
					}
				}
				else
				{
					LinkPuzzleScript.PushPuzzleOpenSound();
				}
			}

			// Before the new room is shown, every effect and puzzle child is hidden. Only the
			// puzzle and effect children named like the button are shown again.
			ChildFalse(EffPosObj);
			LinkSoundScript.EffFals();

            ChildFalse(LinkPuzzleScript.PuzzleObj);
            if (LinkPuzzleScript.PuzzleObj.transform.Find(go.name) != null)
            {
                LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
            }
            // NazoFlag[0] holds the current room. It is saved under "NazoFlag0" and
            // "NazoFlagBak0", and SetStartRoom reads it back.
            LinkChangeRoom.NazoFlag[0] = a;
			PlayerPrefs.SetInt("NazoFlag" + 0, LinkChangeRoom.NazoFlag[0]);
			PlayerPrefs.SetInt("NazoFlagBak" + 0, LinkChangeRoom.NazoFlag[0]);
			
			// In this branch a "Zoom" button hides only the UI roots and leaves the rooms visible.
			// CoSetRoomZoom hides the other rooms after its animation.
			if (go.tag == "Zoom")
			{
				for (int i = 0; i < RoomObj.Length; i++)
				{
					RoomUIObj[i].SetActive(false);
				}
				SetRoomZoom(RoomObj[a], RoomUIObj[a],go);
			}
			else
			{
				for (int i = 0; i < RoomObj.Length; i++)
				{
					RoomObj[i].SetActive(false);
					RoomUIObj[i].SetActive(false);
				}

				RoomObj[a].SetActive(true);
				RoomUIObj[a].SetActive(true);
				if (a == 19)
				{
					LinkPuzzleScript.PicButtonReset();
				}
			}
			if (EffPosObj.transform.Find(go.name) != null)
			{
				EffPosObj.transform.Find(go.name).gameObject.SetActive(true);
				LinkChangeRoom.SetEff(EffPosObj.transform.Find(go.name).gameObject, 0);
			}
		}
		else
		{
			
			// Negative names encode actions, so a name of -40 gives num = 40.
			int num = -1 * a;
			// CheckUseItem consumes a required item as a side effect. It returns false only when
			// the item is missing, and then nothing else happens.
			if (CheckUseItem(num))
			{
				if (LinkItemBox.CheckGetItem(num))//アイテムゲット処理
				{
					// A pickup needs a free slot in the item box. Otherwise the full-box panel is
					// shown, and input stays locked until PushItemBoxFullButton.
					if (LinkItemBox.CheckItemBoxEmpty())
					{
						LinkChangeRoom.SetChangeRoom(num);
						LinkItemBox.StartGetItem(num);
					}
					else
					{
						ItemBoxFulObj.SetActive(true);
						isMove = false;
                    }
				}
				else if (num == 1)
				{
					// Actions 1 and 3 animate Room3DObj[0], and actions 2 and 4 animate
					// Room3DObj[1]. CoCurtainShape runs 1 and 2 forward and 3 and 4 in reverse.
					StartCoroutine(CoCurtainShape(num,0));
				}
				else if (num == 2)
				{
					StartCoroutine(CoCurtainShape(num, 1));
				}
				else if (num == 3)
				{
					StartCoroutine(CoCurtainShape(num,0));
				}
				else if (num == 4)
				{
					StartCoroutine(CoCurtainShape(num, 1));
				}
				else if (num == 10 || num == 11)
				{
					// Actions 10 and 11 exclude each other. Each clears the other's flag, both in
					// memory and through PlayerPrefsSetInt, before recording itself.
					if (num == 10)
					{
						LinkChangeRoom.NazoFlag[11] = 0;
						LinkChangeRoom.PlayerPrefsSetInt(11, 0);
					}
					if (num == 11)
					{
						LinkChangeRoom.NazoFlag[10] = 0;
						LinkChangeRoom.PlayerPrefsSetInt(10, 0);
					}
					LinkChangeRoom.SetChangeRoom(num);
				}
                else if (num == 13)
                {
					LinkChangeRoom.Room3DObj[11].SetActive(false);
					LinkChangeRoom.Room3DObj[12].SetActive(true);
					// Layer -1 with normalized time 0 restarts the "Buta" state from its first
					// frame even if it already played.
					LinkChangeRoom.Room3DObj[12].GetComponent<Animator>().Play("Buta", -1, 0f);
					StartCoroutine(CoButaBreak(num));
                }
                else if (num == 39)
                {
                    LinkChangeRoom.Room3DObj[36].SetActive(true);
					LinkChangeRoom.Room3DObj[37].GetComponent<Animator>().Play("KusariKey", -1, 0f);
					StartCoroutine(CoKusariKey(num));
                }
                else if (num == 40)
                {
					StartCoroutine(CoCecilTaore(num));
                }
                else if (num == 42)
                {
					LinkChangeRoom.Room3DObj[41].SetActive(true);
					StartCoroutine(CoDoorOpen(num));
                }
                else
				{
					LinkChangeRoom.SetChangeRoom(num);
				}
			}
		}
	}
	/// <summary>
	/// Each of these one-shot coroutines locks input, starts an animation or sound, waits a fixed
	/// time and then records the action with SetChangeRoom. The room state therefore changes only
	/// after the animation has had time to play.
	/// </summary>
	private IEnumerator CoDoorOpen(int f)
    {
		isMove = false;
		LinkChangeRoom.Room3DObj[42].GetComponent<Animator>().Play("Door", -1, 0f);
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetChangeRoom(f);
		isMove = true;
	}
	private IEnumerator CoCecilTaore(int f)
    {
		isMove = false;
		LinkChangeRoom.Room3DObj[39].GetComponent<Animator>().Play("CecilTaore", -1, 0f);
		yield return new WaitForSeconds(2f);
		LinkChangeRoom.SetChangeRoom(f);
		isMove = true;
	}
	/// <summary>
	/// Waits 2 seconds, which gives the "KusariKey" animation started in SetRoom time to run, then
	/// plays a second animation and waits 2 seconds more.
	/// </summary>
	private IEnumerator CoKusariKey(int f)
    {
		isMove = false;
		yield return new WaitForSeconds(2f);
		LinkChangeRoom.Room3DObj[38].GetComponent<Animator>().Play("Kusari03", -1, 0f);
		yield return new WaitForSeconds(2f);
		LinkChangeRoom.SetChangeRoom(f);
		isMove = true;
	}
	private IEnumerator CoButaBreak(int f)
    {
		isMove = false;
		ButaBreakSound();
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetChangeRoom(f);
		isMove = true;
	}
	/// <summary>
	/// Sets blend shape 0 over about half a second: the weight goes from 0 to 100 for actions 1 and
	/// 2 and from 100 to 0 for actions 3 and 4. For example, timer 0.5 gives 50 forward and 50 in
	/// reverse.
	/// </summary>
	IEnumerator CoCurtainShape(int f, int a) {
		isMove = false;

		
		float timer = 0f;
		while (timer < 1f) {
			timer += Time.deltaTime *2;
			float val = timer * 100;
			if (f==3||f==4)
			{
				val = 100- timer * 100;
            }
			LinkChangeRoom.Room3DObj[a].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0,val);
			yield return 0;
		}
		// Pairs 1/3 and 2/4 are opposite states of one object. Finishing one clears the flag of
		// its opposite, so only one of each pair stays set.
		if (f == 1)
		{
			LinkChangeRoom.NazoFlag[3] = 0;
			LinkChangeRoom.PlayerPrefsSetInt(3,0);
		}
		if (f == 3)
		{
			LinkChangeRoom.NazoFlag[1] = 0;
			LinkChangeRoom.PlayerPrefsSetInt(1,0);
		}
		if (f == 2)
		{
			LinkChangeRoom.NazoFlag[4] = 0;
			LinkChangeRoom.PlayerPrefsSetInt(4,0);
		}
		if (f == 4)
		{
			LinkChangeRoom.NazoFlag[2] = 0;
			LinkChangeRoom.PlayerPrefsSetInt(2,0);
		}
		LinkChangeRoom.SetChangeRoom(f);
		isMove = true;
	}
	/// <summary>
	/// Shows child "C" of room 18, waits one second, plays effect 17 and shows "D", then after half
	/// a second records action 114.
	/// </summary>
	IEnumerator CoChessEff() {
		isMove = false;
		RoomObj[18].transform.Find("C").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("18").gameObject,17);
		RoomObj[18].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		
		LinkChangeRoom.SetChangeRoom(114);
		isMove = true;
	}
	//--------------------------------------------------------------------
	IEnumerator CoBossEff() {
		isMove = false;
		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 14);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(true);
		RoomObj[64].transform.Find("B").gameObject.SetActive(true);
		RoomObj[64].transform.Find("D").gameObject.SetActive(false);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 15);
		yield return new WaitForSeconds(0.5f);
		RoomObj[64].transform.Find("A").gameObject.SetActive(false);
		RoomObj[64].transform.Find("B").gameObject.SetActive(false);
		RoomObj[64].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 16);
		RoomObj[64].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("F").gameObject.SetActive(true);
		RoomObj[17].transform.Find("G").gameObject.SetActive(true);
		LinkChangeRoom.SetChangeRoom(112);
		isMove = true;
	}

	//--------------------------------------------------------------------
	IEnumerator CoNightEff() {
		isMove = false;
		// If flag 92 is already set, only the effect plays and input is freed after one second.
		// The night fade runs only the first time.
		if (LinkChangeRoom.NazoFlag[92] == 1)
		{
			LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 12);
			yield return new WaitForSeconds(1f);
			isMove = true;
		}
		else
		{
			LinkChangeRoom.SetEff(EffPosObj.transform.Find("64").gameObject, 12);
			ImageCamera.GetComponent<AmplifyColorEffect>().enabled = true;
			ImageCamera.GetComponent<AmplifyColorEffect>().LutBlendTexture = LUTNight;
			ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = 0;
			RoomObj[64].transform.Find("C").gameObject.SetActive(true);
			RoomObj[17].transform.Find("C").gameObject.SetActive(true);
			Color c = RoomObj[64].transform.Find("C").gameObject.GetComponent<Image>().color;
			c.a = 0;
			RoomObj[64].transform.Find("C").gameObject.GetComponent<Image>().color = c;

			float val = 0;
			// Raises LUT blend and overlay alpha together over about one second. Clamping val
			// keeps the last frame at exactly 1.
			while (val < 1f) {
				val += Time.deltaTime;
				if (val > 1)
				{
					val = 1;
				}
				ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = val;
				c.a = val;
				RoomObj[64].transform.Find("C").gameObject.GetComponent<Image>().color = c;
				yield return 0;
			}
			ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = 1;
			c.a = 1;
			RoomObj[64].transform.Find("C").gameObject.GetComponent<Image>().color = c;
			LinkChangeRoom.SetChangeRoom(92);
            isMove = true;
		}
	}
	//--------------------------------------------------------------------
	IEnumerator CoKobitoEff() {
		isMove = false;
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject, 9);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetChangeRoom(86);
		yield return new WaitForSeconds(0.5f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("13").gameObject, 10);
		yield return new WaitForSeconds(2f);
		isMove = true;
		LinkChangeRoom.SetChangeRoom(86);
	}
	//--------------------------------------------------------------------
	IEnumerator CoSetTuboOwan(int f) {
		isMove = false;
		RoomObj[52].transform.Find("B").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// After the 0.5 second delay, this polls each frame until a new mouse press, then hides
		// "B" and records action f.
		while (!(Input.GetMouseButtonDown(0)))
		{
			yield return 0;
        }
		RoomObj[52].transform.Find("B").gameObject.SetActive(false);
		LinkChangeRoom.SetChangeRoom(f);
		LinkChangeRoom.SetEff(EffPosObj.transform.Find("52").gameObject, 0);
		isMove = true;
	}
	/// <summary>
	/// Closes the panel SetRoom opened for a full item box and frees the input it locked.
	/// </summary>
	public void PushItemBoxFullButton() {
		ItemBoxFulObj.SetActive(false);
		isMove = true;
	}
	/// <summary>
	/// Acts only for "Zoom" buttons that lead to room 8 or 20. It draws the current room, then
	/// HashiraDialObj moved under RoomSpriteObj, then the next room on top, and remembers where the
	/// dial came from.
	/// </summary>
	void ChangeSibling(GameObject go,int nextroomnum) {
		if (go.tag == "Zoom")
		{
			if (nextroomnum == 8 || nextroomnum == 20)
			{
				int currentroom = LinkChangeRoom.NazoFlag[0];
				int nextroom = nextroomnum;
				GameObject targetobj = LinkPuzzleScript.HashiraDialObj;
				int targetobjindex = targetobj.transform.GetSiblingIndex();
				GameObject targetrootobj = targetobj.transform.parent.gameObject;



				RoomObj[currentroom].transform.SetAsLastSibling();
				targetobj.transform.SetParent(RoomSpriteObj.transform);
				targetobj.SetActive(true);
				targetobj.transform.SetAsLastSibling();



				RoomObj[nextroom].transform.SetAsLastSibling();
				StartCoroutine(CoChangeSibling(currentroom,nextroom,targetobj,targetobjindex,targetrootobj));


			}
		}

	}
	/// <summary>
	/// After 0.2 seconds the two rooms get back the sibling indexes equal to their room numbers,
	/// which keeps RoomObj order and child order in line. The dial returns to its old parent and
	/// index with unit scale, zero position and hidden.
	/// </summary>
	IEnumerator CoChangeSibling(int currentroom,int nextroom,GameObject targetobj,int targetobjindex,GameObject targetrootobj) {
		yield return new WaitForSeconds(0.2f);
		RoomObj[currentroom].transform.SetSiblingIndex(currentroom);
		RoomObj[nextroom].transform.SetSiblingIndex(nextroom);

		targetobj.transform.SetParent(targetrootobj.transform);
		targetobj.transform.SetSiblingIndex(targetobjindex);
		targetobj.transform.localScale = new Vector3(1,1,1);
		targetobj.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		targetobj.SetActive(false);

	}

	/// <summary>
	/// Returns true for actions that need no item. For listed actions it needs the given ItemFlag
	/// to be 1, then removes that item and starts a sound. Example: action 8 needs ItemFlag[2] and
	/// removes item 2. Call it once per press, since a true result has already used up the item.
	/// </summary>
	private bool CheckUseItem(int num)
	{
		bool rt = true;
		if (num == 8)//カンテラ
		{
			rt = false;
			if (LinkItemBox.ItemFlag[2] == 1)
			{
				rt = true;
				LinkItemBox.DelItemBox(2);
			}
		}
		if(num == 13)//スプーン
		{
			rt = false;
			if(LinkItemBox.ItemFlag[4] == 1)
			{
				rt = true;
				LinkItemBox.DelItemBox(4);
			}
		}
		if (num == 21)//注入器
		{
			rt = false;
			if (LinkItemBox.ItemFlag[5] == 1)
			{
				rt = true;
				StartCoroutine(CoCheckKatachi());
				LinkItemBox.DelItemBox(5);
			}
		}
		if (num == 23)//培養液の瓶
		{
			rt = false;
			if (LinkItemBox.ItemFlag[6] == 1)
			{
				rt = true;
				StartCoroutine(CoCheckKatachi());
				LinkItemBox.DelItemBox(6);
			}
		}
		if (num == 27) //注入液
		{
			rt = false;
			if (LinkItemBox.ItemFlag[8] == 1)
			{
				rt = true;
				StartCoroutine(CoCheckKatachi());
				LinkItemBox.DelItemBox(8);
			}
		}
		if (num == 36)
		{
			rt = false;
			if (LinkItemBox.ItemFlag[12] == 1)
			{
				rt = true;
				StartCoroutine(CoCheckKatachi());
				LinkItemBox.DelItemBox(12);
			}
		}
		if (num == 39)//カギを使う
		{
			rt = false;
			if (LinkItemBox.ItemFlag[13] == 1)
			{
				rt = true;
				UseItemSound();
				LinkItemBox.DelItemBox(13);
			}
		}
		if (num == 42) //さい部屋の扉を使う
		{
			rt = false;
			if (LinkItemBox.ItemFlag[14] == 1)
			{
				rt = true;
				StartCoroutine(CoOpenDoorSound());
				LinkItemBox.DelItemBox(14);
			}
			
		}
		return rt;
	}
	/// <summary>
	/// The one-frame wait lets SetRoom finish its SetChangeRoom call for the same action before
	/// flags 21, 23, 27 and 36 are read. Only when all four are 1 does the puzzle-complete sound
	/// replace the normal item sound.
	/// </summary>
	IEnumerator CoCheckKatachi()
	{
		isSoundUseItem = true;
		yield return 0;
		if (LinkChangeRoom.NazoFlag[21] == 1 && LinkChangeRoom.NazoFlag[23] == 1 &&LinkChangeRoom.NazoFlag[27] == 1 && LinkChangeRoom.NazoFlag[36] == 1)
		{
			LinkPuzzleScript.PushPuzzleOkOpenSound();
		}
		else
		{
			UseItemSound();
		}

	}
	void SetRoomZoom(GameObject room,GameObject ui ,GameObject go)
	{
		isMove = false;
		StartCoroutine(CoSetRoomZoom(room,ui,go));
	}
	IEnumerator CoSetRoomZoom(GameObject room,GameObject ui,GameObject go)
	{
		int num = System.Int32.Parse(go.name);
		Vector3 WorldPos = Vector3.zero;
		RaycastHit hit; 
		// Casts from the canvas camera through the mouse position against CanvasMask up to 100
		// units. On a miss the zoom starts from the world origin.
		if (Physics.Raycast(CanvasCamera.ScreenPointToRay(Input.mousePosition), out hit, 100f, CanvasMask)) 
		{
			WorldPos= hit.point;
		}

		// The room and the puzzle root move under FrontCanvasObj so they draw above the canvas
		// while they grow. SetAsLastSibling puts the puzzles above the room.
		room.transform.SetParent(FrontCanvasObj.transform);
		room.transform.position = FrontCanvasObj.transform.position;
		room.transform.localScale = new Vector3(1, 1, 1);

		LinkPuzzleScript.PuzzleObj.transform.SetParent(FrontCanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1, 1, 1);
		LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling();

		room.SetActive(true);
		room.transform.localScale = new Vector3(0, 0, 1);
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(0, 0, 1);
		room.transform.position = WorldPos;
		LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

		float val = 0;
		float k = 0;
		Vector3 cpos = FrontCanvasObj.transform.position;
		while (val < 1f) {
			// Speed k grows each frame, so val rises roughly as 10 times the elapsed seconds
			// squared. The zoom reaches 1 after about 0.32 seconds, slow at first and fast at the
			// end.
			k += Time.deltaTime*20;
			val += Time.deltaTime * k;
			Vector3 pos = room.transform.position;
			pos.x = Mathf.Lerp(WorldPos.x, cpos.x, val);
			pos.y = Mathf.Lerp(WorldPos.y, cpos.y, val);
			pos.z = Mathf.Lerp(WorldPos.z, cpos.z, val);
			room.transform.position = pos;
			LinkPuzzleScript.PuzzleObj.transform.position = pos;
			Vector3 sc = room.transform.localScale;
			sc.x = Mathf.Lerp(0, 1, val);
			sc.y = Mathf.Lerp(0, 1, val);
			sc.z = Mathf.Lerp(0, 1, val);
			room.transform.localScale = sc;
			LinkPuzzleScript.PuzzleObj.transform.localScale = sc;
			yield return 0;
		}

		// num equals the room being opened, so every room except it is hidden only after the
		// animation ends.
		for (int i = 0; i < RoomObj.Length; i++)
		{
			if (i != num)
			{
				RoomObj[i].SetActive(false);
				RoomUIObj[i].SetActive(false);
			}
		}
		// SetParent adds the room as the last child of RoomSpriteObj, so it keeps drawing in front
		// of the other rooms.
		room.transform.SetParent(RoomSpriteObj.transform);
		room.transform.position = CanvasObj.transform.position;
		room.transform.localScale = new Vector3(1, 1, 1);
		
		LinkPuzzleScript.PuzzleObj.transform.SetParent(CanvasObj.transform);
		LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
		LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3(1, 1, 1);

		ui.SetActive(true);
		isMove = true;
	}

	//--------------------------------------------------------------------
	public void TextControllEnd() {

		StartCoroutine(CoTextControllEnd());
	}
	/// <summary>
	/// Hides the text UI, shows the game UI half a second later, then frees input and starts the
	/// tap and time counters.
	/// </summary>
	IEnumerator CoTextControllEnd() {
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		UIRootObj.SetActive(true);
		isMove = true;
		isTapStart = true;
	}
	//--------------------------------------------------------------------
	private void SetQuit()
	{
		QuitCoroutine= StartCoroutine(SetQuitAgain());
	}
	/// <summary>
	/// Shows the prompt for 3 seconds: alpha rises from 0 to 1 in the first second, holds at 1
	/// until second 2, then falls back to 0. For example t = 2.5 gives alpha 0.5.
	/// </summary>
	IEnumerator SetQuitAgain()
	{
		isQuit = true;
		float t = 0;
		float a = 0;
		Color color = new Color(1,1,1,0);
		OuitImageObj.SetActive(true);
		OuitImageObj.GetComponent<Image>().color = color;
		while (t < 3.0f)
		{
			// The yield comes before the time step, so the first frame shows alpha 0.
			yield return 0;
			t += Time.deltaTime;
			if (t < 1.0f)
			{
				a = t;
			}
			if (t >= 1.0f && t < 2.0f)
			{
				a =1.0f;
			}
			if (t > 2.0f)
			{
				a = 3.0f-t;
			}
			if (a<0.0f)
			{
				a = 0.0f;
			}
			color.a = a;
			OuitImageObj.GetComponent<Image>().color = color;
			
			// GetKeyDown needs a new press. The Escape hold that opened the prompt does not count,
			// but any new press within the 3 seconds leaves the scene.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				LinkUnityAds.SetInterstitial();
				SceneManager.LoadScene("Title");
			}
		}
		// If no second press came, the prompt hides and isQuit clears, so the next Escape starts a
		// new prompt.
		OuitImageObj.SetActive(false);
		isQuit = false;
	}



	//--------------------------------------------------------------------
	public void UseItemSound()
	{
		// Each sound helper passes a fixed sound index and volume to SoundScript.PlaySound.
		LinkSoundScript.PlaySound(4, 1f);

	}
	public void IdouSound()
	{
		LinkSoundScript.PlaySound(18, 0.5f);
	}
	public void KakudaiSound()
	{
		LinkSoundScript.PlaySound(2,0.7f);
	}
	public void KeyKachaSound()
	{
		LinkSoundScript.PlaySound(20, 1f);
	}
	public void OpenDoorSound()
	{
		LinkSoundScript.PlaySound(21, 1f);
	}
	public void ButaBreakSound()
	{
		LinkSoundScript.PlaySound(17, 1f);
	}
	/// <summary>
	/// Ending sequence: stops tap and time counting, locks input and marks the ending, plays the
	/// door sound, then fades EndImageObj in over one second. It then hides three objects, shows
	/// the background, fades the image out over one second and hands over to
	/// TextController.ChangeStart. isMove is not set back to true here.
	/// </summary>
	IEnumerator CoOpenDoorSound()
	{
		isSoundUseItem = true;
		isMove = false;
		isTapStart = false;
		isEnding = true;
		yield return 0;
		OpenDoorSound();
		RoomUIObj[5].SetActive(false);
		yield return new WaitForSeconds(0.5f);

		EndImageObj.SetActive(true);
		float Timer = 0f;
		Color c = new Color(1, 1, 1, 0);
		while (Timer < 1f)
		{
			Timer += Time.deltaTime;
			c.a = Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		EndFalsObjA.SetActive(false);
		EndFalsObjB.SetActive(false);
		EndFalsObjC.SetActive(false);

		yield return new WaitForSeconds(0.5f);
		Timer = 0f;
		EndImageBGObj.SetActive(true);
		while (Timer < 1f)
		{
			Timer += Time.deltaTime;
			c.a = 1f- Timer;
			EndImageObj.GetComponent<Image>().color = c;
			yield return 0;
		}
		EndImageObj.SetActive(false);
		LinkTextController.ChangeStart();
	}
	public void TextControllGameEnd() {
		StartCoroutine(CoTextControllGameEnd());
	}
	/// <summary>
	/// Hides the text UI and opens the end panel half a second later.
	/// </summary>
	IEnumerator CoTextControllGameEnd()
	{
		TextUiObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		LinkEndPanelScript.OpenEndPanel();
	}
	public void PushBackMenuGui()
	{
		EndImageObj.SetActive(true);
		// The image is shown fully opaque black at once, with no fade, before the end panel
		// closes.
		Color c = new Color(0,0,0,1f);

		EndImageObj.GetComponent<Image>().color = c;
		LinkEndPanelScript.CloseEndPanel();
	}
	/// <summary>
	/// Shows an interstitial first and then loads the Title scene, the same way both quit paths
	/// leave.
	/// </summary>
	public void SetReturnTitle()
	{
		LinkUnityAds.SetInterstitial();
		SceneManager.LoadScene("Title");
	}
}
