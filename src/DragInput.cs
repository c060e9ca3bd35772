/*
 * Turns a pointer drag on this UI element into a per-frame movement axis, in fractions of screen
 * width and height, and copies it into staticAxis for other code.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragInput : MonoBehaviour , IPointerDownHandler, IPointerUpHandler
{

	public Vector2 axis;
	bool isDraging;
	public static Vector2 staticAxis;
	private Vector2 startPos;
	private Vector2 endPos;

	// Use this for initialization
	void Start()
	{

	}

	public void OnPointerDown(PointerEventData data)
	{
		startPos = Input.mousePosition;
		isDraging = true;
	}

	public void OnPointerUp(PointerEventData data)
	{
		isDraging = false;
		axis = Vector2.zero;
	}

	public void Update()
	{
		float distance = Vector2.Distance(new Vector2(Input.mousePosition.x, Input.mousePosition.y), startPos);
		// On a 1080-pixel-wide screen, a jump of 216 pixels or more is skipped, so axis keeps its
		// last value.
		if (isDraging && distance < (Screen.width / 5))
		{
			axis = Input.mousePosition - (Vector3)startPos;
			axis = new Vector2(axis.x / Screen.width, axis.y / Screen.height);
			// Moving startPos up to the pointer makes each frame measure only new movement.
			startPos = Input.mousePosition;
		}

		staticAxis = axis;
	}


}
