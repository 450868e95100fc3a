/*
 * Runs a level's countdown, token tally and win screen, and saves progress. Update lowers
 * startTime each frame until CompleteLavel sets completed, and returns to Main_menu if it reaches
 * zero. OnGUI draws the timer, token and level labels, and after a win it shows the score with
 * Continue and Quit buttons. Continue calls LoadNextLevel, which moves on from currentLavel (read
 * from PlayerPrefs in Start), saves it and then loads that scene index.
 */
using UnityEngine;

public class GameManeger : MonoBehaviour {
	
	public int currentLavel = 1;
	
	
	public int levelNo;
	public int currentScore;
	public int highScore;
	public int tokenCount;
	/// <summary>
	/// Set in Start from the child count of tokenParent, so each token must be a direct child of
	/// it.
	/// </summary>
	private int totalTokenCount;
	public int unlockedLevel;
	
	
	
	public Rect tokenCounter, timeRact;
	public Color WarringColorTimer, DefaultColorTimer;
	
	public double startTime;
	private string currentTime;
	
	private bool completed = false;
	
	public GUISkin skins;
	public GameObject tokenParent;
	bool showWinScreen = false;
	
	// Update is called once per frame
	void Update () {
		if(completed==false){
			startTime -= Time.deltaTime;
			currentTime = string.Format("{0:0.0}",startTime);
			if(startTime<=0){
				startTime = 0;
				Application.LoadLevel("Main_menu");
			}
		}
	}
	
	void Start(){
		totalTokenCount = tokenParent.transform.childCount;
		
		if(PlayerPrefs.GetInt("Lavel Completed")>1){
			currentLavel = PlayerPrefs.GetInt("Lavel Completed");
		}else{
			currentLavel = 1;
		}
		
		
	}
	
	public void CompleteLavel(){
		showWinScreen = true;
		completed = true;
	}
	
	void LoadNextLevel(){
		Time.timeScale = 1;
		// Only levels below 5 advance. From 2, currentLavel becomes 3, it is saved and scene index
		// 3 loads; from 5 the menu loads instead.
		if(currentLavel < 5){
			currentLavel++;
			SaveGame();
			Application.LoadLevel(currentLavel);
		}else{
			Application.LoadLevel("Main_menu");
		}
	}
	
	void SaveGame(){
		PlayerPrefs.SetInt("Lavel Completed",currentLavel);
		PlayerPrefs.SetInt("Lavel "+ currentLavel + " score",currentScore);
	}
	
	public void AddToken(){
		tokenCount++;
	}
	
	void OnGUI(){
		GUI.skin = skins;
		if(startTime<5){
			skins.GetStyle("Timer").normal.textColor = WarringColorTimer;
		}else{
			skins.GetStyle("Timer").normal.textColor = DefaultColorTimer;
		}
		GUI.Label(timeRact,currentTime,skins.GetStyle("Timer"));
		
		GUI.Label(tokenCounter,"Token "+tokenCount+"/"+totalTokenCount);
		
		GUI.Label(new Rect(Screen.width-100,30,80,40),"Level "+levelNo);
		
		if(showWinScreen==true){
			Rect winScreen = new Rect(Screen.width/2 - Screen.width*0.5f/2, Screen.height/2 - Screen.height*0.5f/2, Screen.width*0.5f, Screen.height*0.5f);
		GUI.Box(winScreen,"Yeah !!");
		// Score is tokens times whole seconds left: 3 tokens with 12.7 s remaining gives 3*12 =
		// 36. It is worked out again on every GUI pass while the win screen shows.
		currentScore = tokenCount*(int)startTime;
		if(GUI.Button(new Rect(winScreen.x+winScreen.width-170,winScreen.y+winScreen.height-60,150,40),"Continue")){
			LoadNextLevel();
		}if(GUI.Button(new Rect(winScreen.x+20,winScreen.y+winScreen.height-60,100,40),"Quit")){
			Application.LoadLevel("Main_menu");
			Time.timeScale = 1;
		}
		
		GUI.Label(new Rect(winScreen.x+20,winScreen.y+40,300,50),"Score "+currentScore);
		
		GUI.Label(new Rect(winScreen.x+20,winScreen.y+70,300,50),"Completed Level "+levelNo);
			
		}
		
		
	}
}
