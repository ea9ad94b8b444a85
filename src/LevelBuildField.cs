/*
 * Builds an empty 10 by 10 grid for the level builder, with one open ground block per cell and a
 * fill matrix of zeros that figures read and write. The blocks get the same layout as in the game
 * field: whole-unit local positions (col,row,0) under GameField, names of the form x_col_y_row,
 * and their own coords. ClearGameFieldFillMatrix resets the fill state without touching the
 * blocks.
 */
using UnityEngine;

public class LevelBuildField : MonoBehaviour 
{
	public GameObject GameField;

	//файлы
	public GameObject GroundBlock;
	public GameObject GroundBlockClosed;
	
	private int XSize = 10;
	private int YSize = 10;
	
	public GameObject[,] GameFieldMatrix; 
	
	public int[,] GameFieldFillMatrix;
	
	void Awake () 
	{
		BuildGameField ();
	}
	
	private void BuildGameField ()
	{
		GameFieldMatrix = new GameObject[XSize , YSize];
		GameFieldFillMatrix = new int[XSize , YSize];
		
		for (int row = 0; row < YSize; row++)
		{
			for (int col = 0; col < XSize; col++)
			{
				GameFieldMatrix[col,row] = Instantiate(GroundBlock) as GameObject;
				GameFieldFillMatrix[col,row] = 0;
				
				GameFieldMatrix[col,row].name = "x_" + col + "_y_" + row;
				
				GameFieldMatrix[col,row].transform.parent = GameField.transform;
				GameFieldMatrix[col,row].transform.rotation = GameField.transform.rotation;
				
				GameFieldMatrix[col,row].transform.localPosition = new Vector3(col, row , 0);
				GameFieldMatrix[col,row].transform.localScale = new Vector3(1,1,1);
				
				GameFieldMatrix[col,row].transform.GetComponent<GroundBlockControl>().coords = new Vector2(col, row);
			}
		}
	}

	/// <summary>
	/// Assigns a new array, so a figure that cached the old array in InitFigure keeps it;
	/// LevelBuildFigureControl.CheckPosition fetches the current array again on each check.
	/// </summary>
	public void ClearGameFieldFillMatrix ()
	{
		GameFieldFillMatrix = new int[XSize , YSize];
		
		for (int row = 0; row < YSize; row++)
		{
			for (int col = 0; col < XSize; col++)
			{

				GameFieldFillMatrix[col,row] = 0;
			}
		}
	}
}
