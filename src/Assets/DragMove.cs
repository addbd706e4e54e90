/*
 * Gives press feedback on UI elements: a press scales the pressed object up to 1.2. A click or the
 * end of a drag sets it back to 1. Only a click passes the object to the GuiManager found at
 * Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragMove : MonoBehaviour ,IDragHandler ,IEndDragHandler ,IPointerClickHandler ,IPointerDownHandler 
{
	GuiManager	LinkGuiManager;

	void Start () 
	{
		LinkGuiManager=FindObjectOfType(typeof(GuiManager)) as GuiManager;
	}
	
	void Update () 
	{

	}


	public	void	OnPointerDown(PointerEventData eventData)
	{
		// The raycast hit can be a child rather than this object, so that child is what gets
		// scaled and pushed.
		GameObject	obj=eventData.pointerPressRaycast.gameObject;

		obj.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
	}

	public	void	OnPointerClick(PointerEventData eventData)
	{
		GameObject	obj=eventData.pointerPressRaycast.gameObject;

		obj.transform.localScale=new Vector3(1.0f,1.0f,1.0f);

		PushButton(obj);
	}

	public	void	OnEndDrag(PointerEventData eventData)
	{
		// Ending a drag restores the scale without pushing, so dragging off cancels the press.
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

	void	PushButton(GameObject go)
	{
		LinkGuiManager.PushButton(go);
	}


}
