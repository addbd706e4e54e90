/*
 * Fits the UI to screens shorter than a 1.775 height-to-width ratio; taller screens are left
 * unchanged. On start it turns on a background image, narrows two rect transforms by equal side
 * insets, and shrinks and lowers paired item boxes. It then walks the whole UI tree, lowering each
 * image whose sprite is named Yaji, YajiL or YajiModoru. Each shift grows with how far the ratio
 * falls below 1.775.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeWide : MonoBehaviour 
{
	public	RectTransform UIChangeWide;
	public	RectTransform RoomChangeWide;
	public	RectTransform FrontChangeWide;
	public	GameObject BGImage;

	public	GameObject[] ItemBoxObj;
	public	GameObject[] ItemBoxPosObj;
	public	GameObject UIRootObj;

	void Start () 
	{
		SetChangeWide();
	}

	
	void Update () 
	{

	}

	public	void	SetChangeWide()
	{
		float	w=Screen.width;
		float	h=Screen.height;
		
		float	wh=h/w;

		if( wh<1.775f )
		{
			BGImage.SetActive(true);

			// Converts the height to an 800-unit width, e.g. 1200x1920 gives
			// (int)(1920/1.775)=1081, then 1081*800/1200=720 and side insets of (800-720)/2=40.
			int	uihs=(int)(h/1.775f);

			uihs=uihs*800/(int)w;

			int	ofs=((800-uihs)/2);


			RoomChangeWide.offsetMin=new Vector2(ofs,0.0f);
			RoomChangeWide.offsetMax=new Vector2(-ofs,0.0f);

			UIChangeWide.offsetMin=new Vector2(ofs,0.0f);
			UIChangeWide.offsetMax=new Vector2(-ofs,0.0f);

			// For a ratio of 1.6 the gap is 0.175, so the scale is 0.9125, item boxes move down
			// 8.75 and arrows move down 17.5.
			float	fsc=1.0f-(1.775f-wh)*0.5f;

			float	yji=(1.775f-wh)*50.0f;


			// ItemBoxPosObj must have at least as many entries as ItemBoxObj, and every entry
			// needs an Image.
			for( int i=0; i<ItemBoxObj.Length; ++i )
			{
				ItemBoxObj[i].transform.localScale=new Vector3(fsc,fsc,fsc);

				Vector3	pos=ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition;
				Vector3	pos1=ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition;	

				pos.y-=yji;
				pos1.y-=yji;

				ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition=pos;
				ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition=pos1;
			}

			float	yji2=(1.775f-wh)*100.0f;

			YajiIdou(UIRootObj,yji2);

		}
	}

	/// <summary>
	/// Depth-first recursion over every descendant, matching by sprite name only.
	/// </summary>
	void	YajiIdou(GameObject go,float yajipos)
	{
		foreach( Transform child in go.transform )
		{
			if( child.gameObject.GetComponent<Image>()!=null && child.gameObject.GetComponent<Image>().sprite!=null )
			{
				if( child.gameObject.GetComponent<Image>().sprite.name=="Yaji" || 
					child.gameObject.GetComponent<Image>().sprite.name=="YajiL" ||
					child.gameObject.GetComponent<Image>().sprite.name=="YajiModoru" )
				{
					Vector3	pos=child.gameObject.GetComponent<Image>().rectTransform.localPosition;

					pos.y-=yajipos;

					child.gameObject.GetComponent<Image>().rectTransform.localPosition=pos;
				}
			}

			if( child.childCount>0 )
			{
				YajiIdou(child.gameObject,yajipos);
			}
		}
	}
}
