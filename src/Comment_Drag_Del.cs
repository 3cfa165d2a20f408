/*
 * Disables the delete button while its area is dragged and enables it again on release.
 */
using UnityEngine;

public class Comment_Drag_Del : MonoBehaviour {
	public GameObject Del_btn;

	void OnDrag(Vector2 delta)
	{
		Del_btn.GetComponent <UIButton>().enabled = false;	
	}

	void OnPress(bool isDown)
	{
		if (!isDown)
			Del_btn.GetComponent <UIButton>().enabled = true;
	}
}
