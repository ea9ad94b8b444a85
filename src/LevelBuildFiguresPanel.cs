/*
 * Lets the player scroll a panel of figures sideways by dragging it, and copy a figure by tapping
 * it. Each frame, Update first runs TapSwapDetect, which classifies a press 0.1 seconds after it
 * starts. A press that raycasts onto the panel's own collider starts MouseMove. While MouseMove
 * lasts, Swap makes the panel follow the pointer on x between two limit positions, and Tap
 * forwards the press once to the figure under it. Releasing the button ends the move and clears
 * the classification.
 */
using UnityEngine;

public class LevelBuildFiguresPanel : MonoBehaviour {

    public Camera camera;

    /// <summary>
    /// Upper x limit of the panel; RightPanelPosition.x is the lower limit. Reaching or passing
    /// either limit snaps the panel to that whole position vector.
    /// </summary>
    public Vector3 LeftPanelPosition;
    public Vector3 RightPanelPosition;

    private enum FigurePanelState
    {
        Stoped, MouseMove
    }

    private enum MouseInputType
    {
        Tap, Swap, Zero
    }

    /// <summary>
    /// Stoped between presses; MouseMove only while a press that began on the panel is held.
    /// </summary>
    private FigurePanelState State = FigurePanelState.Stoped;
    /// <summary>
    /// Zero until TapSwapDetect classifies the current press. It is reset to Zero at each press, on
    /// release and after a tap is handled, so one press copies at most one figure.
    /// </summary>
    private MouseInputType MouseInput = MouseInputType.Zero;

    private Vector3 FirstMousePosition = new Vector3(0,0,0);
    private Vector3 CurrentMousePosition = new Vector3(0,0,0);
    private Vector3 FirstPanelPosition = new Vector3(0,0,0);

    private bool CountTime;
    private bool Detect;
    private float StartTime;
    private float DeltaTime;
    private float DetectTime;
    Vector3 StartMousePosition;
    Vector3 DetectMousePosition;

	void Start () {
	
	}
	
    private void Update()
    {
        TapSwapDetect();

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
                if (hit.collider.gameObject == transform.gameObject)
                {
                    State = FigurePanelState.MouseMove;
                    // World-space anchor of the drag: the panel's new x is FirstPanelPosition.x
                    // plus the pointer's world x offset from here.
                    FirstMousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
                    FirstPanelPosition = transform.position;
                }
        }

        if (Input.GetMouseButtonUp(0) && State == FigurePanelState.MouseMove)
        {
            State = FigurePanelState.Stoped;
            MouseInput = MouseInputType.Zero;
        }

        if (State == FigurePanelState.MouseMove)
        {
            CurrentMousePosition = new Vector3(camera.ScreenToWorldPoint(Input.mousePosition).x, transform.position.y, transform.position.z);

            if (MouseInput == MouseInputType.Swap){
                if (transform.position.x <= LeftPanelPosition.x & transform.position.x >= RightPanelPosition.x)
                {
                    // Example: the panel started at x 2 and the pointer has moved 1.5 world units
                    // right, so the panel goes to x 3.5.
                    transform.position = new Vector3(FirstPanelPosition.x + (CurrentMousePosition.x - FirstMousePosition.x), transform.position.y, transform.position.z);
                }

                // These checks run after the move, so an overshoot is pulled back onto the limit
                // in the same frame.
                if (transform.position.x >= LeftPanelPosition.x)
                {
                    transform.position = LeftPanelPosition;
                }

                if (transform.position.x <= RightPanelPosition.x)
                {
                    transform.position = RightPanelPosition;
                }
            }
            if (MouseInput == MouseInputType.Tap)
            {

                // The panel's own collider is turned off so the ray reaches the figure behind it.
                // It is turned back on straight after.
                transform.collider.enabled = false;

                Ray ray = camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    hit.collider.transform.GetComponent<LevelBuildFigureControl>().CreateCopy();
                }

                transform.collider.enabled = true;

                MouseInput = MouseInputType.Zero;


            }
        }
    }

    private void TapSwapDetect()
    {        
        // By the time of classification, more than 5 pixels of horizontal screen movement means a
        // swipe; anything less is a tap.
        float TapSwapDetectTime = 0.1f;
        float Move = 5f;
        if (Input.GetMouseButtonDown(0))
        {
            StartMousePosition = Input.mousePosition;
            StartTime = Time.time;
            DeltaTime = 0;
            MouseInput = MouseInputType.Zero;
            CountTime = true;
        }
        if (CountTime)
        {
            // Time is summed from frame deltas. Once the sum passes 0.1, the sum resets and Detect
            // is raised within this same call.
            DeltaTime += Time.deltaTime;
            if (StartTime + DeltaTime > StartTime + TapSwapDetectTime)
            {
                DeltaTime = 0;
                Detect = true;
                CountTime = false;
            }
        }
        if (Detect & StartTime + TapSwapDetectTime > DeltaTime)
        {
            DetectMousePosition = Input.mousePosition;
            Detect = false;
            if (DetectMousePosition.x - StartMousePosition.x > Move || DetectMousePosition.x - StartMousePosition.x < -Move)
            {
                MouseInput = MouseInputType.Swap;
            }
            else
                MouseInput = MouseInputType.Tap;
        }
    }
}
