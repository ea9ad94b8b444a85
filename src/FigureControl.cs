/*
 * Lets the player drag a figure from its home slot onto the game grid and send it back. A raycast
 * click on this object's collider calls BlockClick, which either detaches the figure so that
 * Update moves it with the pointer, or clears a placed figure's cells and sends it home. Releasing
 * the left button calls SetFigureToField. It checks every child block against the fill matrix,
 * then either marks the cells and asks the field to check for a win, or starts BackToHomePosition.
 * The fill matrix is the same array held by the scene's field component, so writes here are seen
 * there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FigureControl : MonoBehaviour 
{
	public GameObject Ground;
	public GameObject Figure;
	public GameObject FiguresOnField;
	public GameObject FiguresSound;

	/// <summary>
	/// OnHomePosition means resting in the slot, OnMouseControl following the pointer, OnBoard
	/// placed, and OnHomeRun moving back home; BlockClick only acts in OnBoard and OnHomePosition.
	/// </summary>
	private enum FigurePosition {OnBoard, OnHomePosition, OnMouseControl, OnHomeRun };
	private FigurePosition currentPosition = FigurePosition.OnHomePosition;

	/// <summary>
	/// Offset subtracted from the pointer position while dragging; it is computed once in
	/// InitFigure.
	/// </summary>
	private Vector3 FigureCenter;

	private Camera camera;
	public Vector3 HomePosition;
	public Vector3 HomeScale;

	/// <summary>
	/// Reference to the field component's grid array; 0 means free and any other value means taken.
	/// </summary>
	private int[,] GameFieldFillMatrix;

	void Start () 
	{
		InitFigure ();

		FiguresOnField = GameObject.Find ("FiguresOnField");
		FiguresSound =  GameObject.Find ("FiguresSound");
	}
	
	
	public void InitFigure ()
	{
		//Координаты основной камеры
		camera = GameObject.Find ("Main Camera").camera;

		// The matrix owner depends on the scene; in any scene other than these two the field is
		// left null.
		if (Application.loadedLevelName == "Game")
		{
			GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<GameFieldControl> ().GameFieldFillMatrix;
		}

		if (Application.loadedLevelName == "LevelBuilder")
		{
			GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<LevelBuildField> ().GameFieldFillMatrix;
		}

		// The home transform is captured as local values relative to this object, which is the
		// parent that BackToHomePosition returns the figure to.
		HomePosition = Figure.transform.localPosition;
		HomeScale = Figure.transform.localScale;

		FigureCenter = CalcCenterByChields ();
	}

	/// <summary>
	/// Takes the largest child local x and y, both starting from 0 so that negative offsets are
	/// ignored, lowers y by 6 and halves both; children reaching x=2 and y=1 give (1, -2.5, 0).
	/// </summary>
	public Vector3 CalcCenterByChields ()
	{
		float MaxCoordX = 0; 
		float MaxCoordY = 0;
		
		foreach (Transform child in Figure.transform)
		{
			if ( (MaxCoordX) < child.transform.localPosition.x )
			{ MaxCoordX = child.transform.localPosition.x; }
			
			if ( (MaxCoordY) < child.transform.localPosition.y )
			{ MaxCoordY = child.transform.localPosition.y; }

		}

		MaxCoordY -= 6;
		
		Vector3 NewCenter = new Vector3( MaxCoordX / 2 , MaxCoordY / 2, 0 );

		return (NewCenter);
	}

	/// <summary>
	/// Clicking a placed figure clears its cells and sets OnHomeRun, so the second check does not
	/// fire in the same call; clicking a figure at home unparents it, resets its scale to 1 and
	/// hands it to the pointer.
	/// </summary>
	public void BlockClick()
	{
		if (currentPosition == FigurePosition.OnBoard)
		{
			UnsetFigureFromField ();
		}
		
		if (currentPosition == FigurePosition.OnHomePosition)
		{
			Figure.transform.parent = null;
			Figure.transform.localScale = new Vector3(1, 1, 1);
			currentPosition = FigurePosition.OnMouseControl;
			
			FiguresSound.GetComponent<FiguresSound>().PlayHoldSound();
		}
	}

	/// <summary>
	/// One entry per child block, in child order; an entry is null where FigureBlockControl reports
	/// no cell.
	/// </summary>
	public List<Vector2?> GetFigureCoords ()
	{
		List<Vector2?> FigureCoords = new List<Vector2?>();

		foreach (Transform child in Figure.transform)
		{
			FigureCoords.Add(child.GetComponent<FigureBlockControl>().GetCoords());
		}

		return FigureCoords;
	}

	/// <summary>
	/// Snaps world x and y to the nearest whole unit and fixes z at -3, so (3.4, 5.6) becomes (3,
	/// 6, -3).
	/// </summary>
	public void Align()
	{
		Figure.transform.position = new Vector3(Mathf.Round(Figure.transform.position.x), Mathf.Round(Figure.transform.position.y), -3f);
	}

	/// <summary>
	/// Returns false at the first child with no cell or with a taken cell, and never writes the
	/// matrix; coordinates are rounded, so (2.6, 4.1) checks cell [3,4].
	/// </summary>
	public bool CheckPosition ()
	{
		int x;
		int y;

		foreach (Transform child in Figure.transform)
		{
			if (child.GetComponent<FigureBlockControl>().GetCoords() == null) 
			{
				return false;
			}
			if (child.GetComponent<FigureBlockControl>().GetCoords() != null) 
			{
				x = Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x);
				y = Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y);

				if (GameFieldFillMatrix[x,y] != 0)
				{
					Debug.Log("OtherFigureDetected");
					return false;
				}
			}
				
		}

		return true;
	}

	/// <summary>
	/// The cells are read after Align has snapped the figure, and the figure is parented under
	/// FiguresOnField before the place sound, so FiguresSound's count already includes it.
	/// </summary>
	public void SetFigureToField ()
	{
		if (CheckPosition())
		{
			Align();
			currentPosition = FigurePosition.OnBoard;

			Figure.transform.parent = FiguresOnField.transform;
			
			
			foreach (Transform child in Figure.transform)
			{
				GameFieldFillMatrix[Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x), 
				                    Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 1;
			}

			FiguresSound.GetComponent<FiguresSound>().PlayPlaceSound();

			GameObject.Find("GameField").GetComponent<GameFieldControl>().CheckLevelComplete();

		}
		else
		{
			FiguresSound.GetComponent<FiguresSound>().PlayWrongPlaceSound();
			currentPosition = FigurePosition.OnHomeRun;
			// Reparenting must come before the coroutine, because HomePosition and HomeScale are
			// local to this object and the coroutine only finishes once the figure is parented
			// here.
			Figure.transform.parent = transform;
			StartCoroutine (BackToHomePosition());
		}
		
	}

	/// <summary>
	/// Cells are cleared from the figure's current block positions, so this has to run before the
	/// figure moves.
	/// </summary>
	public void UnsetFigureFromField ()
	{
		foreach (Transform child in Figure.transform)
		{
			GameFieldFillMatrix[Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x), 
			                    Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 0;
		}

		Figure.transform.parent = transform;
		FiguresSound.GetComponent<FiguresSound>().PlayRemoveSound();
		currentPosition = FigurePosition.OnHomeRun;
		StartCoroutine (BackToHomePosition());
	}

	/// <summary>
	/// While dragging, the figure follows the pointer every frame, offset by FigureCenter and kept
	/// at this object's z; releasing the left button tries to place it.
	/// </summary>
	void Update () 
	{
		if (currentPosition == FigurePosition.OnMouseControl)
		{
			Figure.transform.position = new Vector3(camera.ScreenToWorldPoint(Input.mousePosition).x,
			                                        camera.ScreenToWorldPoint(Input.mousePosition).y, 
			                                        transform.position.z) - FigureCenter;
			
			if (Input.GetMouseButtonUp(0) == true)
			{
				SetFigureToField();
			}
		}
		
		CheckColiderClick ();
	}

	private void CheckColiderClick ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			RaycastHit raycastHit;
			
			if (Physics.Raycast (ray, out raycastHit)) 
			{
				// Only a hit on this object's own collider counts as a click on the figure.
				if (raycastHit.collider.gameObject == transform.gameObject)
				{
					BlockClick();
					// The collider stays off until BackToHomePosition re-enables it, so this
					// raycast cannot call BlockClick again while the figure is dragged, placed or
					// returning.
					gameObject.collider.enabled = false;
				}

			}
		}
	}


	/// <summary>
	/// Each frame moves local position and scale up to 1 unit toward the home values; the loop ends
	/// when both match exactly and the parent is this object. A figure 3.5 units away takes 4
	/// frames.
	/// </summary>
	IEnumerator BackToHomePosition () 
	{
		bool Move = true;

		while (Move)
		{
			Figure.transform.localPosition = Vector3.MoveTowards ( Figure.transform.localPosition, HomePosition, 1 );
			Figure.transform.localScale = Vector3.MoveTowards ( Figure.transform.localScale, HomeScale, 1 );

			if (Figure.transform.localPosition == HomePosition &&
			    Figure.transform.parent == transform &&
			    Figure.transform.localScale == HomeScale )
			{ Move = false; 
				currentPosition = FigurePosition.OnHomePosition; 
				gameObject.collider.enabled = true;
			}
			yield return null; 
		}
	}
}
