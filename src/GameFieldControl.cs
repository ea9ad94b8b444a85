/*
 * Builds the 10 by 10 play grid from a level's text and decides when the level is won. Awake loads
 * the layout into LoadedLevelMatrix, one digit per cell, and then BuildGameField creates one block
 * object per cell plus the fill matrix that figures share and write to. After each successful
 * placement FigureControl calls CheckLevelComplete, which shows WinMessage once no open cell is
 * still unfilled.
 */
using UnityEngine;

public class GameFieldControl : MonoBehaviour 
{
	public GameObject GameField;
	public GameObject WinMessage;

	public GameObject GroundBlock;
	public GameObject GroundBlockClosed;

	private int XSize = 10;
	private int YSize = 10;

	public GameObject[,] GameFieldMatrix; 
	
	public int[,] GameFieldFillMatrix;
	
	public int[,] LoadedLevelMatrix;
	
	// Use this for initialization
	void Awake () 
	{
		if (StaticParams.CurrentLevelType == LevelType.BuildInLevel )
		{
			LoadPackLevel();
		}
		
		if (StaticParams.CurrentLevelType == LevelType.OwnLevel )
		{
			LoadUserLevel();
		}

		BuildGameField ();
	}

	/// <summary>
	/// Reads the file at index LevelNumber in the persistentDataPath listing; grid row i is line i
	/// and column j is its j-th character, so each of the first ten lines needs at least ten
	/// digits.
	/// </summary>
	public void LoadUserLevel ()
	{
		LoadedLevelMatrix = new int [XSize,YSize];

		print (GameStaticValues.CurrentLevelURI);		

		string[] fileList = System.IO.Directory.GetFiles(Application.persistentDataPath + "/");
		string file = System.IO.File.ReadAllText(fileList[StaticParams.LevelNumber]);
		
		string[] LevelList = file.Split(new char[] {'\n'});
		
		for (int i = 0 ; i < YSize ; i++)
		{
			for (int j = 0 ; j < XSize ; j++)
			{
				LoadedLevelMatrix[j,i] = int.Parse(LevelList[i].Substring(j,1));
			}
		}
	}
	
	public void LoadPackLevel ()
	{

		LoadedLevelMatrix = new int [XSize,YSize];

		TextAsset file = (TextAsset)Resources.Load(StaticParams.LevelPath + 
		                                           StaticParams.SelectedPack + "/" + 
		                                           StaticParams.LevelNumber); 
		
		string[] LevelList = file.text.Split(new char[] {'\n'});
		
		for (int i = 0 ; i < YSize ; i++)
		{
			for (int j = 0 ; j < XSize ; j++)
			{
				LoadedLevelMatrix[j,i] = int.Parse(LevelList[i].Substring(j,1));
			}
		}
	}

	/// <summary>
	/// A cell marked 0 gets an open block with fill 0, and a cell marked 1 gets a closed block with
	/// fill 1, so closed cells count as taken when figures are placed.
	/// </summary>
	private void BuildGameField ()
	{

		GameFieldMatrix = new GameObject[XSize , YSize];
		GameFieldFillMatrix = new int[XSize , YSize];

		for (int row = 0; row < YSize; row++)
		{
			for (int col = 0; col < XSize; col++)
			{
				if (LoadedLevelMatrix[col,row] == 0)
				{
					GameFieldMatrix[col,row] = Instantiate(GroundBlock) as GameObject;
					GameFieldFillMatrix[col,row] = 0;
				}
				
				if (LoadedLevelMatrix[col,row] == 1)
				{
					GameFieldMatrix[col,row] = Instantiate(GroundBlockClosed) as GameObject;
					GameFieldFillMatrix[col,row] = 1;
				}
				
				GameFieldMatrix[col,row].name = "x_" + col + "_y_" + row;
				
				GameFieldMatrix[col,row].transform.parent = GameField.transform;
				GameFieldMatrix[col,row].transform.rotation = GameField.transform.rotation;
				
				// Blocks sit one unit apart in GameField's local space, and each one is told its
				// own [col,row] cell through GroundBlockControl.
				GameFieldMatrix[col,row].transform.localPosition = new Vector3(col, row , 0);
				GameFieldMatrix[col,row].transform.localScale = new Vector3(1,1,1);
				
				GameFieldMatrix[col,row].transform.GetComponent<GroundBlockControl>().coords = new Vector2(col, row);
			}
		}
	}

	/// <summary>
	/// Only cells that are open in the layout are counted, and the level is won when none of them
	/// still has fill 0; closed cells are ignored.
	/// </summary>
	public void CheckLevelComplete ()
	{
		int RequiredCellCounter = 0;
		int FilledCellCounter = 0;
		
		for (int y = 0; y < YSize; y++)
		{
			for (int x = 0; x < XSize; x++)
			{
				if (LoadedLevelMatrix[x,y] == 0)
				{
					if (GameFieldFillMatrix[x,y] == 1) 
					{
						FilledCellCounter++;
					}
					
					if (GameFieldFillMatrix[x,y] == 0) 
					{
						RequiredCellCounter++;
					}
				}
			}
		}

		if (RequiredCellCounter == 0) 
		{ 
			WinMessage.SetActive(true);
		}
	}
}
