/*
 * Makes a figure block respond to clicks and report the ground cell it points at. Update raycasts
 * from the camera on each left click and, when the ray hits this block, passes the click to the
 * figure controller on HomeObject that suits the loaded scene. GetCoords casts a ray along the
 * block's forward axis and returns the coordinates of the ground block it hits.
 */
using UnityEngine;

public class FigureBlockControl : MonoBehaviour
{

	public GameObject HomeObject;
  new private Camera camera;

  // Use this for initialization
  void Start()
  {
    // The camera is found by the object name "Main Camera" in Start, so Update has it before the
    // first click is handled.
    camera = GameObject.Find("Main Camera").GetComponent<Camera>();

  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetMouseButtonDown(0))
    {
      Ray ray = camera.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;

      if (Physics.Raycast(ray, out hit))
      {
        if (hit.collider.gameObject == this.transform.gameObject)
        {
          // Any scene other than "Game" or "LevelBuilder" ignores the click. Each branch needs
          // HomeObject to carry the matching controller.
          if (Application.loadedLevelName == "Game")
            HomeObject.GetComponent<FigureControl>().BlockClick();

          if (Application.loadedLevelName == "LevelBuilder")
            HomeObject.GetComponent<LevelBuildFigureControl>().BlockClick();
        }
      }
    }
  }

  public Vector2? GetCoords()
  {
    Vector3 fwd = transform.TransformDirection(Vector3.forward);
    Vector2? coords = null;

    RaycastHit hit;

    // The probe reaches at most 3000 units. No hit, or a hit on an object not tagged GroundBlock,
    // leaves the result null.
    if (Physics.Raycast(transform.position, fwd, out hit, 3000))
    {
      if (hit.collider.gameObject.tag == "GroundBlock")
      {
        coords = hit.collider.gameObject.GetComponent<GroundBlockControl>().coords;
      }

    }

    return coords;
  }


}
