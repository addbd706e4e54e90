/*
 * Tracks the item slots: which item sits in each slot, each item's held state and which slot is
 * selected for use. Start restores slot and item numbers from PlayerPrefs, or resets them or seeds
 * them from debug keys, and draws the slots. GetItem puts an item in the first slot whose image
 * sprite is named Empty, saves it and runs the CoGetItem pop-up, which redraws the slots when it
 * finishes. Selecting a slot sets ItemFlag for its item id, and DelItemBox empties a slot and
 * marks the item as spent. Every saved change is written under a main key and a Bak key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ItemBox : MonoBehaviour{

	public GameObject[] ItemBoxObj;
	/// <summary>
	/// Item id held in each slot; 0 is empty and maps to ItemSprite[0].
	/// </summary>
	public int[] BoxItemNum;
	/// <summary>
	/// Per item id: 0 not yet taken, 1 taken (GetItem), 2 spent (DelItemBox).
	/// </summary>
	public int[] ItemNum;
	public Sprite[] ItemSprite;
	public int[] GetItemButtonNum;
	/// <summary>
	/// Per item id: 1 while that item's slot is selected for use, otherwise 0.
	/// </summary>
	public int[] ItemFlag;

	public GuiManager LinkGuiManager;
	public PuzzleScript LinkPuzzleScript;

	public SoundScript LinkSoundScript;

	public GameObject BlackImage;
	public GameObject GetItemImage;
	public GameObject CanvasObj;
	Vector2 ViewportPoint;
	Vector2 TouchPoint;

	public GameObject[] ItemBoxPosImage;
	public Sprite[] AppleItemSprite;

	public bool isItemBoxSelect;

	void Start () {
		ItemFlag = new int[ItemSprite.Length];
		BoxItemNum = new int[ItemBoxObj.Length];
		ItemNum = new int[ItemSprite.Length];

		// A value of 1 clears the saved keys and leaves the fresh arrays at zero. A value of -1
		// copies the Debug keys into both the main and backup keys. Any other value loads
		// normally.
		int ResetData = PlayerPrefs.GetInt("ResetData",0);			//リセットするか否か(1=>リセット)
		if(ResetData == 1){
			for(int i=0;i<BoxItemNum.Length;i++){
				PlayerPrefs.SetInt("BoxItemNum"+i,0);
				PlayerPrefs.SetInt("BoxItemNumBak"+i,0);
			}

			for(int i=0;i<ItemNum.Length;i++){
				PlayerPrefs.SetInt("ItemNum"+i,0);
				PlayerPrefs.SetInt("ItemNumBak"+i,0);
			}
		}
		else if(ResetData == -1){
			for(int i=0;i<BoxItemNum.Length;i++){
				BoxItemNum[i] = PlayerPrefs.GetInt("DebugBoxItemNum"+i,0);
				PlayerPrefs.SetInt("BoxItemNum"+i,BoxItemNum[i]);
				PlayerPrefs.SetInt("BoxItemNumBak"+i,BoxItemNum[i]);
			}
			
			for(int i=0;i<ItemNum.Length;i++){
				ItemNum[i] = PlayerPrefs.GetInt("DebugItemNum"+i,0);
				PlayerPrefs.SetInt("ItemNum"+i,ItemNum[i]);
				PlayerPrefs.SetInt("ItemNumBak"+i,ItemNum[i]);
			}
		}
		else{
		
			for(int i=0;i<BoxItemNum.Length;i++){
				BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNum"+i,0);
				// A zero main value falls back to the backup key, so a main key that reads 0 is
				// recovered from Bak when Bak holds a nonzero id.
				if(BoxItemNum[i] == 0){
					BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNumBak"+i,0);
				}
			}
	
			for(int i=0;i<ItemNum.Length;i++){
				ItemNum[i] = PlayerPrefs.GetInt("ItemNum"+i,0);
				if(ItemNum[i] == 0){
					ItemNum[i] = PlayerPrefs.GetInt("ItemNumBak"+i,0);
				}
			}
		}
		SetBoxItem();
	}

	void Update () {
	}

	public void GetItemSound(){
		LinkSoundScript.PlaySound(6,1.0f);
	}
	public void SelectItemSound(){
		LinkSoundScript.PlaySound(23,0.5f);
	}

	public void GetItem(int item){

		int EmptyItembox=-1;
		// A slot counts as empty by the name of its current sprite, not by BoxItemNum. If no slot
		// is empty, nothing is stored and no animation runs.
		for(int i=0;i<ItemBoxObj.Length;i++){
			if(ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name == "Empty" )
			{
				EmptyItembox=i;
				break;
			}
		}

		if(EmptyItembox > -1){

			ItemNum[item] = 1;
			PlayerPrefs.SetInt("ItemNum"+item,ItemNum[item]);
			PlayerPrefs.SetInt("ItemNumBak"+item,ItemNum[item]);
			
			BoxItemNum[EmptyItembox] = item;

			// The pop-up image shows the new item; after all three effect children are cleared,
			// ids 101, 102 and 106 switch on their matching one.
			GetItemImage.GetComponent<Image>().sprite = ItemSprite[ BoxItemNum[EmptyItembox] ];
			GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(false);
			GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(false);
			GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(false);
			if(BoxItemNum[EmptyItembox]==101){
				GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(true);
			}
			else if(BoxItemNum[EmptyItembox]==102){
				GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(true);
			}
			else if(BoxItemNum[EmptyItembox]==106){
				GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(true);
			}


			PlayerPrefs.SetInt("BoxItemNum"+EmptyItembox,BoxItemNum[EmptyItembox]);
			PlayerPrefs.SetInt("BoxItemNumBak"+EmptyItembox,BoxItemNum[EmptyItembox]);

			GetItemSound();
			// The slot image itself is redrawn only when CoGetItem finishes.
			StartCoroutine(CoGetItem(item,EmptyItembox));
		}
		else{
		}
	}

	IEnumerator CoGetItem(int num,int box){

		// The pop-up starts from the last pointer position, converted to canvas-centred
		// coordinates.
		ViewportPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		TouchPoint = ViewportPoint;

		Vector2 WorldObject_ScreenPosition = WorldObjectScreenPosition(TouchPoint,CanvasObj);

		// Items 9 and 10 start from the canvas centre while the puzzle's gacha is playing.
		if(num==9 || num==10){
			if(LinkPuzzleScript.isGachaPlay){
				WorldObject_ScreenPosition = Vector2.zero;
			}
		}

		GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = WorldObject_ScreenPosition;

		BlackImage.SetActive(true);
		GetItemImage.SetActive(true);

		float timer = 0;
		Color col = BlackImage.GetComponent<Image>().color;
		col.a = 0;
		
		while(timer < 1){
			// timer rises at 5 per second, so the fade-in takes 0.2 s. Over that time the black
			// image reaches alpha 0.5 while the item grows to full size and moves to the centre.
			timer += Time.deltaTime*5.0f;
			if(timer>1)
				timer = 1;
			
			col.a = timer*0.5f;
			BlackImage.GetComponent<Image>().color = col;
			
			GetItemImage.transform.localScale = new Vector3(timer,timer,timer);
			
			Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
			vec.x = Mathf.Lerp( WorldObject_ScreenPosition.x , 0 , timer );
			vec.y = Mathf.Lerp( WorldObject_ScreenPosition.y , 0 , timer );
			GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;
			yield return 0;
		}

		yield return new WaitForSeconds(1.0f);
		Vector2 boxp = ItemBoxPosImage[box].GetComponent<Image>().rectTransform.localPosition;
		// After a 1 s hold, timer runs back to 0 over 0.2 s. Lerp(boxp, 0, timer) moves the
		// shrinking item from the centre (timer 1) to its slot position (timer 0).
		while(timer > 0){
			timer -= Time.deltaTime*5.0f;
			if(timer<0)
				timer = 0;

			col.a = timer*0.5f;
			BlackImage.GetComponent<Image>().color = col;

			GetItemImage.transform.localScale = new Vector3(timer,timer,timer);
			
			Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
			vec.x = Mathf.Lerp( boxp.x , 0 , timer );
			vec.y = Mathf.Lerp( boxp.y , 0 , timer );
			GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;
			yield return 0;
		}
		
		BlackImage.SetActive(false);
		GetItemImage.SetActive(false);
		
		SetBoxItem();
	}

	void SetBoxItem(){

		for(int i=0;i<ItemBoxObj.Length;i++){
			// Item 7 takes its sprite from AppleItemSprite at the index
			// LinkPuzzleScript.CheckAppleTana returns. Effects are only switched on here;
			// DelItemBox switches them off.
			ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[i]];
			if(BoxItemNum[i]==7){
				ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = AppleItemSprite[LinkPuzzleScript.CheckAppleTana()];
			}
			if(BoxItemNum[i]==101){
				ItemBoxObj[i].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(true);
			}
			else if(BoxItemNum[i]==102){
				ItemBoxObj[i].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(true);
			}
			else if(BoxItemNum[i]==106){
				ItemBoxObj[i].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(true);
			}
		}
	}

	public void PushItemBoxButton(int num){

		// Proceeds when either isMove or isItemBoxSelect is true; slots holding id 0 are ignored.
		if(!LinkGuiManager.isMove && !isItemBoxSelect)
		{
			return;
		}

		if( BoxItemNum[num] != 0){

			// Pressing the selected slot deselects it. Pressing another slot first clears every
			// selected slot, so at most one stays selected.
			if( ItemBoxObj[num].transform.Find("UseImage").gameObject.activeSelf ){			//アイテム使用オンオフ
				ItemBoxObj[num].transform.Find("UseImage").gameObject.SetActive(false);
				SetItemUseFlag(BoxItemNum[num],0);
			}
			else{
				for(int i=0;i<ItemBoxObj.Length;i++){
					if( ItemBoxObj[i].transform.Find("UseImage").gameObject.activeSelf ){
						ItemBoxObj[i].transform.Find("UseImage").gameObject.SetActive(false);
						SetItemUseFlag(BoxItemNum[i],0);
					}
				}
				ItemBoxObj[num].transform.Find("UseImage").gameObject.SetActive(true);
				SetItemUseFlag(BoxItemNum[num],1);
			}
			SelectItemSound();
		}
	}


	void SetItemUseFlag(int num,int flag){
		ItemFlag[num] = flag;
	}

	Vector2 WorldObjectScreenPosition(Vector2 vp , GameObject ro){

		RectTransform canvas_rect = ro.GetComponent<RectTransform>();
		
		Vector2 callPos = Vector2.zero;
		Vector2 world_ScreenPosition	= Vector2.zero;
		Vector2 callPos_output			= Vector2.zero;
		
		// Maps a 0..1 viewport point to coordinates centred on the canvas: on a 1080x1920 canvas,
		// (0.5, 0.25) becomes (0, -480).
		callPos_output.x = vp.x * canvas_rect.sizeDelta.x - callPos.x - canvas_rect.sizeDelta.x*0.5f;
		callPos_output.y = vp.y * canvas_rect.sizeDelta.y - callPos.y - canvas_rect.sizeDelta.y*0.5f;
		world_ScreenPosition = callPos_output;
		
		return world_ScreenPosition;
	}

	public bool CheckGetItem(int itemnum){
		bool ret=false;
		// Scanning starts at index 1, so entry 0 never matches.
		for(int i=1;i<GetItemButtonNum.Length;i++){
			if(itemnum == GetItemButtonNum[i]){
				ret = true;
			}
		}
		return ret;
	}
	
	public void StartGetItem(int itemnum){
		
		for(int i=1;i<GetItemButtonNum.Length;i++){
			if(itemnum == GetItemButtonNum[i]){
				// The index in GetItemButtonNum is passed as the item id, so a value listed twice
				// starts GetItem twice.
				GetItem(i);
			}
		}
	}

	public bool CheckItemBoxEmpty(){
	
		bool ret=false;
		for(int i=0;i<ItemBoxObj.Length;i++){
			if(ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite.name == "Empty" ){
				ret=true;
				break;
			}
		}
		
		return ret;
	}

	public void DelItemBox(int item){

		ItemNum[item] = 2;
		PlayerPrefs.SetInt("ItemNum"+item,ItemNum[item]);
		PlayerPrefs.SetInt("ItemNumBak"+item,ItemNum[item]);

		int DelItemNum = 0;
		// The search skips slot 0; when no later slot holds the item, DelItemNum stays 0 and slot
		// 0 is the one cleared.
		for(int i=1;i<BoxItemNum.Length;i++){
			if(BoxItemNum[i] == item){
				DelItemNum = i;
				break;
			}
		}

		BoxItemNum[DelItemNum] = 0;

		PlayerPrefs.SetInt("BoxItemNum"+DelItemNum,BoxItemNum[DelItemNum]);
		PlayerPrefs.SetInt("BoxItemNumBak"+DelItemNum,BoxItemNum[DelItemNum]);
		
		ItemBoxObj[DelItemNum].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[0];
		ItemBoxObj[DelItemNum].transform.Find("UseImage").gameObject.SetActive(false);
		ItemBoxObj[DelItemNum].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(false);
		ItemBoxObj[DelItemNum].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(false);
		ItemBoxObj[DelItemNum].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(false);
		ItemFlag[item] = 0;
	}

	public void SetItemReturn(int item){

		// Goes through GetItem again, so the item's state returns to 1 and an Empty slot is
		// needed.
		GetItem(item);
	}

}
