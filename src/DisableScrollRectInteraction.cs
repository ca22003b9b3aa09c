/*
 * ScrollRect whose three drag overrides are empty, so pointer drags never scroll it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DisableScrollRectInteraction : ScrollRect
{
	public override void OnBeginDrag( PointerEventData eventData )
	{
	}
	
	public override void OnDrag( PointerEventData eventData )
	{
	}
	
	public override void OnEndDrag( PointerEventData eventData )
	{
	}
}
