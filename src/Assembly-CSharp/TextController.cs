/*
 * Shows scripted lines of story text one character at a time in a UI Text, choosing a set of lines
 * by the saved language and a story index. Start fills the text table and runs SetStart, which
 * after half a second shows the text panel, loads the first line and lets Update run. A click
 * while a line is typing completes it, a click after it completes loads the next line, and a click
 * after the last line hands control back to GuiManager. ChangeStart reruns the same flow on set 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TextController : MonoBehaviour {

	/// <summary>
	/// Seconds per character; a line's reveal time is its length times this value.
	/// </summary>
	[SerializeField, UnityEngine.Range(0.001f, 0.3f)]
	private float intervalForCharacterDisplay = 0.05f;
	
	[SerializeField]
	private Text uiText;
	
	private string currentText=string.Empty;
	/// <summary>
	/// timeElapsed and timeUntilDisplay hold the start time and duration of the current line's
	/// reveal, and IsCompleteDisplayText compares their sum with Time.time.
	/// </summary>
	private float timeElapsed = 1f;
	private float timeUntilDisplay = 0;
	/// <summary>
	/// -1 matches no real character count, so the first Update after a new line always writes the
	/// text.
	/// </summary>
	private int lastUpdateCharacter = -1;
	/// <summary>
	/// Index of the next line to load, so it equals the line count once the last line has been
	/// loaded.
	/// </summary>
	private int currentLine=0;
	public GuiManager LinkGuiManager;
	public SoundScript LinkSoundScript;
	public bool isUpdateStart;
	/// <summary>
	/// Set index: 0 by default, 2 when the saved ResetData flag is 1, and 1 after ChangeStart.
	/// </summary>
	private int TextNum=0;	
	/// <summary>
	/// Indexed as [language][set][line], with the language taken from the Language preference.
	/// </summary>
	private string[][][] MissionText;
	public bool IsCompleteDisplayText
	{
		get { return Time.time > timeElapsed + timeUntilDisplay; }
	}
	private int LanguageMode=0;
	void Start ()
	{
		int ResetData=0;
		ResetData=PlayerPrefs.GetInt("ResetData",0);
		if(ResetData==1)
		{
			TextNum=2;
		}
		LanguageMode=PlayerPrefs.GetInt("Language",0);
		MissionText=new string[2][][];
		MissionText[0]=new string[8][];
		MissionText[1]=new string[8][];
		MissionText[0][0] = new string[]{"JKの部屋に\n閉じ込められた！\n脱出しよう!","つづきからスタート！"};
		MissionText[0][1] = new string[]{"部長：\nじゃーーん！驚いた？","私：\nなんで！？\n部長が２人いる！","部長：\nあれは双子の\n姉でした！","私：\n冗談は\nやめて下さいよ。\nもう…","私：\nホント、びっくりして\n泣きそうだったん\nだから！","部長：\nえへへ！\n今のはばっちり\nカメラで撮ってます！\nどっきり大成功！","私：\nはあ…\nどっきりでよかった…"};
		MissionText[0][2] = new string[]{"私は、高校の\n奇術部のメンバー。","今日は、大脱出の\n練習のために\n部長の家にきたの。","部長に言われたとおり\n鎖に鍵をかけた。","そしたら首が\nちくっとして\nなんだか急に\n眠くなって・・・","気がついたら、\n部長が動かなく\nなってる！","しかも、ドアの鍵が\nかかってて\n外に出られない！","鍵はどこにあるの！？","これはまずい！\n一刻も早く\n脱出しなくちゃ！"};
		MissionText[0][3] = new string[]{"LEVELー4\n”いくらダンジョン”","ヒント\n鍵の石板にふれろ","さあ、スタート！！！"};
		MissionText[0][4] = new string[]{"LEVELー5\n”炎のダンジョン”","ヒント\n３っつの鍵と人間砲弾","さあ、スタート！！！"};
		MissionText[0][5] = new string[]{"LEVELー6\n”炭鉱”","ヒント\n5匹以上連続でつぶすと、\nダンジョンのどこかに\n鍵が出現するよ。","連続でつぶしたコンボ数は、左上に表示されるよ。","５コンボ以上でコインが手に入るよ！！","さあ、スタート！！！"};
		MissionText[0][6] = new string[]{"LEVELー7\n”三途の川”","ヒント\nくもの糸とタイミング","さあ、スタート！！！"};
		MissionText[0][7] = new string[]{"LEVELー8\n”最後のダンジョン”","8っつの鍵を集めろ！！","さあ、スタート！！！"};
		MissionText[1][0] = new string[]{"You are locked in\nthe JK room.","Can you Escape?"};
		MissionText[1][1] = new string[]{"Leader:\nTa-da!\nSurprised？","I:\nYikes!\nWhy you're here?!","Leader:\nThat's my twin\nsister.","I:\nDon't scare me!\nI surprised so\nmuch.\nI'm about to cry! ","Leader:\nIt's recorded for\nour prank show!\nYes, we got nice\nvideo!","I:\nPhew...\nWhat a relief.... "};
		MissionText[1][2] = new string[]{"I'm a member of\nthe magic club at\nmy high school. ","I came here to\npractice our next\nescape show.","I wound chain and\nlocked as the\nleader said.","Then I felt little\nsting on my neck,\nI was dozing off...","And now, I notice\nI was locked with\nher!","I tried wake her up\nbut she doesn't\nmove at all!","Oh no!\nI have to escape\nfrom here ASAP!"};
		MissionText[1][3] = new string[]{"LEVELー4\n”Dungeon”","START!!!"};
		MissionText[1][4] = new string[]{"LEVELー5\n”Dungeon”","START!!!"};
		MissionText[1][5] = new string[]{"LEVELー6\n”Dungeon”","START!!!"};
		MissionText[1][6] = new string[]{"LEVELー7\n”Dungeon”","START!!!"};
		MissionText[1][7] = new string[]{"LEVELー8\n”Dungeon”","START!!!"};
		StartCoroutine(SetStart());
	}
	void Update ()
	{
		if(!isUpdateStart)
		{
			return;
		}
		if(IsCompleteDisplayText)
		{
			int lineCount=MissionText[LanguageMode][TextNum].Length;
			// Both checks compare currentLine before SetNextLine runs, so a single click either
			// ends the sequence or advances it, never both.
			if(currentLine==lineCount&&Input.GetMouseButtonDown(0))
			{
				// Sets 0 and 2 finish through TextControllEnd, while set 1 finishes through
				// TextControllGameEnd.
				if(TextNum==0||TextNum==2)
				{
					LinkGuiManager.TextControllEnd();
				}
				else if(TextNum==1)
				{
					LinkGuiManager.TextControllGameEnd();
				}
				isUpdateStart=false;
			}
			if(currentLine<lineCount&&Input.GetMouseButtonDown(0))
			{
				SetNextLine();
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			// A zero duration makes the line count as complete and clamps progress to 1, so the
			// whole line appears at once.
			timeUntilDisplay=0;
		}
		// Example: 20 characters at 0.05 give a 1 second reveal; 0.5 seconds in, progress is 0.5
		// and 10 characters show.
		float progress=Mathf.Clamp01((Time.time-timeElapsed)/timeUntilDisplay);
		int displayCharacterCount=(int)(progress*currentText.Length);
		if(displayCharacterCount!=lastUpdateCharacter)
		{
			uiText.text=currentText.Substring(0,displayCharacterCount);
			// The sound plays only when the shown count changes, not on every frame.
			LinkSoundScript.PlaySound(3,0.5f);
			lastUpdateCharacter=displayCharacterCount;
		}
	}
	/// <summary>
	/// Loads the line at currentLine, times its reveal from now, advances the index and resets the
	/// change tracker so Update redraws.
	/// </summary>
	void SetNextLine()
	{
		currentText=MissionText[LanguageMode][TextNum][currentLine];
		timeUntilDisplay=currentText.Length*intervalForCharacterDisplay;
		timeElapsed=Time.time;
		currentLine++;
		lastUpdateCharacter=-1;
	}
	/// <summary>
	/// Restarts from the first line of set 1 and reruns the start sequence.
	/// </summary>
	public void ChangeStart()
	{
		currentLine=0;
		TextNum=1;
		StartCoroutine(SetStart());
	}
	/// <summary>
	/// Clears the old text before the half-second wait; Update stays idle until isUpdateStart is
	/// set at the end.
	/// </summary>
	IEnumerator SetStart()
	{
		uiText.text=string.Empty;
		yield return new WaitForSeconds(0.5f);
		LinkGuiManager.TextUiObj.SetActive(true);
		SetNextLine();
		isUpdateStart=true;
	}
}
