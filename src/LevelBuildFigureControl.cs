/*
 * Drives a palette figure in the level builder. Clicking the figure at home clones it in place,
 * and Figure then follows the pointer until release. On release SetFigureToField checks the cells
 * against LevelBuildField's fill matrix, and either snaps the figure under GameFieldContainer,
 * marks its cells with 1 and parents it under FiguresOnField, or destroys it. Picking up a placed
 * figure clears its cells and hands it straight back to the pointer without sending it home.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelBuildFigureControl : MonoBehaviour 
{
	public GameObject Ground;
	public GameObject Figure;
	public GameObject GameFieldContainer;
	public GameObject FigureContainer;
	public GameObject FiguresOnField;
	
	private enum FigurePosition {OnBoard, OnHomePosition, OnMouseControl, OnHomeRun };
	private FigurePosition currentPosition = FigurePosition.OnHomePosition;
	
	private Camera camera;
	private Vector3 FigureCenter;
	public Vector3 HomePosition;
	public Vector3 HomeScale;
	
	private int[,] GameFieldFillMatrix;


	LevelBuilderFiguresSound FiguresSound;



	void Start () 
	{
		FiguresSound = GameObject.Find("FiguresSound").GetComponent<LevelBuilderFiguresSound>();
		// GameFieldContainer is found by name here, which replaces any value set in the Inspector.
		GameFieldContainer = GameObject.Find("GameFieldContainer");
		InitFigure ();
	}
	
	public void InitFigure ()
	{
		//Координаты основной камеры
		camera = GameObject.Find ("Main Camera").camera;
		GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<LevelBuildField> ().GameFieldFillMatrix;
		
		
		HomePosition = Figure.transform.localPosition;
		HomeScale = Figure.transform.localScale;
		
		FigureCenter = CalcCenterByChields ();
	}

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
	/// For a placed figure this clears its cells and sets OnMouseControl, so the second check is
	/// skipped. At home, a clone takes this object's name and place under FigureContainer, while
	/// this object is unparented, scaled to 1, has its collider and Ground turned off, and starts
	/// following the pointer.
	/// </summary>
	public void CreateCopy()
	{
		if (currentPosition == FigurePosition.OnBoard)
		{
			UnsetFigureFromFieldToNewPosition ();
		}
		
		if (currentPosition == FigurePosition.OnHomePosition)
		{
			FiguresSound.PlayHoldSound();

			GameObject go = Instantiate(gameObject, transform.position, transform.rotation) as GameObject;
			go.name = gameObject.name;
			go.transform.parent = FigureContainer.transform;

			transform.parent = null;
			transform.localScale = new Vector3(1, 1, 1);
			collider.enabled = false;
			Ground.SetActive(false);

			Figure.transform.localScale = new Vector3(1, 1, 1);
			Figure.transform.name = go.name;
			currentPosition = FigurePosition.OnMouseControl;
		}
	}

	/// <summary>
	/// Whatever the state, this picks the figure back up for dragging.
	/// </summary>
	public void BlockClick()
	{
		UnsetFigureFromFieldToNewPosition ();
	}
	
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
	/// Plays the place sound, reparents Figure under GameFieldContainer and rounds x and y in that
	/// space, so snapping follows the container's axes; (2.4, 7.6) becomes (2, 8, -3).
	/// </summary>
	public void Align()
	{
		FiguresSound.PlayPlaceSound();
		Figure.transform.parent = GameFieldContainer.transform;
		Figure.transform.localPosition = new Vector3(Mathf.Round(Figure.transform.localPosition.x), Mathf.Round(Figure.transform.localPosition.y), -3f);
	}
	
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
				
				// The matrix is fetched again from LevelBuildField, so a replacement made by
				// ClearGameFieldFillMatrix is picked up, and SetFigureToField then writes to that
				// same array.
				GameFieldFillMatrix = GameObject.Find ("GameField").GetComponent<LevelBuildField> ().GameFieldFillMatrix;

				if (GameFieldFillMatrix[x,y] != 0)
				{
					Debug.Log( GameFieldFillMatrix[x,y].ToString() );
					
					Debug.Log("OtherFigureDetected");
					return false;
				}
			}
			
		}
		
		return true;
	}
	
	/// <summary>
	/// On success the cells are marked after Align has snapped the figure; on failure the figure is
	/// destroyed instead of returned, and the state is set to OnHomePosition.
	/// </summary>
	public void SetFigureToField ()
	{
		if (CheckPosition())
		{
			Align();
			currentPosition = FigurePosition.OnBoard;
			

			foreach (Transform child in Figure.transform)
			{
				GameFieldFillMatrix[Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x), 
				                    Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 1;
			}
			Figure.transform.parent = FiguresOnField.transform;

		}
		else
		{
			FiguresSound.PlayWrongPlaceSound();
			currentPosition = FigurePosition.OnHomePosition;
			
			StartCoroutine (DestroyFigure());
		}
		
	}

	/// <summary>
	/// Clears the cells the figure holds and then destroys it.
	/// </summary>
	public void UnsetFigureFromField ()
	{
		foreach (Transform child in Figure.transform)
		{
			GameFieldFillMatrix[Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x), 
			                    Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 0;
		}

		currentPosition = FigurePosition.OnHomeRun;
		
		StartCoroutine (DestroyFigure());
	}

	/// <summary>
	/// Cells are read from the figure's current position, so this must run before the figure moves;
	/// afterwards Update drags it again.
	/// </summary>
	public void UnsetFigureFromFieldToNewPosition ()
	{
		FiguresSound.PlayRemoveSound();

		foreach (Transform child in Figure.transform)
		{
			GameFieldFillMatrix[Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.x), 
			                    Mathf.RoundToInt(child.GetComponent<FigureBlockControl>().GetCoords().Value.y)] = 0;
		}
		
		currentPosition = FigurePosition.OnMouseControl;
	}
	
	/// <summary>
	/// This class has no raycast of its own, and CreateCopy and BlockClick are not called from
	/// within it.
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
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the current frame, and the coroutine then yields once.
	/// </summary>
	IEnumerator DestroyFigure () 
	{
		Destroy(Figure.transform.gameObject);
		yield return null; 
	}
}
