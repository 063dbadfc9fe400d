/*
 * Moves this UI element vertically with drag deltas while the parent's GameplaySix allows it, and
 * brings it to the front when pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIWindow : MonoBehaviour, IDragHandler, IPointerDownHandler{

    public void OnDrag(PointerEventData eventData){
        if (transform.parent.GetComponent<GameplaySix>().isDragR)
        {
            transform.position = transform.position + new Vector3(0, eventData.delta.y, 0);
        }

    }
	
    public void OnPointerDown(PointerEventData eventData){                  //put first one to last child -- click
        transform.SetAsLastSibling();
    }
}
