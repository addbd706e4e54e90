/*
 * Keeps the escape game's puzzle progress as an integer array of flags, saves each flag under a
 * primary PlayerPrefs key and a backup key, and rebuilds the scene from those flags. Start loads
 * the flags and the tap, hint and time counters, or wipes them or seeds them from debug keys
 * depending on the ResetData pref, then writes the counters to the UI and calls RoomChange.
 * RoomChange walks the flags in ascending order and toggles UI children, 3D objects, animations
 * and positions to match. SetChangeRoom stores one flag and replays RoomChange. The Check methods
 * test whether a set of child objects are all active and, if so, update flags and scene, often
 * through coroutines that hold GuiManager.isMove false while they animate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reaches the other game components only through the Link fields. Start dereferences them without
/// checks, so they must be assigned before Start runs.
/// </summary>
public class ChangeRoom : MonoBehaviour
{
	/// <summary>
	/// Supplies the RoomObj and RoomUIObj arrays indexed by room number, the isMove switch that the
	/// sequences here hold false, the tap and time counters, and the effect anchor objects.
	/// </summary>
	public GuiManager LinkGuiManager;

	public TextController LinkTextController;

	public ItemBox LinkItemBox;

	public SoundScript LinkSoundScript;

	public PuzzleScript LinkPuzzleScript;

	public HintScript LinkHintScript;

	/// <summary>
	/// Puzzle progress per slot. Start replaces any serialized value with a new 70-element array,
	/// so the array is null until Start has run. Most slots are tested for exactly 1 by RoomChange.
	/// Slots 29 to 33 instead hold a 1-based index into PuzzleScript.PObj, and slot 0 receives a
	/// room index from CoWarpZone.
	/// </summary>
	public int[] NazoFlag;

	/// <summary>
	/// Target point for SetEffect, which pulls effect positions toward this object's position.
	/// </summary>
	public GameObject CanvasCameraObj;

	/// <summary>
	/// 3D scene objects that RoomChange and the coroutines show, hide, move or animate. RoomChange
	/// alone references indices up to 42.
	/// </summary>
	public GameObject[] Room3DObj;

	/// <summary>
	/// SetChangeRoom writes this value into the flag it is given. The default of 1 is the value
	/// most RoomChange tests look for.
	/// </summary>
	public int RoomChangeNum = 1;

	/// <summary>
	/// Loads or resets saved progress, pushes the counters to the UI and rebuilds the scene.
	/// NazoFlag must exist before any branch indexes it, and the counters must be loaded before the
	/// text lines below read them.
	/// </summary>
	private void Start()
	{
		this.NazoFlag = new int[70];
		// ResetData selects the branch: 1 wipes saved progress, -1 seeds it from the Debug keys,
		// and any other value resumes normally. That includes the default 0 returned when the key
		// is absent.
		int resetData = PlayerPrefs.GetInt("ResetData", 0);
		if (resetData == 1)
		{
			// Only PlayerPrefs are zeroed here. The array is already all zeros from the allocation
			// above. The tap, hint and time values on GuiManager and HintScript are not assigned,
			// so the texts below show whatever those components already hold.
			for (int i = 0; i < this.NazoFlag.Length; i++)
			{
				PlayerPrefs.SetInt("NazoFlag" + i, 0);
				PlayerPrefs.SetInt("NazoFlagBak" + i, 0);
			}
			PlayerPrefs.SetInt("HintCount", 0);
			PlayerPrefs.SetInt("HintCountBak", 0);
			PlayerPrefs.SetInt("TapCount", 0);
			PlayerPrefs.SetInt("TapCountBak", 0);
			PlayerPrefs.SetFloat("TimeCount", 0f);
			PlayerPrefs.SetFloat("TimeCountBak", 0f);
		}
		else if (resetData == -1)
		{
			// Debug seed: each flag is read from its DebugNazoFlag key and then written to both
			// the live key and the backup key, so a later normal start reads the same values.
			for (int j = 0; j < this.NazoFlag.Length; j++)
			{
				this.NazoFlag[j] = PlayerPrefs.GetInt("DebugNazoFlag" + j, 0);
				PlayerPrefs.SetInt("NazoFlag" + j, this.NazoFlag[j]);
				PlayerPrefs.SetInt("NazoFlagBak" + j, this.NazoFlag[j]);
			}
			// Each counter reads its Debug key and falls back to the matching DebugBak key when
			// the first yields 0. The result is then written to both live keys below.
			this.LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCount", 0);
			if (this.LinkGuiManager.TapCount == 0)
			{
				this.LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCountBak", 0);
			}
			this.LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCount", 0);
			if (this.LinkHintScript.HintCount == 0)
			{
				this.LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCountBak", 0);
			}
			this.LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCount", 0f);
			if (this.LinkGuiManager.TimeCount == 0f)
			{
				this.LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCountBak", 0f);
			}
			PlayerPrefs.SetInt("HintCount", this.LinkHintScript.HintCount);
			PlayerPrefs.SetInt("HintCountBak", this.LinkHintScript.HintCount);
			PlayerPrefs.SetInt("TapCount", this.LinkGuiManager.TapCount);
			PlayerPrefs.SetInt("TapCountBak", this.LinkGuiManager.TapCount);
			PlayerPrefs.SetFloat("TimeCount", this.LinkGuiManager.TimeCount);
			PlayerPrefs.SetFloat("TimeCountBak", this.LinkGuiManager.TimeCount);
		}
		else
		{
			// Normal resume: a 0 in the primary key is treated as unset, and the backup key is
			// read instead. Every write in this class stores both keys with the same value, so
			// they normally match. If the primary reads 0 and the backup reads 5, the flag becomes
			// 5.
			for (int k = 0; k < this.NazoFlag.Length; k++)
			{
				this.NazoFlag[k] = PlayerPrefs.GetInt("NazoFlag" + k, 0);
				if (this.NazoFlag[k] == 0)
				{
					this.NazoFlag[k] = PlayerPrefs.GetInt("NazoFlagBak" + k, 0);
				}
			}
			// The counters use the same primary-then-backup fallback, so a genuine count of 0 also
			// consults the backup key.
			this.LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCount", 0);
			if (this.LinkGuiManager.TapCount == 0)
			{
				this.LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCountBak", 0);
			}
			this.LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCount", 0);
			if (this.LinkHintScript.HintCount == 0)
			{
				this.LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCountBak", 0);
			}
			this.LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCount", 0f);
			if (this.LinkGuiManager.TimeCount == 0f)
			{
				this.LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCountBak", 0f);
			}
		}
		// With HintCount 3 this shows 'Hint : 3'. The tap text below is built the same way.
		this.LinkHintScript.HintText.text = "Hint : " + this.LinkHintScript.HintCount;
		this.LinkGuiManager.TapText.text = "Tap : " + this.LinkGuiManager.TapCount;
		this.LinkGuiManager.SetTimeText(this.LinkGuiManager.TimeCount);
		// RoomChange replays every stored flag onto the freshly loaded scene before
		// GuiManager.SetStartRoom runs.
		this.RoomChange();
		this.LinkGuiManager.SetStartRoom();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Records RoomChangeNum in slot f, saves it to both keys, and then replays all flags through
	/// RoomChange, not just the one that changed. With RoomChangeNum 1 and f 9, slot 9 becomes 1,
	/// and the book branch runs on this call and on every later one.
	/// </summary>
	public void SetChangeRoom(int f)
	{
		this.NazoFlag[f] = this.RoomChangeNum;
		PlayerPrefs.SetInt("NazoFlag" + f, this.NazoFlag[f]);
		PlayerPrefs.SetInt("NazoFlagBak" + f, this.NazoFlag[f]);
		this.RoomChange();
	}

	/// <summary>
	/// Applies every flag in ascending order, so the result is the accumulated state rather than a
	/// one-time transition, and calling it again is harmless. A later slot can undo an earlier one.
	/// With slots 1 and 3 both at 1, slot 1 sets blend shape weight 100 and swaps UI -1 for -3.
	/// Slot 3 then sets the weight back to 0 and restores -1.
	/// </summary>
	private void RoomChange()
	{
		if (this.NazoFlag[1] == 1)
		{
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-1").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-3").gameObject.SetActive(true);
			this.Room3DObj[0].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100f);
		}
		if (this.NazoFlag[2] == 1)
		{
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-2").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-4").gameObject.SetActive(true);
			this.Room3DObj[1].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 100f);
		}
		if (this.NazoFlag[3] == 1)
		{
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-3").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-1").gameObject.SetActive(true);
			this.Room3DObj[0].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 0f);
		}
		if (this.NazoFlag[4] == 1)
		{
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-4").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[2].transform.Find("-2").gameObject.SetActive(true);
			this.Room3DObj[1].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, 0f);
		}
		if (this.NazoFlag[5] == 1)
		{
			this.LinkGuiManager.RoomUIObj[4].transform.Find("-5").gameObject.SetActive(false);
			this.Room3DObj[2].SetActive(false);
		}
		if (this.NazoFlag[6] == 1)
		{
			this.LinkGuiManager.RoomUIObj[3].transform.Find("-6").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[1].transform.Find("-8").gameObject.SetActive(true);
			this.Room3DObj[3].SetActive(false);
		}
		if (this.NazoFlag[7] == 1)
		{
			// The z values written below are absolute world positions, not offsets, so replaying
			// this branch does not move the objects any further.
			this.LinkGuiManager.RoomUIObj[4].transform.Find("5").gameObject.SetActive(false);
			Vector3 position = this.Room3DObj[4].transform.position;
			position.z = 14.500931f;
			this.Room3DObj[4].transform.position = position;
			position = this.Room3DObj[5].transform.position;
			position.z = 12.32f;
			this.Room3DObj[5].transform.position = position;
		}
		if (this.NazoFlag[8] == 1)
		{
			this.LinkGuiManager.RoomUIObj[1].transform.Find("-8").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[1].transform.Find("8").gameObject.SetActive(true);
			this.Room3DObj[6].SetActive(true);
		}
		if (this.NazoFlag[9] == 1)
		{
			// Play with normalized time 1 jumps to the end of the Book state, so a replay shows
			// the finished pose without animating again. The other Play calls in this method work
			// the same way.
			this.LinkPuzzleScript.HonObj.GetComponent<Animator>().Play("Book", -1, 1f);
			this.LinkPuzzleScript.HonBeruto.SetActive(false);
			this.LinkGuiManager.RoomUIObj[10].transform.Find("11").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[10].transform.Find("17").gameObject.SetActive(true);
		}
		if (this.NazoFlag[10] == 1)
		{
			this.Room3DObj[7].SetActive(false);
			this.Room3DObj[8].SetActive(true);
			this.Room3DObj[9].SetActive(true);
			this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = 1f;
			this.LinkGuiManager.RoomUIObj[12].transform.Find("-10").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[12].transform.Find("-11").gameObject.SetActive(true);
		}
		// Slot 11 reverses slot 10: it restores objects 7, 8 and 9, returns the colour blend to 0
		// and swaps UI -11 back to -10. Because it is checked after slot 10, a 1 in both slots
		// leaves the slot 11 state.
		if (this.NazoFlag[11] == 1)
		{
			this.Room3DObj[8].SetActive(false);
			this.Room3DObj[7].SetActive(true);
			this.Room3DObj[9].SetActive(false);
			this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = 0f;
			this.LinkGuiManager.RoomUIObj[12].transform.Find("-11").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[12].transform.Find("-10").gameObject.SetActive(true);
		}
		if (this.NazoFlag[12] == 1)
		{
			this.Room3DObj[10].GetComponent<Animator>().Play("Hako", -1, 1f);
			this.LinkGuiManager.RoomUIObj[8].transform.Find("13").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[8].transform.Find("-22").gameObject.SetActive(true);
		}
		if (this.NazoFlag[13] == 1)
		{
			this.Room3DObj[11].SetActive(false);
			this.Room3DObj[12].SetActive(true);
			this.Room3DObj[12].GetComponent<Animator>().Play("Buta", -1, 1f);
			this.LinkGuiManager.RoomUIObj[14].transform.Find("-13").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[14].transform.Find("-14").gameObject.SetActive(true);
		}
		if (this.NazoFlag[14] == 1)
		{
			this.Room3DObj[13].SetActive(false);
			this.LinkGuiManager.RoomUIObj[14].transform.Find("-14").gameObject.SetActive(false);
		}
		if (this.NazoFlag[15] == 1)
		{
			this.LinkGuiManager.RoomUIObj[15].transform.Find("18").gameObject.SetActive(false);
			// Object 14 is moved in local space but object 15 in world space. Each write changes
			// one axis and keeps the other two.
			Vector3 position = this.Room3DObj[14].transform.localPosition;
			position.z = 13.665f;
			this.Room3DObj[14].transform.localPosition = position;
			position = this.Room3DObj[15].transform.position;
			position.x = -15.532949f;
			this.Room3DObj[15].transform.position = position;
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-16").gameObject.SetActive(true);
		}
		if (this.NazoFlag[16] == 1)
		{
			this.Room3DObj[16].SetActive(false);
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-16").gameObject.SetActive(false);
		}
		if (this.NazoFlag[17] == 1)
		{
			this.LinkPuzzleScript.PicRootObj.GetComponent<Animator>().Play("Gaku", -1, 1f);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("19").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("27").gameObject.SetActive(true);
			this.Room3DObj[25].SetActive(true);
		}
		if (this.NazoFlag[18] == 1)
		{
			this.LinkGuiManager.RoomUIObj[15].transform.Find("21").gameObject.SetActive(false);
			Vector3 position = this.Room3DObj[17].transform.localPosition;
			position.z = 13.632f;
			this.Room3DObj[17].transform.localPosition = position;
			position = this.Room3DObj[18].transform.position;
			position.x = -15.532949f;
			this.Room3DObj[18].transform.position = position;
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-28").gameObject.SetActive(true);
		}
		if (this.NazoFlag[19] == 1)
		{
			this.LinkGuiManager.RoomUIObj[16].transform.Find("22").gameObject.SetActive(false);
			Vector3 position = this.Room3DObj[19].transform.localPosition;
			position.z = 0.04000002f;
			this.Room3DObj[19].transform.localPosition = position;
			this.LinkGuiManager.RoomUIObj[16].transform.Find("24").gameObject.SetActive(true);
		}
		if (this.NazoFlag[20] == 1)
		{
			this.Room3DObj[20].SetActive(false);
			this.LinkGuiManager.RoomUIObj[24].transform.Find("-20").gameObject.SetActive(false);
		}
		if (this.NazoFlag[21] == 1)
		{
			this.Room3DObj[21].SetActive(true);
			this.LinkGuiManager.RoomUIObj[25].transform.Find("-21").gameObject.SetActive(false);
			// Slots 21, 23, 27 and 36 each reveal one of the four objects that CheckIroHikidashi
			// tests, so the check is rerun after each of them.
			this.CheckIroHikidashi();
		}
		if (this.NazoFlag[22] == 1)
		{
			this.Room3DObj[22].SetActive(false);
			this.LinkGuiManager.RoomUIObj[8].transform.Find("-22").gameObject.SetActive(false);
		}
		if (this.NazoFlag[23] == 1)
		{
			this.Room3DObj[23].SetActive(true);
			this.LinkGuiManager.RoomUIObj[25].transform.Find("-23").gameObject.SetActive(false);
			this.CheckIroHikidashi();
		}
		if (this.NazoFlag[24] == 1)
		{
			this.Room3DObj[24].SetActive(false);
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-24").gameObject.SetActive(false);
		}
		if (this.NazoFlag[25] == 1)
		{
			this.LinkPuzzleScript.AppleFutaAnim.Play("AppleFuta", -1, 1f);
			this.LinkPuzzleScript.AppleTanaObj[0].SetActive(true);
			this.LinkPuzzleScript.AppleTanaObj[1].SetActive(true);
			this.LinkPuzzleScript.AppleTanaObj[4].SetActive(true);
			this.LinkPuzzleScript.AppleTanaObj[6].SetActive(true);
			this.LinkGuiManager.RoomUIObj[26].transform.Find("-26").gameObject.SetActive(true);
		}
		if (this.NazoFlag[26] == 1)
		{
			this.Room3DObj[27].SetActive(false);
			this.LinkGuiManager.RoomUIObj[26].transform.Find("-26").gameObject.SetActive(false);
		}
		if (this.NazoFlag[27] == 1)
		{
			this.Room3DObj[28].SetActive(true);
			this.LinkGuiManager.RoomUIObj[25].transform.Find("-27").gameObject.SetActive(false);
			this.CheckIroHikidashi();
		}
		if (this.NazoFlag[28] == 1)
		{
			this.Room3DObj[29].SetActive(false);
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-28").gameObject.SetActive(false);
		}
		// Slots 29 to 33 are placement slots. A value v above 0 shows PObj[v - 1] and moves it to
		// PObjPos[slot - 29]. For example, slot 31 holding 3 places PObj[2] at PObjPos[2]. A value
		// of 0 leaves that position empty.
		if (this.NazoFlag[29] > 0)
		{
			this.LinkPuzzleScript.PObj[this.NazoFlag[29] - 1].SetActive(true);
			this.LinkPuzzleScript.PObj[this.NazoFlag[29] - 1].transform.position = this.LinkPuzzleScript.PObjPos[0].position;
		}
		if (this.NazoFlag[30] > 0)
		{
			this.LinkPuzzleScript.PObj[this.NazoFlag[30] - 1].SetActive(true);
			this.LinkPuzzleScript.PObj[this.NazoFlag[30] - 1].transform.position = this.LinkPuzzleScript.PObjPos[1].position;
		}
		if (this.NazoFlag[31] > 0)
		{
			this.LinkPuzzleScript.PObj[this.NazoFlag[31] - 1].SetActive(true);
			this.LinkPuzzleScript.PObj[this.NazoFlag[31] - 1].transform.position = this.LinkPuzzleScript.PObjPos[2].position;
		}
		if (this.NazoFlag[32] > 0)
		{
			this.LinkPuzzleScript.PObj[this.NazoFlag[32] - 1].SetActive(true);
			this.LinkPuzzleScript.PObj[this.NazoFlag[32] - 1].transform.position = this.LinkPuzzleScript.PObjPos[3].position;
		}
		if (this.NazoFlag[33] > 0)
		{
			this.LinkPuzzleScript.PObj[this.NazoFlag[33] - 1].SetActive(true);
			this.LinkPuzzleScript.PObj[this.NazoFlag[33] - 1].transform.position = this.LinkPuzzleScript.PObjPos[4].position;
		}
		if (this.NazoFlag[34] == 1)
		{
			this.LinkGuiManager.RoomUIObj[4].transform.Find("29").gameObject.SetActive(false);
			Vector3 position = this.Room3DObj[30].transform.position;
			position.z = 14.92734f;
			this.Room3DObj[30].transform.position = position;
			position = this.Room3DObj[31].transform.position;
			position.z = 12.675f;
			this.Room3DObj[31].transform.position = position;
			this.LinkGuiManager.RoomUIObj[4].transform.Find("-35").gameObject.SetActive(true);
		}
		if (this.NazoFlag[35] == 1)
		{
			this.Room3DObj[32].SetActive(false);
			this.LinkGuiManager.RoomUIObj[4].transform.Find("-35").gameObject.SetActive(false);
		}
		if (this.NazoFlag[36] == 1)
		{
			this.Room3DObj[33].SetActive(true);
			this.LinkGuiManager.RoomUIObj[25].transform.Find("-36").gameObject.SetActive(false);
			this.CheckIroHikidashi();
		}
		if (this.NazoFlag[37] == 1)
		{
			this.LinkGuiManager.RoomUIObj[15].transform.Find("25").gameObject.SetActive(false);
			Vector3 position = this.Room3DObj[34].transform.position;
			// The value -15.532949 matches where the slide animated by CoCheckIroHikidashi ends,
			// so the replayed state equals the animated one.
			position.x = -15.532949f;
			this.Room3DObj[34].transform.position = position;
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-38").gameObject.SetActive(true);
		}
		if (this.NazoFlag[38] == 1)
		{
			this.Room3DObj[35].SetActive(false);
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-38").gameObject.SetActive(false);
		}
		if (this.NazoFlag[39] == 1)
		{
			this.Room3DObj[37].GetComponent<Animator>().Play("KusariKey", -1, 1f);
			this.Room3DObj[38].GetComponent<Animator>().Play("Kusari03", -1, 1f);
			this.LinkGuiManager.RoomUIObj[9].transform.Find("-39").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("-40").gameObject.SetActive(true);
		}
		if (this.NazoFlag[40] == 1)
		{
			this.Room3DObj[39].GetComponent<Animator>().Play("CecilTaore", -1, 1f);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("-40").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("-41").gameObject.SetActive(true);
		}
		if (this.NazoFlag[41] == 1)
		{
			this.Room3DObj[40].SetActive(false);
			this.LinkGuiManager.RoomUIObj[3].transform.Find("-41").gameObject.SetActive(false);
		}
		if (this.NazoFlag[42] == 1)
		{
			this.Room3DObj[41].SetActive(true);
			this.Room3DObj[42].GetComponent<Animator>().Play("Door", -1, 1f);
			this.LinkGuiManager.RoomUIObj[12].transform.Find("-42").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Starts the slide sequence once Room3DObj 21, 23, 28 and 33 are all active. That sequence
	/// itself sets slot 37 through SetChangeRoom, and the RoomChange it triggers reruns this check.
	/// The early return on a nonzero slot 37 stops the sequence from starting again at that point.
	/// </summary>
	public void CheckIroHikidashi()
	{
		if (this.NazoFlag[37] != 0)
		{
			return;
		}
		if (this.Room3DObj[33].activeSelf && this.Room3DObj[28].activeSelf && this.Room3DObj[23].activeSelf && this.Room3DObj[21].activeSelf)
		{
			base.StartCoroutine(this.CoCheckIroHikidashi());
		}
	}

	private IEnumerator CoCheckIroHikidashi()
	{
		this.LinkPuzzleScript.isOpenPuzzleKey = true;
		// Switches the view to the room 25 child named 15 before the slide begins.
		this.LinkGuiManager.SetRoom(this.LinkGuiManager.RoomUIObj[25].transform.Find("15").gameObject);
		this.LinkGuiManager.isMove = false;
		float timer = 0f;
		// Slides object 34 along x at 2 units per second for about one second. At timer 0.5, x is
		// -16.53295; at timer 1 it reaches -15.53295, the value RoomChange writes for slot 37. The
		// last frame can overshoot 1 slightly, and the SetChangeRoom(37) call below snaps x back
		// through RoomChange.
		while (timer < 1f)
		{
			timer += Time.deltaTime;
			Vector3 position = this.Room3DObj[34].transform.position;
			position.x = -17.53295f + timer * 2f;
			this.Room3DObj[34].transform.position = position;
			// Yielding 0 resumes on the next frame, so each pass adds one frame's deltaTime.
			yield return 0;
		}
		this.LinkGuiManager.isMove = true;
		// SetChangeRoom stores RoomChangeNum, so it is set to 1 first; otherwise a value left by
		// another caller would end up in slot 37.
		this.RoomChangeNum = 1;
		this.SetChangeRoom(37);
	}

	/// <summary>
	/// Returns at once once slot 61 is 1. Otherwise, when children J, K, L and M of room 2 are all
	/// active, it marks slot 61, saves it, and reveals child O and UI child 14. If any one of them
	/// is inactive, nothing changes.
	/// </summary>
	public void CheckColorItem()
	{
		if (this.NazoFlag[61] == 1)
		{
			return;
		}
		if (this.LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.activeSelf && this.LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.activeSelf && this.LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.activeSelf && this.LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.activeSelf)
		{
			this.NazoFlag[61] = 1;
			this.PlayerPrefsSetInt(61, 1);
			this.LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
			this.LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Unlike CheckColorItem, this re-evaluates both ways on every call. With children C to G of
	/// room 15 all active, UI -53 is shown and slot 52 becomes 1. If any is inactive, -53 is hidden
	/// and slot 52 returns to 0.
	/// </summary>
	public void CheckHikidashi()
	{
		if (this.LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.activeSelf && this.LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.activeSelf && this.LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.activeSelf && this.LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.activeSelf && this.LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.activeSelf)
		{
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
			this.NazoFlag[52] = 1;
			this.PlayerPrefsSetInt(52, 1);
		}
		else
		{
			this.LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);
			this.NazoFlag[52] = 0;
			this.PlayerPrefsSetInt(52, 0);
		}
	}

	/// <summary>
	/// When all five named children of room 11 are active, this hides five UI children, reveals B
	/// in room 11 and H in room 3, and stores 0 in slots 27, 29, 31, 33 and 35 and 1 in slot 37.
	/// RoomChange is not called, so its branches for those slots apply the next time it runs. The 1
	/// in slot 37 also makes later CheckIroHikidashi calls return early.
	/// </summary>
	public void CheckDoll()
	{
		if (this.LinkGuiManager.RoomObj[11].transform.Find("K").gameObject.activeSelf && this.LinkGuiManager.RoomObj[11].transform.Find("J (1)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[11].transform.Find("N (2)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[11].transform.Find("L (3)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[11].transform.Find("M (4)").gameObject.activeSelf)
		{
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-28").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-30").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-32").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-34").gameObject.SetActive(false);
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-36").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
			this.LinkGuiManager.RoomObj[3].transform.Find("H").gameObject.SetActive(true);
			this.LinkGuiManager.RoomUIObj[11].transform.Find("-38").gameObject.SetActive(true);
			this.NazoFlag[27] = 0;
			this.PlayerPrefsSetInt(27, 0);
			this.NazoFlag[29] = 0;
			this.PlayerPrefsSetInt(29, 0);
			this.NazoFlag[31] = 0;
			this.PlayerPrefsSetInt(31, 0);
			this.NazoFlag[33] = 0;
			this.PlayerPrefsSetInt(33, 0);
			this.NazoFlag[35] = 0;
			this.PlayerPrefsSetInt(35, 0);
			this.NazoFlag[37] = 1;
			this.PlayerPrefsSetInt(37, 1);
		}
	}

	/// <summary>
	/// Drops the room 3 child Pos to the height of child Pos2 on an accelerating curve. It then
	/// swaps the coin objects, shows UI -25 and stores 2 in slot 24, holding isMove false
	/// throughout.
	/// </summary>
	private IEnumerator CoCoinOtoshi()
	{
		this.LinkGuiManager.isMove = false;
		GameObject coin = this.LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject;
		Vector3 endPosition = this.LinkGuiManager.RoomObj[3].transform.Find("Pos2").position;
		Vector3 startPosition = coin.transform.position;
		float time = 0f;
		while (true)
		{
			time += Time.deltaTime;
			// The rate is 1.2 times time squared. At time 0.5 the coin is 30% of the way down, and
			// the rate reaches 1 near time 0.913. Mathf.Lerp clamps rates above 1, so the coin
			// rests at Pos2's height until the loop stops at time 1.
			float rate = Mathf.Pow(time, 2f) * 1.2f;
			Vector3 position = coin.transform.position;
			position.y = Mathf.Lerp(startPosition.y, endPosition.y, rate);
			coin.transform.position = position;
			// The exit test comes after the position write, so the final frame still places the
			// coin.
			if (time >= 1f)
			{
				break;
			}
			yield return 0;
		}
		yield return new WaitForSeconds(0.2f);
		this.LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(true);
		// RoomChange tests slot 24 only for 1, so its slot 24 branch does not run for this value
		// of 2.
		this.NazoFlag[24] = 2;
		this.PlayerPrefsSetInt(24, 2);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Starts CoCheckStone only when children N, E (1), S (2), T (3) and O (4) of room 17 are all
	/// active; otherwise it does nothing.
	/// </summary>
	private void CheckStone()
	{
		if (this.LinkGuiManager.RoomObj[17].transform.Find("N").gameObject.activeSelf && this.LinkGuiManager.RoomObj[17].transform.Find("E (1)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[17].transform.Find("S (2)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[17].transform.Find("T (3)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[17].transform.Find("O (4)").gameObject.activeSelf)
		{
			base.StartCoroutine(this.CoCheckStone());
		}
	}

	/// <summary>
	/// Holds isMove false, waits half a second, and then hides the five stone children of room 17.
	/// </summary>
	private IEnumerator CoCheckStone()
	{
		this.LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("17").gameObject, 13);
		this.LinkGuiManager.RoomObj[17].transform.Find("S (2)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("T (3)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("O (4)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("N").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("E (1)").gameObject.SetActive(false);
		this.NazoFlag[98] = 0;
		this.NazoFlag[100] = 0;
		this.NazoFlag[102] = 0;
		this.NazoFlag[104] = 0;
		this.NazoFlag[106] = 0;
		this.NazoFlag[108] = 1;
		this.NazoFlag[92] = 0;
		this.PlayerPrefsSetInt(98, 0);
		this.PlayerPrefsSetInt(100, 0);
		this.PlayerPrefsSetInt(102, 0);
		this.PlayerPrefsSetInt(104, 0);
		this.PlayerPrefsSetInt(106, 0);
		this.PlayerPrefsSetInt(108, 1);
		this.PlayerPrefsSetInt(92, 0);
		this.LinkGuiManager.RoomUIObj[17].transform.Find("-99").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[17].transform.Find("-101").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[17].transform.Find("-103").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[17].transform.Find("-105").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[17].transform.Find("-107").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("D").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[27].transform.Find("C").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[64].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[17].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[27].transform.Find("-109").gameObject.SetActive(true);
		this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().enabled = true;
		this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().LutBlendTexture = null;
		this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().BlendAmount = 0f;
		int colorSetting = PlayerPrefs.GetInt("Color", 0);
		if (colorSetting == 0)
		{
			this.LinkGuiManager.ImageCamera.GetComponent<AmplifyColorEffect>().enabled = false;
		}
		this.LinkGuiManager.RoomUIObj[64].transform.Find("-91").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[64].transform.Find("-92").gameObject.SetActive(false);
		yield return new WaitForSeconds(1f);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Holds isMove false while child B and UI -90 of room 16 are hidden.
	/// </summary>
	private IEnumerator CoBreakWarpZone()
	{
		this.LinkGuiManager.isMove = false;
		this.LinkGuiManager.RoomObj[16].transform.Find("B").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[16].transform.Find("-90").gameObject.SetActive(false);
		this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("16").gameObject, 11);
		this.NazoFlag[90] = 2;
		this.PlayerPrefsSetInt(90, 2);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Moves the player from room 16 to room 13 behind the warp effect. The effect is shown, and
	/// one second later the 3D and UI roots of room 16 are deactivated and those of room 13
	/// activated.
	/// </summary>
	private IEnumerator CoWarpZone()
	{
		this.LinkGuiManager.isMove = false;
		int warpRoom = 13;
		this.LinkGuiManager.WarpEffObj.SetActive(true);
		yield return new WaitForSeconds(1f);
		this.LinkGuiManager.RoomObj[16].SetActive(false);
		this.LinkGuiManager.RoomUIObj[16].SetActive(false);
		this.LinkGuiManager.RoomObj[warpRoom].SetActive(true);
		this.LinkGuiManager.RoomUIObj[warpRoom].SetActive(true);
		// Slot 0 receives the destination room index. It is written to both keys directly rather
		// than through PlayerPrefsSetInt.
		this.NazoFlag[0] = warpRoom;
		PlayerPrefs.SetInt("NazoFlag" + 0, this.NazoFlag[0]);
		PlayerPrefs.SetInt("NazoFlagBak" + 0, this.NazoFlag[0]);
		this.NazoFlag[90] = 0;
		this.PlayerPrefsSetInt(90, 0);
		yield return new WaitForSeconds(1.5f);
		this.LinkGuiManager.isMove = true;
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.WarpEffObj.SetActive(false);
	}

	private void MahouBinBlack()
	{
		base.StartCoroutine(this.CoMahouBinBlack());
	}

	/// <summary>
	/// Runs a timed swap in room 13 with isMove false. D appears, and F follows half a second
	/// later. After another half second, D and C give way to G and E, and UI -88 is replaced by
	/// -89.
	/// </summary>
	private IEnumerator CoMahouBinBlack()
	{
		this.LinkGuiManager.isMove = false;
		this.LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[13].transform.Find("G").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[13].transform.Find("E").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[13].transform.Find("-88").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[13].transform.Find("-89").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		this.LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(false);
		this.NazoFlag[88] = 2;
		this.PlayerPrefsSetInt(88, 2);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Starts the sequence only when children C and D of room 56 are both active.
	/// </summary>
	private void CheckBerroomTakaraOku()
	{
		if (this.LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.activeSelf && this.LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.activeSelf)
		{
			base.StartCoroutine(this.CoCheckBerroomTakaraOku());
		}
	}

	/// <summary>
	/// Holds isMove false. C and D are replaced by E and F for half a second, then by G, and UI
	/// child 61 is shown.
	/// </summary>
	private IEnumerator CoCheckBerroomTakaraOku()
	{
		this.LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[56].transform.Find("G").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[56].transform.Find("61").gameObject.SetActive(true);
		this.NazoFlag[77] = 0;
		this.NazoFlag[78] = 0;
		this.NazoFlag[79] = 1;
		this.PlayerPrefsSetInt(77, 0);
		this.PlayerPrefsSetInt(78, 0);
		this.PlayerPrefsSetInt(79, 1);
		this.LinkGuiManager.isMove = true;
	}

	private void MahouBinAttackGet()
	{
		base.StartCoroutine(this.CoMahouBinAttackGet());
	}

	/// <summary>
	/// Holds isMove false. Room 55's E shows first and D follows half a second later. After another
	/// half second E is hidden, and B and C appear in rooms 55, 24 and 21 and G and H in room 26,
	/// with UI -74 swapped for -75.
	/// </summary>
	private IEnumerator CoMahouBinAttackGet()
	{
		this.LinkGuiManager.isMove = false;
		this.LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[55].transform.Find("B").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[55].transform.Find("C").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[24].transform.Find("B").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[24].transform.Find("C").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[55].transform.Find("-74").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[55].transform.Find("-75").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		this.LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(false);
		this.NazoFlag[74] = 2;
		this.PlayerPrefsSetInt(74, 2);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Starts the sequence only when children B and C of room 26 are both active.
	/// </summary>
	private void CheckBerroomTakara()
	{
		if (this.LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.activeSelf && this.LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.activeSelf)
		{
			base.StartCoroutine(this.CoCheckBerroomTakara());
		}
	}

	/// <summary>
	/// Holds isMove false. B and C are replaced by D and E for half a second, then by F, and UI
	/// child 59 is shown.
	/// </summary>
	private IEnumerator CoCheckBerroomTakara()
	{
		this.LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[26].transform.Find("59").gameObject.SetActive(true);
		this.NazoFlag[70] = 0;
		this.NazoFlag[71] = 0;
		this.NazoFlag[72] = 1;
		this.PlayerPrefsSetInt(70, 0);
		this.PlayerPrefsSetInt(71, 0);
		this.PlayerPrefsSetInt(72, 1);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// When children C to F of room 50 are all active, this reveals B there, swaps A for C in room
	/// 31, shows E in room 29 and stores 1 in slot 57. UI -8 in room 31 appears only while slot 8
	/// is still 0. There is no early return, so repeated calls repeat the same settings.
	/// </summary>
	private void CheckHouseki()
	{
		if (this.LinkGuiManager.RoomObj[50].transform.Find("C").gameObject.activeSelf && this.LinkGuiManager.RoomObj[50].transform.Find("D").gameObject.activeSelf && this.LinkGuiManager.RoomObj[50].transform.Find("E").gameObject.activeSelf && this.LinkGuiManager.RoomObj[50].transform.Find("F").gameObject.activeSelf)
		{
			this.LinkGuiManager.RoomObj[50].transform.Find("B").gameObject.SetActive(true);
			this.LinkGuiManager.RoomObj[31].transform.Find("A").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[31].transform.Find("C").gameObject.SetActive(true);
			this.LinkGuiManager.RoomObj[29].transform.Find("E").gameObject.SetActive(true);
			if (this.NazoFlag[8] == 0)
			{
				this.LinkGuiManager.RoomUIObj[31].transform.Find("-8").gameObject.SetActive(true);
			}
			this.NazoFlag[57] = 1;
			this.PlayerPrefsSetInt(57, 1);
		}
	}

	/// <summary>
	/// Needs four children of room 35 and child C of room 52 all active before CoCheckFood starts.
	/// </summary>
	public void CheckFood()
	{
		if (this.LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.activeSelf && this.LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.activeSelf && this.LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.activeSelf)
		{
			base.StartCoroutine(this.CoCheckFood());
		}
	}

	private IEnumerator CoCheckFood()
	{
		this.LinkGuiManager.isMove = false;
		yield return new WaitForSeconds(0.5f);
		this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 3);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("H").gameObject.SetActive(false);
		this.LinkSoundScript.EffNumFals(5);
		this.NazoFlag[45] = 0;
		this.NazoFlag[47] = 0;
		this.NazoFlag[49] = 0;
		this.NazoFlag[51] = 0;
		this.NazoFlag[53] = 0;
		this.NazoFlag[54] = 1;
		this.PlayerPrefsSetInt(45, 0);
		this.PlayerPrefsSetInt(47, 0);
		this.PlayerPrefsSetInt(49, 0);
		this.PlayerPrefsSetInt(51, 0);
		this.PlayerPrefsSetInt(53, 0);
		this.PlayerPrefsSetInt(54, 1);
		this.LinkGuiManager.RoomUIObj[35].transform.Find("-46").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[35].transform.Find("-48").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[35].transform.Find("-50").gameObject.SetActive(false);
		this.LinkGuiManager.RoomUIObj[35].transform.Find("-52").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 4);
		yield return new WaitForSeconds(0.2f);
		this.LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[35].transform.Find("J").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[35].transform.Find("-55").gameObject.SetActive(true);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Sets slot f to a and writes it under both keys; for example, (61, 1) stores 1 under
	/// NazoFlag61 and NazoFlagBak61. Unlike SetChangeRoom, it does not call RoomChange, so the
	/// scene is not replayed.
	/// </summary>
	public void PlayerPrefsSetInt(int f, int a)
	{
		this.NazoFlag[f] = a;
		PlayerPrefs.SetInt("NazoFlag" + f, this.NazoFlag[f]);
		PlayerPrefs.SetInt("NazoFlagBak" + f, this.NazoFlag[f]);
	}

	public void SetTenBin(GameObject go)
	{
		if (go.name == "L")
		{
			bool leftHadWeight = false;
			if (this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf || this.LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.activeSelf || this.LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.activeSelf)
			{
				leftHadWeight = true;
			}
			this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
			if (!leftHadWeight)
			{
				// Chooses the first of ItemFlag[2], [3] and [4] that equals 1. Item 2 maps to D on
				// the left and G on the right, item 3 to B and E, and item 4 to C and F. If none
				// is 1, the pan stays empty.
				if (this.LinkItemBox.ItemFlag[2] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
				}
				else if (this.LinkItemBox.ItemFlag[3] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
				}
				else if (this.LinkItemBox.ItemFlag[4] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
				}
			}
		}
		if (go.name == "R")
		{
			bool rightHadWeight = false;
			if (this.LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.activeSelf || this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf || this.LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.activeSelf)
			{
				rightHadWeight = true;
			}
			this.LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
			this.LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
			if (!rightHadWeight)
			{
				if (this.LinkItemBox.ItemFlag[2] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
				}
				else if (this.LinkItemBox.ItemFlag[3] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
				}
				else if (this.LinkItemBox.ItemFlag[4] == 1)
				{
					this.LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(true);
					this.LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
					this.LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);
				}
			}
		}
		// The solved state is item 3 on the left (B) and item 4 on the right (F). With only
		// ItemFlag[3] at 1, tapping an empty L shows B and hides E. With only ItemFlag[4] at 1,
		// tapping an empty R shows F and hides C, and this test then passes. isMove is cleared
		// here and restored by CoSetTenbin.
		if (this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf && this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf)
		{
			this.LinkGuiManager.isMove = false;
			this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 1);
			base.StartCoroutine(this.CoSetTenbin());
		}
	}

	/// <summary>
	/// After half a second, removes both weights from all three views and calls DelItemBox for
	/// items 3 and 4. After 0.8 s, a SetEff call and 0.2 s more, it shows H, K and L and UI -16.
	/// isMove returns 0.5 s later, about two seconds after the tap.
	/// </summary>
	private IEnumerator CoSetTenbin()
	{
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
		this.LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
		this.LinkItemBox.DelItemBox(3);
		this.LinkItemBox.DelItemBox(4);
		yield return new WaitForSeconds(0.8f);
		this.SetEff(this.LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 2);
		yield return new WaitForSeconds(0.2f);
		this.LinkGuiManager.RoomObj[39].transform.Find("H").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[5].transform.Find("K").gameObject.SetActive(true);
		this.LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);
		this.LinkGuiManager.RoomUIObj[39].transform.Find("-16").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		this.LinkGuiManager.isMove = true;
	}

	/// <summary>
	/// Plays effect Effnum at every child of go whose name equals name, moved toward
	/// CanvasCameraObj by the fraction shindo. A shindo of 0 keeps the child's position, 1 uses the
	/// camera object's position, and 0.25 goes a quarter of the way. Mathf.Lerp clamps shindo to
	/// 0..1. With no matching child nothing plays; with several matches, each one plays.
	/// </summary>
	public void SetEffect(GameObject go, string name, int Effnum, float scale, float shindo)
	{
		foreach (Transform child in go.transform)
		{
			if (child.name == name)
			{
				Vector3 position = child.position;
				position.x = Mathf.Lerp(position.x, this.CanvasCameraObj.transform.position.x, shindo);
				position.y = Mathf.Lerp(position.y, this.CanvasCameraObj.transform.position.y, shindo);
				position.z = Mathf.Lerp(position.z, this.CanvasCameraObj.transform.position.z, shindo);
				this.LinkSoundScript.PlayEff(position, Effnum, 3f, scale);
			}
		}
	}

	public void SetEff(GameObject go, int set)
	{
		int num = 0;
		foreach (Transform child in go.transform)
		{
			num = int.Parse(child.name);
		}
	}

	/// <summary>
	/// Deletes every PlayerPrefs key, including the flag pairs, the counters, and the ResetData and
	/// Color settings read in this class. The in-memory NazoFlag array and the scene are left
	/// unchanged.
	/// </summary>
	public void SetDellAll()
	{
		PlayerPrefs.DeleteAll();
	}
}
