using UnityEngine;
using UnityEngine.UI; // turns on unity's libary that lets us access UI components

namespace slots {
public class scr_draw_line : MonoBehaviour {
	public GameObject line_img; // creates a container for a game object that we can load through the insptector window in unity
	public int line_width;
	public GridLayoutGroup slot_machine_layout; //creates a container for a specific unity component

	// void functions don't return/give anything to the code that called them.
	// This one draws a line image from the start object towards the end object
	public void DrawLineBetweenUIObjects(
	GameObject start, GameObject end, GameObject creation = null)
	/* "creation" is optional; if it isn't provided it is null */
	{
		// Forces the grid layout to update now, so the anchored positions read below are current
		// and not from the last frame.
		slot_machine_layout.CalculateLayoutInputHorizontal();
		slot_machine_layout.CalculateLayoutInputVertical();
		slot_machine_layout.SetLayoutHorizontal();
		slot_machine_layout.SetLayoutVertical();

		// anchoredPosition comes from each card's own parent, so this is correct only when both
		// cards share the grid as their parent.
		Vector3 dir = end.GetComponent<RectTransform>().anchoredPosition - start.GetComponent<RectTransform>().anchoredPosition;
		//creates a new 2d unity image for the line
		
		GameObject drawn_line = Instantiate(line_img, start.transform);
		// "UI" must exist as a layer in the project; otherwise NameToLayer returns -1.
		drawn_line.layer = LayerMask.NameToLayer("UI");
		RectTransform line_rect = drawn_line.GetComponent<RectTransform>();
		// dir comes from anchored positions, so it is already in canvas units and needs no scaling.
		line_rect.sizeDelta = new Vector2(dir.magnitude, line_width);
		// The pivot sits at the left middle edge, so the line starts at the start card and rotates
		// around that point.
		line_rect.pivot = new Vector2(0f,0.5f);
		line_rect.localPosition = Vector3.zero;
		
		// the angle of the direction, from the arc tangent of dir's "y" and "x", converted from radians to degrees
		float angle = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		drawn_line.transform.localRotation = Quaternion.Euler(0,0,angle);
	}
}
}
