/*
 * Draws the main menu. Continue opens level select only when saved progress is past 1, New Game
 * resets progress to 1 and loads scene index 1, and Quit exits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUISkin skins;
	
	
	void OnGUI(){
		GUI.skin = skins;
		GUI.Label(new Rect(Screen.width/2-200,50,400,60),"Simple 3D Puzzle Game Developed by Jordan Vale");
		if(PlayerPrefs.GetInt("Lavel Completed")>1){
			if(GUI.Button(new Rect(Screen.width/2-200,120,400,100),"Continue")){
			Application.LoadLevel("Select Level");
		}
		}
		if(GUI.Button(new Rect(Screen.width/2-200,260,400,100),"New Game")){
			PlayerPrefs.SetInt("Lavel Completed",1);
			Application.LoadLevel(1);
		}
		
		if(GUI.Button(new Rect(Screen.width/2-200,400,400,100),"Quit")){
			Application.Quit();
		}
	}
}
