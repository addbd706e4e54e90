/*
 * Runs a set of in-room lock puzzles and a capsule-machine minigame, all wired to UI buttons. Most
 * puzzles pair a Push...Button handler, which changes one input (a sprite digit, a colour index, a
 * toggled object or a recorded tap), with a Push...OK handler that compares the current inputs
 * against a fixed answer. On a match the OK handler sets isOpenPuzzleKey, plays the open sound and
 * starts a coroutine. Each coroutine clears LinkGuiManager.isMove so the guarded handlers return
 * early, animates room objects, then restores isMove, sets RoomChangeNum and calls
 * LinkChangeRoom.SetChangeRoom. Puzzle progress is read from LinkChangeRoom.NazoFlag and the
 * inventory from LinkItemBox.ItemFlag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// All scene links and puzzle arrays are assigned in the Inspector; the handlers index them by
/// fixed positions, so each array must be at least as long as the highest index used below.
/// </summary>
public class PuzzleScript : MonoBehaviour {
	public GuiManager LinkGuiManager;
	public ItemBox LinkItemBox;
	public ChangeRoom LinkChangeRoom;
	public SoundScript LinkSoundScript;

	public GameObject PuzzleObj;
	public GameObject[] PanelObj;
	/// <summary>
	/// P
	/// </summary>
	public GameObject[] PObj;
	public Transform[] PObjPos;
	/// <summary>
	/// Every OK handler sets this to true on a correct answer; nothing in this class sets it back
	/// to false.
	/// </summary>
	public bool isOpenPuzzleKey;
	/// <summary>
	/// TakarabakoDial
	/// </summary>
	public Image[] TakarabakoDialImage;
	public Button[] TakarabakoDialButton;
	public Sprite[] TakarabakoDialSprite;

	/// <summary>
	/// HashiraDial
	/// </summary>
	public Image[] HashiraDialImage;
	public Image[] HashiraDialImage2;
	public Button[] HashiraDialButton;
	public Sprite[] HashiraDialSprite;
	public GameObject HashiraDialObj;

	/// <summary>
	/// KabeButton
	/// </summary>
	public Image[] KabeButtonObj;
	public Sprite[] KabeButtonSprite;

	/// <summary>
	/// AppleButton
	/// </summary>
	public Image[] AppleButtonImage;
	public Sprite[] AppleButtonSprite;
	public GameObject JyurokuButtonObj;

	/// <summary>
	/// BookKey
	/// </summary>
	public GameObject BookKeyObj;
	public Image[] BookKeyDialImage;
	public Sprite[] BookKeyDialSprite;


	/// <summary>
	/// 時計謎
	/// </summary>
	public GameObject TKObj;
	public Image[] TKDialImage;
	public Sprite[] TKlSprite;
	public GameObject TokeiHintObj;

	/// <summary>
	/// GachaGame
	/// </summary>
	public GameObject GachaRootObj;
	public GameObject GachaCoinObj;
	public GameObject GachaCoinIreruObjA;
	public GameObject GachaCoinIreruObjB;
	public Texture Window100;
	public Texture Window50;
	public Material GachaMat;
	public Material GachaWindowMat;

	public GameObject HazureEffObj;
	/// <summary>
	/// Blocks Gacha3DStart from starting a second run. It is set before CoGacha3DStart starts and
	/// cleared only at the coroutine's end.
	/// </summary>
	public bool isGachaPlay;

	/// <summary>
	/// Gaku
	/// </summary>
	public int[] GakuButton;
	public GameObject[] GakuButtonObj;
	public int GakuNum;

	/// <summary>
	/// Gaku2
	/// </summary>
	public int[] Gaku2Button;
	public GameObject[] Gaku2ButtonObj;
	public int Gaku2Num;




	/// <summary>
	/// 箱開け
	/// </summary>
	public Sprite[] BoxMaruSprite;
	public GameObject[] BoxMaruObj;
	public GameObject[] HikidashiButtonObj;
	public Sprite[] HikidashiSprite;


	/// <summary>
	/// Gacha
	/// </summary>
	public GameObject[] GachaBall;

	/// <summary>
	/// HonKey
	/// </summary>
	public Material[] HonKeyMat;
	public Color[] HonKeyColor;
	/// <summary>
	/// Per-key index into HonKeyColor, cycled 0..5 by PushHonKeyButton. Element i picks the colour
	/// of HonKeyMat[i], so this needs at least as many entries as HonKeyMat, and HonKeyColor needs
	/// at least six.
	/// </summary>
	public int[] HonKeyColorInt;
	public GameObject HonBeruto;
	public GameObject HonObj;

	/// <summary>
	/// Hako
	/// </summary>
	public GameObject[] HakoButtonObj;
	public Sprite[] HakoSprite;


	/// <summary>
	/// Shika
	/// </summary>
	public GameObject[] ShikaButtonObj;
	public Sprite[] ShikaSprite;

	/// <summary>
	/// Pic
	/// </summary>
	public int[] PicQuad;
	public GameObject[] PicButtonObj;
	public Material[] PicMat;
	/// <summary>
	/// Count of taps so far (0..6); the tap that would make it 7 resets the whole entry instead.
	/// </summary>
	public int PicNum;
	public GameObject PicRootObj;

	/// <summary>
	/// Mississippi
	/// </summary>
	public GameObject[] MississippiButtonObj;
	public Sprite[] MississippiSprite;

	/// <summary>
	/// Digital
	/// </summary>
	public GameObject[] DigitalButtonObj;
	public Sprite[] DigitalSprite;

	/// <summary>
	/// AppleFuta
	/// </summary>
	public GameObject[] AppleTanaObj;
	public Animator AppleFutaAnim;


	// Use this for initialization
	void Start () {
		// Applies the starting HonKeyColorInt values to the key materials, and puts both machine
		// windows on Window100, the state CoGacha3DStart also returns to.
		SetHonKeyColor();
		GachaMat.mainTexture = Window100;
		GachaWindowMat.mainTexture = Window100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	/// <summary>
	/// Slot a is tracked in NazoFlag[29 + a]: 0 means empty, and 1..3 means it holds the piece for
	/// item 9..11. An empty slot takes a held piece. If several pieces are held, the later checks
	/// win, so holding items 9 and 11 gives p = 2, item 11 removed and RoomChangeNum = 3. A filled
	/// slot hides PObj[flag - 1], returns that item and passes RoomChangeNum 0.
	/// </summary>
	public void PushPButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (LinkChangeRoom.NazoFlag [29 + a] == 0) {
			if (LinkItemBox.ItemFlag [9] == 1 || LinkItemBox.ItemFlag [10] == 1 ||  LinkItemBox.ItemFlag [11] == 1) {
				int p=0;
				if(LinkItemBox.ItemFlag [9] == 1){
					p = 0;
				}
				if(LinkItemBox.ItemFlag [10] == 1){
					p = 1;
				}
				if(LinkItemBox.ItemFlag [11] == 1){
					p = 2;
				}
				int ItemID = 9;
				if(p==0){
					ItemID = 9;
				}
				if(p==1){
					ItemID = 10;
				}
				if(p==2){
					ItemID = 11;
				}

				LinkItemBox.DelItemBox (ItemID);
				// p + 1 (1..3) goes to SetChangeRoom through RoomChangeNum; the removal branch
				// below maps NazoFlag values 1..3 back to items 9..11.
				LinkChangeRoom.RoomChangeNum = p+1;
				LinkChangeRoom.SetChangeRoom (29 + a);

				LinkGuiManager.UseItemSound ();	

			}
		} else if (LinkChangeRoom.NazoFlag [29 + a] > 0) {
			int ItemID = 9;
			if (LinkChangeRoom.NazoFlag [29 + a] == 1) {
				ItemID = 9;
			}
			if (LinkChangeRoom.NazoFlag [29 + a] == 2) {
				ItemID = 10;
			}
			if (LinkChangeRoom.NazoFlag [29 + a] == 3) {
				ItemID = 11;
			}
			PObj [LinkChangeRoom.NazoFlag [29 + a] - 1].SetActive (false);
			LinkItemBox.GetItem (ItemID);
			LinkChangeRoom.RoomChangeNum = 0;
			LinkChangeRoom.SetChangeRoom (29 + a);
		}
	}




	/// <summary>
	/// NazoFlag[34] non-zero ends the handler. The answer checks slots a = 0, 1 and 3 for values 3,
	/// 1 and 2; slot a = 2 (flag 31) is not part of the test.
	/// </summary>
	public void PushPOK(){
		if (LinkChangeRoom.NazoFlag [34] != 0) {
			return;
		}
		if (LinkChangeRoom.NazoFlag [29] == 3 && LinkChangeRoom.NazoFlag [30] == 1 && LinkChangeRoom.NazoFlag [32] == 2) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushPOK ());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// timer grows by twice deltaTime, so the slide lasts about half a second. Room3DObj 30 and 31
	/// move 1.5 units down z from fixed starts. timer can pass 1 on the last frame, so the final z
	/// can lie a little past start minus 1.5.
	/// </summary>
	IEnumerator CoPushPOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [29].transform.Find ("4").gameObject);
		LinkGuiManager.isMove = false;
		
		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 2;

			Vector3 p = LinkChangeRoom.Room3DObj [30].transform.position;
			p.z = 16.42734f - (timer*1.5f);
			LinkChangeRoom.Room3DObj [30].transform.position = p;

			p = LinkChangeRoom.Room3DObj [31].transform.position;
			p.z = 14.175f - (timer *1.5f);
			LinkChangeRoom.Room3DObj [31].transform.position = p;

			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (34);


	}

	/// <summary>
	/// Works only while item 7 is held (ItemFlag[7] == 1). Clicking toggles shelf slot a. A slot is
	/// switched on only while fewer than five are on, which caps the active count at five.
	/// </summary>
	public void PushAppleTanaButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (LinkItemBox.ItemFlag [7] != 1) {
			return;
		}
		if (AppleTanaObj [a].activeSelf) {
			AppleTanaObj [a].SetActive (false);
			PushPuzzleButtonSound ();

		} else {
			if (CheckAppleTana () < 5) {
				AppleTanaObj [a].SetActive (true);
				PushPuzzleButtonSound ();
			}
		}
		// Finds the inventory slot holding item 7. If none matches, ItemNo stays 0 and slot 0's
		// icon is changed.
		int ItemNo = 0;
		for (int i = 0; i < LinkItemBox.BoxItemNum.Length; i++) {
			if (LinkItemBox.BoxItemNum [i] == 7) {
				ItemNo = i;
				break;
			}
		}
		// The icon is picked by the active count (0..5), so AppleItemSprite needs six entries.
		LinkItemBox.ItemBoxObj [ItemNo].transform.Find ("ItemImage").gameObject.GetComponent<Image> ().sprite = LinkItemBox.AppleItemSprite [CheckAppleTana ()];
	}


	/// <summary>
	/// Counts the active shelf slots. PushAppleTanaButton uses the count for its cap and for the
	/// icon index.
	/// </summary>
	public int CheckAppleTana(){
		int rtn = 0;
		for (int i = 0; i < AppleTanaObj.Length; i++) {
			if (AppleTanaObj [i].activeSelf) {
				rtn++;
			}
		}
		return rtn;
	}

	public void PushAppleTanaOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		// NazoFlag[25] == 1 marks this puzzle as solved.
		if (LinkChangeRoom.NazoFlag [25] == 1) {
			return;
		}
		// The answer is exactly slots 0, 1, 4 and 6 on and 2, 3, 5 and 7 off. That is four active
		// slots, within the cap of five, and AppleTanaObj needs at least eight entries.
		if (AppleTanaObj [0].activeSelf &&
			AppleTanaObj [1].activeSelf &&
			!AppleTanaObj [2].activeSelf &&
			!AppleTanaObj [3].activeSelf &&
			AppleTanaObj [4].activeSelf &&
			!AppleTanaObj [5].activeSelf &&
			AppleTanaObj [6].activeSelf &&
			!AppleTanaObj [7].activeSelf
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushAppleTanaOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	IEnumerator CoPushAppleTanaOK(){
		// Layer -1 and normalized time 0 restart the lid animation from its start. Item 7 is then
		// removed and input is locked for about one second.
		AppleFutaAnim.Play ("AppleFuta",-1,0);
		LinkItemBox.DelItemBox (7);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 1;

			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (25);


	}







	/// <summary>
	/// Reads the current digit back from the sprite's name, so DigitalSprite[n] must be the sprite
	/// named n for "0".."9". A name that is not a number makes int.Parse throw. Example: "9"
	/// becomes 10 and wraps to 0.
	/// </summary>
	public void PushDigitalButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		PushPuzzleButtonSound ();
		int num = int.Parse (DigitalButtonObj [a].GetComponent<Image> ().sprite.name);
		num++;
		if (num > 9) {
			num = 0;
		}
		DigitalButtonObj [a].GetComponent<Image> ().sprite = DigitalSprite [num];
	}

	public void PushDigitalOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		// The answer is compared as sprite-name strings, one per dial in order.
		if (
			DigitalButtonObj [0].GetComponent<Image> ().sprite.name == "1" &&
			DigitalButtonObj [1].GetComponent<Image> ().sprite.name == "1" &&
			DigitalButtonObj [2].GetComponent<Image> ().sprite.name == "4" &&
			DigitalButtonObj [3].GetComponent<Image> ().sprite.name == "8"
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushDigitalOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// Room3DObj[19] slides 0.8 units along local z from -0.76 over about one second (timer rate
	/// 1).
	/// </summary>
	IEnumerator CoPushDigitalOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [22].transform.Find ("16").gameObject);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 1;
			Vector3 p = LinkChangeRoom.Room3DObj [19].transform.localPosition;
			p.z = -0.76f +(timer*0.8f);
			LinkChangeRoom.Room3DObj [19].transform.localPosition = p;
			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (19);


	}

	/// <summary>
	/// Uses the same wrap-around digit cycle as PushDigitalButton, with MississippiSprite indexed
	/// by digit.
	/// </summary>
	public void PushMississippiButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		PushPuzzleButtonSound ();
		int num = int.Parse (MississippiButtonObj [a].GetComponent<Image> ().sprite.name);
		num++;
		if (num > 9) {
			num = 0;
		}
		MississippiButtonObj [a].GetComponent<Image> ().sprite = MississippiSprite [num];
	}

	public void PushMississippiOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (
			MississippiButtonObj [0].GetComponent<Image> ().sprite.name == "1" &&
			MississippiButtonObj [1].GetComponent<Image> ().sprite.name == "4" &&
			MississippiButtonObj [2].GetComponent<Image> ().sprite.name == "2" &&
			MississippiButtonObj [3].GetComponent<Image> ().sprite.name == "4"
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushMississippiOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// Over about one second, Room3DObj[17] moves 2 units down local z while Room3DObj[18] moves 2
	/// units up world x.
	/// </summary>
	IEnumerator CoPushMississippiOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [21].transform.Find ("15").gameObject);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 1;
			Vector3 p = LinkChangeRoom.Room3DObj [17].transform.localPosition;
			p.z = 15.632f - (timer *2);
			LinkChangeRoom.Room3DObj [17].transform.localPosition = p;

			p = LinkChangeRoom.Room3DObj [18].transform.position;
			p.x = -17.53295f + (timer *2);
			LinkChangeRoom.Room3DObj [18].transform.position = p;
			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (18);


	}






	/// <summary>
	/// Sets every indicator back to PicMat[0] and zeroes the recorded taps. PicQuad must be at
	/// least as long as PicButtonObj.
	/// </summary>
	public void PicButtonReset(){
		PicNum = 0;
		for (int i = 0; i < PicButtonObj.Length; i++) {
			PicButtonObj [i].GetComponent<Renderer> ().material = PicMat[0];
			PicQuad [i] = 0;
		}
	}

	/// <summary>
	/// Each tap lights indicator PicNum - 1 with PicMat[1] and records button a there. The seventh
	/// tap clears everything instead of recording. Example: after six taps the next tap sets PicNum
	/// to 7 and resets it to 0, so the tap after that fills position 0 again.
	/// </summary>
	public void PushPicButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (LinkChangeRoom.NazoFlag [17] == 1) {
			return;
		}
		PushPuzzleButtonSound ();
		PicNum++;
		if (PicNum == 7) {
			PicButtonReset ();
		} else {
			PicButtonObj [PicNum-1].GetComponent<Renderer> ().material = PicMat[1];
			PicQuad [PicNum - 1] = a;

		}
	}

	public void PushPicOK(){
		if (LinkChangeRoom.NazoFlag [17] == 1) {
			return;
		}
		if(!LinkGuiManager.isMove){
			return;
		}
		// Positions 4 and 5 must hold 1 and 2, and untapped positions stay 0. A match therefore
		// needs exactly six taps in this order.
		if ((PicQuad [0] == 2 &&
			PicQuad [1] == 3 &&
			PicQuad [2] == 1 &&
			PicQuad [3] == 0 &&
			PicQuad [4] == 1 &&
			PicQuad [5] == 2)
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushPicOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// Shows Room3DObj[25], plays the "Gaku" animation from its start, and keeps input locked for a
	/// fixed two seconds.
	/// </summary>
	IEnumerator CoPushPicOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [19].transform.Find ("3").gameObject);
		LinkChangeRoom.Room3DObj[25].SetActive(true);

		PicRootObj.GetComponent<Animator> ().Play ("Gaku",-1,0);
		LinkGuiManager.isMove = false;
		yield return new WaitForSeconds (2.0f);
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (17);
	}

	/// <summary>
	/// Uses the same digit cycle as PushDigitalButton, with ShikaSprite indexed by digit.
	/// </summary>
	public void PushShikaButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		PushPuzzleButtonSound ();
		int num = int.Parse (ShikaButtonObj [a].GetComponent<Image> ().sprite.name);
		num++;
		if (num > 9) {
			num = 0;
		}
		ShikaButtonObj [a].GetComponent<Image> ().sprite = ShikaSprite [num];
	}

	public void PushShikaOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (ShikaButtonObj [0].GetComponent<Image> ().sprite.name == "4" &&
			ShikaButtonObj [1].GetComponent<Image> ().sprite.name == "6" &&
			ShikaButtonObj [2].GetComponent<Image> ().sprite.name == "7" &&
			ShikaButtonObj [3].GetComponent<Image> ().sprite.name == "2"
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushShikaOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	IEnumerator CoPushShikaOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [18].transform.Find ("15").gameObject);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 1;
			Vector3 p = LinkChangeRoom.Room3DObj [14].transform.localPosition;
			p.z = 15.665f - (timer *2);
			LinkChangeRoom.Room3DObj [14].transform.localPosition = p;

			p = LinkChangeRoom.Room3DObj [15].transform.position;
			p.x = -17.53295f + (timer *2);
			LinkChangeRoom.Room3DObj [15].transform.position = p;
			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (15);


	}

	/// <summary>
	/// Wraps after 5, so these sprites are named "0".."5" and HakoSprite needs six entries.
	/// Example: "5" becomes 6 and wraps to 0.
	/// </summary>
	public void PushHakoButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		PushPuzzleButtonSound ();
		int num = int.Parse (HakoButtonObj [a].GetComponent<Image> ().sprite.name);
		num++;
		if (num > 5) {
			num = 0;
		}
		HakoButtonObj [a].GetComponent<Image> ().sprite = HakoSprite [num];
	}

	public void PushHakoOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (HakoButtonObj [0].GetComponent<Image> ().sprite.name == "4" &&
			HakoButtonObj [1].GetComponent<Image> ().sprite.name == "1" &&
			HakoButtonObj [2].GetComponent<Image> ().sprite.name == "3" &&
			HakoButtonObj [3].GetComponent<Image> ().sprite.name == "2"
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushHakoOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// Plays the "Hako" animation on Room3DObj[10] and locks input for about one second. It then
	/// passes room index 12 to SetChangeRoom.
	/// </summary>
	IEnumerator CoPushHakoOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [13].transform.Find ("8").gameObject);
		LinkChangeRoom.Room3DObj [10].GetComponent<Animator> ().Play ("Hako", -1, 0);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 1;
			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (12);


	}



	/// <summary>
	/// Reapplies every key colour from its index, so HonKeyMat, HonKeyColorInt and HonKeyColor must
	/// stay aligned.
	/// </summary>
	void SetHonKeyColor(){
		for (int i = 0; i < HonKeyMat.Length; i++) {
			HonKeyMat [i].color= HonKeyColor [HonKeyColorInt[i]];
		}
	}

	/// <summary>
	/// Advances key a's colour index and wraps from 5 to 0 (5 becomes 6, then 0). All materials are
	/// then refreshed.
	/// </summary>
	public void PushHonKeyButton(int a){
		PushPuzzleButtonSound ();
		HonKeyColorInt [a]++;
		if (HonKeyColorInt [a] == 6) {
			HonKeyColorInt [a] = 0;
		}

		SetHonKeyColor ();
	}

	public void PushHonKeyOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		// The answer compares colour indices (3, 5, 1), not Color values, so reordering
		// HonKeyColor changes which colours solve it.
		if (HonKeyColorInt [0] == 3 &&
			HonKeyColorInt [1] == 5 &&
			HonKeyColorInt [2] == 1  
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushHonKeyOK());
		} else {
			PushPuzzleOkSound ();
		}
	}
	/// <summary>
	/// Hides HonBeruto and plays the "Book" animation. The wait runs at twice deltaTime, so input
	/// is locked for about half a second.
	/// </summary>
	IEnumerator CoPushHonKeyOK(){
		LinkGuiManager.SetRoom (LinkGuiManager.RoomUIObj [11].transform.Find ("10").gameObject);
		HonBeruto.SetActive (false);
		HonObj.GetComponent<Animator> ().Play ("Book",-1,0);
		LinkGuiManager.isMove = false;

		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 2;
			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (9);


	}



	public void PushHikidashiButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		// The click plays before the NazoFlag[7] check, so once that flag is 1 the dials still
		// click but their digits no longer change.
		PushPuzzleButtonSound ();
		if(LinkChangeRoom.NazoFlag [7] == 1) {
			return;
		}

		int num = int.Parse (HikidashiButtonObj [a].GetComponent<Image> ().sprite.name);
		num++;
		if (num > 9) {
			num = 0;
		}
		HikidashiButtonObj [a].GetComponent<Image> ().sprite = HikidashiSprite [num];
	}

	public void PushHikidashiOK(){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (HikidashiButtonObj [0].GetComponent<Image> ().sprite.name == "2" &&
			HikidashiButtonObj [1].GetComponent<Image> ().sprite.name == "0" &&
			HikidashiButtonObj [2].GetComponent<Image> ().sprite.name == "9" 			
		) {
			isOpenPuzzleKey = true;
			PushPuzzleOkOpenSound ();
			StartCoroutine (CoPushHikidashiOK());
		} else {
			PushPuzzleOkSound ();
		}
	}

	/// <summary>
	/// Room3DObj 4 and 5 slide 2 units down z over about half a second (timer rate 2) before room
	/// index 7 is passed on.
	/// </summary>
	IEnumerator CoPushHikidashiOK(){
		LinkGuiManager.SetRoom(LinkGuiManager.RoomUIObj[5].transform.Find("4").gameObject);
		LinkGuiManager.isMove = false;
		
		float timer = 0;
		while (timer < 1) {
			timer += Time.deltaTime * 2;
			Vector3 p = LinkChangeRoom.Room3DObj [4].transform.position;
			p.z = 16.50093f - (timer*2);
			LinkChangeRoom.Room3DObj [4].transform.position = p;

			p = LinkChangeRoom.Room3DObj [5].transform.position;
			p.z = 14.32000f - (timer    *2);
			LinkChangeRoom.Room3DObj [5].transform.position = p;

			yield return 0;
		}
		LinkGuiManager.isMove = true;
		LinkChangeRoom.RoomChangeNum = 1;
		LinkChangeRoom.SetChangeRoom (7);

	}


	/// <summary>
	/// Needs item 1 or item 3. If both are held, item 3 is used, because the later check wins. The
	/// item is removed and input is locked before the coroutine starts.
	/// </summary>
	public void Gacha3DStart(){
		if (isGachaPlay) {
			return;
		}
		if (LinkItemBox.ItemFlag [1] == 1 || LinkItemBox.ItemFlag [3] == 1) {
			isGachaPlay = true;
			LinkGuiManager.isMove = false;
			int p = 1;
			if (LinkItemBox.ItemFlag [1] == 1) {
				p = 1;
			}
			if (LinkItemBox.ItemFlag [3] == 1) {
				p = 3;
			}
			LinkItemBox.DelItemBox (p);
			StartCoroutine (CoGacha3DStart(p));
		}
	}

	/// <summary>
	/// Timeline: the coin shows for 0.5 s, the coin sound plays, and 0.7 s later the coin hides.
	/// The machine then animates and the two balls appear. After 2 s the windows switch to Window50
	/// and the slot objects swap. After 2 s more the prize is given: item 10 for coin 3, otherwise
	/// item 9. After a final 2 s everything returns to its starting state, about 7.2 s in all.
	/// </summary>
	IEnumerator CoGacha3DStart(int a){
		GachaCoinObj.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		GachaCoinSound ();
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForSeconds (0.2f);
		GachaCoinObj.SetActive (false);
	
		GachaRootObj.GetComponent<Animator> ().Play ("Gacha", -1, 0);
		GachaKaitenSound ();


		GachaBall [0].SetActive (true);
		GachaBall [1].SetActive (true);
		yield return new WaitForSeconds (2.0f);
		GachaMat.mainTexture = Window50;
		GachaWindowMat.mainTexture = Window50;
		GachaCoinIreruObjA.SetActive (false);
		GachaCoinIreruObjB.SetActive (true);

		yield return new WaitForSeconds (2.0f);
		int ItemID = 9;
		if (a == 3) {
			ItemID = 10;
		}
		LinkItemBox.GetItem (ItemID);

		yield return new WaitForSeconds (2.0f);
		GachaMat.mainTexture = Window100;
		GachaWindowMat.mainTexture = Window100;
		GachaCoinIreruObjA.SetActive (true);
		GachaCoinIreruObjB.SetActive (false);
		GachaBall [0].SetActive (false);
		GachaBall [1].SetActive (false);


		isGachaPlay = false;
		LinkGuiManager.isMove = true;
	}


	/// <summary>
	/// Panel 1 opens only once NazoFlag[7] == 1; any other panel opens at once. For a == 1 with
	/// NazoFlag[7] other than 0 or 1, no panel opens, yet the sound and the UI hiding below still
	/// run.
	/// </summary>
	public void PushPanelOpenButton(int a){
		if(!LinkGuiManager.isMove){
			return;
		}
		if (a == 1 && LinkChangeRoom.NazoFlag [7] == 0) {
			return;
		} else {
			if (a == 1) {
				if (LinkChangeRoom.NazoFlag [7] == 1) {
					PanelObj [a].SetActive (true);
					// Stops the RoomUIObj[4] child "29" from taking clicks while panel 1 is open;
					// PushCloseButton turns it back on.
					LinkGuiManager.RoomUIObj [4].transform.Find ("29").gameObject.GetComponent<Image> ().raycastTarget = false;

					LinkGuiManager.isMove = false;
				}
			} else {
				PanelObj [a].SetActive (true);
				LinkGuiManager.isMove = false;
			}
		}
		PushPuzzleOpenSound ();
		LinkGuiManager.UIRootObj.SetActive (false);
	}

	/// <summary>
	/// Restores isMove and the main UI with no checks, whichever panel is being closed.
	/// </summary>
	public void PushCloseButton(int a){
		PanelObj [a].SetActive (false);
		if (a == 1) {
			LinkGuiManager.RoomUIObj [4].transform.Find ("29").gameObject.GetComponent<Image> ().raycastTarget = true;
		}
		LinkGuiManager.isMove = true;
		LinkGuiManager.UIRootObj.SetActive (true);
	}






	/// <summary>
	/// Each sound method below passes a fixed clip index and volume to LinkSoundScript.PlaySound,
	/// so the clip order in SoundScript must match these indices.
	/// </summary>
	public void PushPuzzleButtonSound(){
		LinkSoundScript.PlaySound (24, 1.0f);
	}

	public void PushPuzzleOpenSound(){
		LinkSoundScript.PlaySound (13, 1.0f);
	}

	public void PushPuzzleCloseSound(){
		LinkSoundScript.PlaySound (19, 1.0f);
	}

	public void PushPuzzleOkSound(){
		LinkSoundScript.PlaySound (10, 1.0f);
	}

	public void PushPuzzleOkOpenSound(){
		LinkSoundScript.PlaySound (11, 1.0f);
	}





	public void GachaCoinSound(){
		LinkSoundScript.PlaySound (16, 1.0f);
	}

	public void GachaKaitenSound(){
		LinkSoundScript.PlaySound (14, 0.5f);
	}

	public void GachaSound(){
		LinkSoundScript.PlaySound (15, 1.0f);
	}

	public void BreakeButaSound(){
		LinkSoundScript.PlaySound (17, 1.0f);
	}

	public void FurGameCancelSound(){
		LinkSoundScript.PlaySound (0, 1.0f);
	}

	public void FurGameSound(){
		LinkSoundScript.PlaySound (1, 1.0f);
	}


}
