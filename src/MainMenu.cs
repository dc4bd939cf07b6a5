/*
 * Menu buttons set the map and mode strings, and PlayGame loads the scene named by joining them.
 */
using UnityEngine;
using System.Collections.Generic;
public class MainMenu : MonoBehaviour {

public string map;
	public string mode;
	public UITexture mapTexture;
	public Texture m1,m2;
	public UILabel lblMapName;
	static private Dictionary<string,int>	cd;
	public void SelectTimeMode()
		{
		mode ="time";
		}
	
	public void SelectSurvivalMode()
	{
		mode ="survival";
	}

	public void PlayGame()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		
		// For example, map "1" with mode "survival" loads the scene "1survival".
		Application.LoadLevel(map+mode);
	}
public void ChangeMap()
	{
		// Toggles between "1" and "2", updating the preview texture and label; any other value is
		// left unchanged.
		switch(map)
		{
		case "1":
			map ="2";
			mapTexture.mainTexture = m2;
			lblMapName.text="Fortress";
			break;
		case "2":
			map="1";
			mapTexture.mainTexture = m1;
			lblMapName.text="Hangar";
				break;
		}
	}
}
