/*
 * Steps the LUT texture of an AmplifyColorEffect through LUTTexture2, over every entry or, with
 * isSelect, only the SelectNum indices, and shows index and name in NameText. With isAuto,
 * SetLUTColor only arms a one-second forward step in Update; SetColorChange jumps to a SelectNum
 * position and ramps BlendAmount from 1 to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ColorScript : MonoBehaviour
{
    public Texture[] LUTTexture2;

    public AmplifyColorEffect LinkAmplifyColorEffect;

    public Text NameText;
    int Num;

    int SNum;
    public bool isSelect;
    public bool isAuto;
    bool isAutoStart;
    float AutoTimer;
    /// <summary>
    /// Every entry indexes LUTTexture2, so isSelect mode needs at least 89 textures; this array has
    /// 29 entries.
    /// </summary>
    int [] SelectNum = {0,6,7,12,22,26,27,32,33,45,56,57,58,59,68,72,73,74,75,76,78,79,80,81,82,83,84,87,88};
    void Start()
    {
        LinkAmplifyColorEffect.QualityLevel = AmplifyColor.Quality.Mobile;
        LinkAmplifyColorEffect.LutTexture = LUTTexture2[Num];
        NameText.text = Num + ". " + LUTTexture2[Num].name;
    }
    void Update()
    {
        if(isAutoStart&&isAuto)
        {
            AutoTimer += Time.deltaTime;
            // The timer resets to 0 and drops the excess past one second.
            if (AutoTimer > 1)
            {
                AutoTimer = 0;
                SetChange(1);
            }
        }
    }
    public void SetLUTColor(int a)
    {
        if(isAuto)
        {
            isAutoStart = true;
        }
        else
        {
            SetChange(a);
        }
    }
    void SetChange(int a)
    {
        if (isSelect)
        {
            // Wrapping handles steps of one: SNum 28 + 1 reaches 29, the length, and becomes 0,
            // while 0 - 1 becomes 28.
            SNum += a;
            if (SNum < 0)
            {
                SNum = SelectNum.Length-1;
            }
            if (SNum == SelectNum.Length)
            {
                SNum = 0;
            }
            LinkAmplifyColorEffect.LutTexture = LUTTexture2[SelectNum[SNum]];
            NameText.text = SelectNum[SNum] + ". " + LUTTexture2[SelectNum[SNum]].name+" " +SNum.ToString();
        }
        else
        {
            Num += a;

            if (Num < 0)
            {
                Num = LUTTexture2.Length - 1;
            }
            if (Num == LUTTexture2.Length)
            {
                Num = 0;
            }
            LinkAmplifyColorEffect.LutTexture = LUTTexture2[Num];
            NameText.text = Num + ". " + LUTTexture2[Num].name;
        }
    }
    public void SetColorChange(int a)
    {
        SNum = a;
        StartCoroutine(CoSetColorChange());
    }
    IEnumerator CoSetColorChange()
    {
        LinkAmplifyColorEffect.LutTexture = LUTTexture2[SelectNum[SNum]];
        float blend = 1;
        while (blend > 0)
        {
            // Falls by 4 per second, so the fade lasts about a quarter second, roughly 15 frames
            // at 60 fps; the clamp makes the last value exactly 0.
            blend -= Time.deltaTime*4;
            if (blend < 0)
            {
                blend = 0;
            }
            LinkAmplifyColorEffect.BlendAmount = blend;
            yield return null;
        }
    }
}
