/*
 * On hover entering or leaving, starts a spring that moves the drag panel to the negated
 * panel-local position of this object.
 */
using UnityEngine;

public class CenterObject : MonoBehaviour {

	public UIDraggablePanel dragPanel;
	 
	 
	
	void OnHover(bool isOver) {
		Transform scrollPanelTransform = dragPanel.transform;
		Vector3 pos = scrollPanelTransform.worldToLocalMatrix.MultiplyPoint3x4 (transform.position);
		SpringPanel.Begin(dragPanel.gameObject, (-pos), 8f);
	}
}
