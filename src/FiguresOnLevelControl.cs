/*
 * Reads which figure prefabs a level uses and spawns them into preset slots. Start picks the
 * source from StaticParams.CurrentLevelListType: a Resources text asset for built-in packs, or a
 * file in persistentDataPath for user levels. Both loaders take the figure count from the line at
 * index 10 and the prefab indices from the lines after it, then call InstantiateFigures.
 */
using UnityEngine;
using System.IO;

public class FiguresOnLevelControl : MonoBehaviour 
{
	[HideInInspector]
	public int[] LoadedLevelFigures;
	public GameObject[] Figures;
	
	public GameObject FigurePlaces;
	
	// Use this for initialization
	void Start () 
	{
		if (StaticParams.CurrentLevelListType == LevelListType.BuildInLevels )
		{
			LoadPackLevelFigures();
		}
		
		if (StaticParams.CurrentLevelListType == LevelListType.OwnLevels )
		{
			LoadUserLevelFigures();
		}
	}
	
	public void InstantiateFigures ()
	{
		// The slot layout is chosen by count: the child of FigurePlaces named count + "Figure"
		// (for example "3Figure") supplies, through its first count children, each figure's
		// position and scale, and each position is shifted by -5 on z.
		int NumberOfFigures = LoadedLevelFigures.Length;
		
		Vector3[] FigurePositions = new Vector3[NumberOfFigures];
		Vector3[] FigureScale = new Vector3[NumberOfFigures];
		
		for (int i = 0; i < NumberOfFigures; i++)
		{
			FigurePositions[i] = FigurePlaces.transform.FindChild( NumberOfFigures + "Figure").transform.GetChild(i).transform.position;
			FigureScale[i] = FigurePlaces.transform.FindChild( NumberOfFigures + "Figure").transform.GetChild(i).transform.localScale;
			FigurePositions[i] += new Vector3(0,0,-5);
		}
		
		int j = 0;
		
		// Figures are placed in listed order, and each value is an index into the Figures prefab
		// array.
		foreach (int child in LoadedLevelFigures )
		{
			GameObject go = Instantiate(Figures[child]) as GameObject;
			go.transform.position = FigurePositions[j];
			go.transform.localScale = FigureScale[j];
			j++;
		}
	}
	
	public void LoadUserLevelFigures ()
	{
		// The user level is chosen by its index, StaticParams.LevelNumber, in the directory
		// listing.
		string[] fileList = Directory.GetFiles(Application.persistentDataPath + "/");
		string file = File.ReadAllText(fileList[StaticParams.LevelNumber]);
		string[] LevelList = file.Split(new char[] {'\n'});
		
		int NumberOfFigures = int.Parse(LevelList[10]);
		
		LoadedLevelFigures = new int[NumberOfFigures];
		
		for (int i=0; i < NumberOfFigures; i++)
		{
			LoadedLevelFigures[i] = int.Parse(LevelList[i+11]);
		}

		InstantiateFigures();
	}

	public void LoadPackLevelFigures ()
	{
		// The path is LevelPath + pack + "/" + level number, which is the same asset
		// GameFieldControl reads its grid from.
		TextAsset file = (TextAsset)Resources.Load(StaticParams.LevelPath + 
		                                           StaticParams.SelectedPack + "/" + 
		                                           StaticParams.LevelNumber); 
		
		string[] LevelList = file.text.Split(new char[] {'\n'});
		
		int NumberOfFigures = int.Parse(LevelList[10]);
		
		LoadedLevelFigures = new int[NumberOfFigures];
		
		for (int i=0; i < NumberOfFigures; i++)
		{
			LoadedLevelFigures[i] = int.Parse(LevelList[i+11]);
		}
		
		InstantiateFigures();
	}
}
