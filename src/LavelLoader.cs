/*
 * Shows a prompt while the player stands in the trigger, and loads scene lavelToLoad on the Action
 * button once saved progress has reached that level.
 */
using UnityEngine;

public class LavelLoader : MonoBehaviour {

	public int lavelToLoad;
	public string loadPrompt;
	private bool canLoadLevel;
	public GUISkin skin;
	
	
	void OnTriggerStay(Collider other){
		if(PlayerPrefs.GetInt("Lavel Completed")>= lavelToLoad){
			canLoadLevel = true;
			loadPrompt = "[E] To Load Level "+ lavelToLoad;
		}else{
			canLoadLevel = false;
			loadPrompt = "Level "+ lavelToLoad +" is Locked";
		}
	}
	
	void OnTriggerExit(){
		loadPrompt = string.Empty;
	}
	
	void OnGUI(){
		GUI.skin = skin;
		GUI.Label(new Rect(30,Screen.height*0.9f,200,40),loadPrompt,skin.GetStyle("Loader"));
	}
	
	void Update(){
		if(canLoadLevel==true && Input.GetButtonDown("Action")){
			Application.LoadLevel(lavelToLoad);
		}else{
			// The flag is cleared whenever Action isn't pressed, so only an ongoing trigger stay
			// keeps loading armed.
			canLoadLevel = false;
		}
	}
}
