/*
 * Enlarges the object hit by a press to 1.2 scale and restores it to 1 when the press ends in a
 * click or a drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class GuiButtonScript : MonoBehaviour ,IDragHandler ,IEndDragHandler ,IPointerClickHandler ,IPointerDownHandler 
{

	void Start () 
	{
	}
	
	void Update () 
	{
	}

	public	void	OnPointerDown(PointerEventData eventData)
	{
		// The scaled object is the raycast hit at press time, which can differ from this
		// component's own object.
		GameObject	obj=eventData.pointerPressRaycast.gameObject;
		
		obj.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
	}

	public	void	OnPointerClick(PointerEventData eventData)
	{
		GameObject	obj=eventData.pointerPressRaycast.gameObject;
		
		obj.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
	}

	public	void	OnEndDrag(PointerEventData eventData)
	{
		GameObject	obj=eventData.pointerPressRaycast.gameObject;
		
		obj.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
	}
		
	public	void	OnDrag(PointerEventData data)
	{
	}

	void	SoundButton(GameObject go)
	{
		string name=go.name;
	}
}
