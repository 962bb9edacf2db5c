// The start: it does Unity's part and no more. It builds the scene's objects, plays frames, turns
// typed lines into clicks, taps and keys, and `show` prints what a screen would show.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	const float FRAME = 1f / 30;

	public static void Main(string[] args)
	{
		Build(args.Length > 0 ? args[0] : "Free");
		string strLine;
		while(!Player.HasQuit && (strLine = Console.ReadLine()) != null)
		{
			Run(strLine);
		}
	}

	public static void Build(string pstrBuildType)
	{
		Player.Reset();
		ExternalInterfaceHandler.Instance.BuildType = Enum.Parse<eEXTERNAL_Build_Type>(pstrBuildType);
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("TileManager").AddComponent<TileManager>();
		GameObject objCamera = new GameObject("Main Camera");
		objCamera.AddComponent<Camera>().orthographicSize = 7;
		objCamera.transform.position = new Vector3(3.5f, 4.5f, -10);
		Run("wait 0.5");
	}

	public static void Run(string pstrLine)
	{
		string[] words = pstrLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int iFrames = 1;
		switch(words.FirstOrDefault())
		{
			case "click":
				Player.Click(words[1]);
				break;
			case "tap":
				Player.Tap(Camera.main.WorldToScreenPoint(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0)));
				break;
			case "key":
				Player.Key(Enum.Parse<KeyCode>(words[1], true));
				break;
			case "wait":
				iFrames = (int)Math.Ceiling(float.Parse(words[1]) / FRAME);
				break;
			case "background":
			case "foreground":
				Player.Pause(words[0] == "background");
				break;
			case "quit":
				Application.Quit();
				break;
			case "show":
				Show();
				break;
		}
		for(int i = 0; i < iFrames && !Player.HasQuit; i++)
		{
			Player.Frame(FRAME);
		}
	}

	// Texts with their object's name, buttons in brackets with their texture, then the board.
	static void Show()
	{
		foreach(GameObject obj in Player.Objects)
		{
			GUIText guiText = obj.GetComponent<GUIText>();
			TextMesh textMesh = obj.GetComponent<TextMesh>();
			GUITexture guiTexture = obj.GetComponent<GUITexture>();
			if(guiText || textMesh)
			{
				Console.WriteLine(obj.name + ": " + (guiText ? guiText.text : textMesh.text));
			}
			if(obj.GetComponent<GUIItem>())
			{
				Console.WriteLine("[" + obj.name + (guiTexture.texture ? " " + guiTexture.texture.name : "") + "]");
			}
		}
		GameObject objBoard = GameObject.Find("Board");
		TileManager tiles = GameObject.Find("TileManager").GetComponent<TileManager>();
		for(int y = tiles._Rows - 1; objBoard && y >= 0; y--)
		{
			char[] row = Enumerable.Repeat('.', tiles._Columns).ToArray();
			foreach(Transform tile in objBoard.transform.Where(t => Mathf.RoundToInt(t.position.y) == y && Enum.IsDefined(typeof(ObjectType), t.name)))
			{
				row[Mathf.RoundToInt(tile.position.x)] = tile.name[0];
			}
			Console.WriteLine(new string(row));
		}
	}
}
