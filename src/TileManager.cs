using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board: a grid of coloured tiles at world (column, row), under one Board object that also
/// holds the level's effects. A tap on a group of two or more touching tiles of one colour removes
/// it and lets the tiles above fall; a lone tile or an empty cell does nothing.
/// </summary>
public class TileManager : MonoBehaviour
{
	// A saved board is a letter a cell, row by row from the bottom; '.' is empty.
	const string LETTERS = "BGRYP";
	
	public int _Columns = 8;
	public int _Rows = 8;
	// A group this big also gets a praise popup.
	public int _PraiseBlocks = 6;
	
	GameManager mGameManager;
	GameObject moBoard;
	GameObject[,] moTiles;
	
	public GameObject Board
	{
		get{ return moBoard;}
	}
	
	public string BoardState
	{
		get
		{
			string strState = "";
			for(int y = 0; y < _Rows; y++)
			{
				for(int x = 0; x < _Columns; x++)
				{
					strState += moTiles[x, y] ? moTiles[x, y].name[0] : '.';
				}
			}
			return strState;
		}
	}
	
	void Start()
	{
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// A new board: random when pstrState is null, else the saved one.
	/// </summary>
	public void CreateBoard(string pstrState)
	{
		if(moBoard)
		{
			Destroy(moBoard);
		}
		moBoard = new GameObject("Board");
		moTiles = new GameObject[_Columns, _Rows];
		for(int y = 0; y < _Rows; y++)
		{
			for(int x = 0; x < _Columns; x++)
			{
				int iType = pstrState == null ? Random.Range(0, (int)ObjectType.PowerUp) : LETTERS.IndexOf(pstrState[y * _Columns + x]);
				if(iType >= 0)
				{
					moTiles[x, y] = CreateObject(((ObjectType)iType).ToString(), x, y);
					moTiles[x, y].AddComponent<SpriteRenderer>();
				}
			}
		}
	}
	
	public void DisableTiles()
	{
		if(moBoard)
		{
			moBoard.SetActive(false);
		}
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0) && mGameManager.IsGamePlayActive == true)
		{
			Vector3 v3Pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			int x = Mathf.RoundToInt(v3Pos.x);
			int y = Mathf.RoundToInt(v3Pos.y);
			if(x >= 0 && x < _Columns && y >= 0 && y < _Rows && moTiles[x, y])
			{
				List<GameObject> group = new List<GameObject>();
				FindGroup(x, y, moTiles[x, y].name, group);
				if(group.Count >= 2)
				{
					RemoveGroup(group, x, y);
				}
			}
		}
	}
	
	void FindGroup(int x, int y, string pstrType, List<GameObject> pGroup)
	{
		if(IsType(x, y, pstrType) && !pGroup.Contains(moTiles[x, y]))
		{
			pGroup.Add(moTiles[x, y]);
			FindGroup(x + 1, y, pstrType, pGroup);
			FindGroup(x - 1, y, pstrType, pGroup);
			FindGroup(x, y + 1, pstrType, pGroup);
			FindGroup(x, y - 1, pstrType, pGroup);
		}
	}
	
	void RemoveGroup(List<GameObject> pGroup, int piColumn, int piRow)
	{
		foreach(GameObject objTile in pGroup)
		{
			objTile.name = "Pop";
			PopAnimation pop = objTile.AddComponent<PopAnimation>();
			pop._fStartScale = 1;
			pop._fEndScale = 1.3f;
			pop._fScaleSpeed = 3;
			pop._fFadeOutSpeed = 5;
		}
		
		// Each column closes up downwards.
		for(int x = 0; x < _Columns; x++)
		{
			int iRow = 0;
			for(int y = 0; y < _Rows; y++)
			{
				GameObject objTile = moTiles[x, y];
				moTiles[x, y] = null;
				if(objTile && !pGroup.Contains(objTile))
				{
					moTiles[x, iRow] = objTile;
					objTile.transform.position = new Vector3(x, iRow, 0);
					iRow++;
				}
			}
		}
		bool bIsGroupLeft = false;
		for(int x = 0; x < _Columns; x++)
		{
			for(int y = 0; y < _Rows; y++)
			{
				bIsGroupLeft = bIsGroupLeft || moTiles[x, y] && (IsType(x + 1, y, moTiles[x, y].name) || IsType(x, y + 1, moTiles[x, y].name));
			}
		}
		
		int iPoints = mGameManager.OnGroupRemoved(pGroup.Count, bIsGroupLeft);
		
		GameObject objScore = CreateObject("ScoreAnimation", piColumn, piRow);
		objScore.AddComponent<TextMesh>().text = "" + iPoints;
		ScoreAnimation score = objScore.AddComponent<ScoreAnimation>();
		score._fDy = 1;
		score._fMoveSpeed = 1;
		score._fFadeOutSpeed = 1;
		if(pGroup.Count >= _PraiseBlocks)
		{
			GameObject objPraise = CreateObject("PraisePopup", (_Columns - 1) / 2f, (_Rows - 1) / 2f);
			objPraise.AddComponent<SpriteRenderer>();
			PraisePopupAnimation praise = objPraise.AddComponent<PraisePopupAnimation>();
			praise._fDy = 1;
			praise._fMoveSpeed = 2;
			praise._fFadeOutSpeed = 2;
		}
	}
	
	bool IsType(int x, int y, string pstrType)
	{
		return x >= 0 && x < _Columns && y >= 0 && y < _Rows && moTiles[x, y] && moTiles[x, y].name == pstrType;
	}
	
	GameObject CreateObject(string pstrName, float x, float y)
	{
		GameObject obj = new GameObject(pstrName);
		obj.transform.parent = moBoard.transform;
		obj.transform.position = new Vector3(x, y, 0);
		return obj;
	}
}
