/*
 * Each frame the script records where the left mouse button or a touch is pressed. On release, it
 * sorts the drag into Up, Down, Left, Right or None and shows the result in the TextMesh.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour {

	public TextMesh output;
	[Range(0f,1f)]
	public float SwapSensetivity;

	enum SwipeDirections
	{
		Up,
		Down,
		Left,
		Right,
		Tap,
		None
	}


	private Vector3 StartPosition;
	private Vector3 EndPosition;


	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			StartPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			EndPosition = Input.mousePosition;
			output.text = GetSwipeDirection (StartPosition, EndPosition).ToString ();
		}
	}

	SwipeDirections GetSwipeDirection(Vector3 Start, Vector3 End)
	{
		SwipeDirections temp = SwipeDirections.None;
		Vector3 vec = End - Start;

		// First the quadrant of the drag is found, then the larger of its x and y sizes picks the
		// axis; e.g. (30, 10) gives 30-10>0, so Right, and ties take the <= branch.
		if(vec.x >= 0 & vec.y > 0)
		{
			if(vec.x - vec.y > 0)
			{
				temp = SwipeDirections.Right;
			}

			if(vec.x - vec.y <= 0)
			{
				temp = SwipeDirections.Up;
			}
		}
		if(vec.x < 0 & vec.y >= 0)
		{
			if(vec.x + vec.y > 0)
			{
				temp = SwipeDirections.Up;
			}
			
			if(vec.x + vec.y <= 0)
			{
				temp = SwipeDirections.Left;
			}
		}
		if(vec.x <= 0 & vec.y < 0)
		{	
			if(vec.x - vec.y > 0)
			{
				temp = SwipeDirections.Down;
			}
			
			if(vec.x - vec.y <= 0)
			{
				temp = SwipeDirections.Left;
			}
		}
		if(vec.x > 0 & vec.y <= 0)
		{
			if(vec.x + vec.y > 0)
			{
				temp = SwipeDirections.Right;
			}
			
			if(vec.x + vec.y <= 0)
			{
				temp = SwipeDirections.Down;
			}
		}

		if(vec.x==0 & vec.y==0)
		{
			temp = SwipeDirections.None;
		}

        // Dividing Screen.dpi by 2.54 gives pixels per centimetre, so the minimum swipe is
        // SwapSensetivity centimetres; at 254 dpi and 0.5 that is 50 pixels, and shorter drags
        // become None.
        if (Vector3.Distance(Start, End) < Screen.dpi/2.54f *SwapSensetivity) {
            temp = SwipeDirections.None;
        }
		return temp;
	}
}
