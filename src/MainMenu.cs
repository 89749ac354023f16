/*
 * Draws the main menu with immediate-mode GUI on a 1024x768 canvas scaled to the screen. It shows
 * the logo, the best score from the BestHunt key, and a Play button that loads SelectObjective and
 * shows an interstitial ad. It also has two outbound link buttons and toggles that flip the Music
 * and FX keys in PlayerPrefs. Start requests the interstitial so it is ready to show, and Escape
 * quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	Vector3 scale;
	GUISkin skin; 
	Sound sound;
	public GUIStyle def;
	public GUIStyle logo;
	public GUIStyle bestScore;
	public GUIStyle btnstylePlay;
	public GUIStyle btnstyleMore;
	public GUIStyle btnstyleRate;
	public GUIStyle soundOnStyle;
	public GUIStyle soundOffStyle;
	public GUIStyle musicOnStyle;
	public GUIStyle musicOffStyle;
	public static bool IsEndLessMode;
	/// <summary>
	/// Set to 4 in Start, one per mode. It is static, so it can be read anywhere once the menu has
	/// started.
	/// </summary>
	public static int totalMission;	
	float originalWidth = 1024.0f; private float originalHeight= 768.0f;
	// Use this for initialization
	void Start () 
	{
		totalMission=4;
		sound = FindObjectOfType(typeof(Sound)) as Sound;
		// Needs a GameObject named Admob that carries GoogleMobileAdsDemoScript. The ad is
		// requested here and shown when Play is clicked.
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// On Android the back key reports as Escape, so pressing back quits from this menu.
			Application.Quit();
		}
	}
	void OnGUI()
	{
		// Forces normal time speed whenever the menu is drawn, whatever value an earlier scene
		// left.
		Time.timeScale=1f;			
		
		scale.x = Screen.width / originalWidth; scale.y = Screen.height/originalHeight; scale.z = 1;
		var svMat = GUI.matrix; GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);	// Scaled UI	
		#region button
		//----------------------------------logo---------------

		GUI.Box(new Rect(originalWidth-527,70,527,218),string.Empty,logo);
		GUI.Box (new Rect (0,70, 335, 108), string.Empty,bestScore);
		// A missing BestHunt key reads as 0.
		GUI.Label (new Rect (15,120, 64, 64),PlayerPrefs.GetInt("BestHunt")+string.Empty,def);
		
		if(GUI.Button(new Rect((originalWidth/ 2)+150, (originalHeight/ 2)- 35, 370, 185),string.Empty,btnstylePlay))
		{
			sound.SendMessage("Play_FxSound");
			Application.LoadLevel("SelectObjective");
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}	
		if(GUI.Button(new Rect(580, (originalHeight/ 2)+200, 206, 154),string.Empty,btnstyleMore))
		{
			sound.SendMessage("Play_FxSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
		}
		if(GUI.Button(new Rect(780, (originalHeight/ 2)+200, 206, 154),string.Empty,btnstyleRate))
		{
			sound.SendMessage("Play_FxSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
		}
		//---------------------------Music link--------
		if(PlayerPrefs.GetInt("Music")==1)
		{
			// When Music is 1, this button sets Music to 0 and sends Set_BackGround. When Music is
			// 0, the button below sets it to 1 and sends Stop_Background.
			if(GUI.Button(new Rect(180, (originalHeight/ 2)+200, 206, 154),string.Empty,musicOffStyle))
			{
				PlayerPrefs.SetInt("Music",0);	
				sound.SendMessage("Set_BackGround");	
				sound.SendMessage("Play_FxSound");
			}
		}
		if(PlayerPrefs.GetInt("Music")==0)
		{
			if(GUI.Button(new Rect(180, (originalHeight/ 2)+200, 206, 154),string.Empty,musicOnStyle))
			{
				PlayerPrefs.SetInt("Music",1);
				sound.SendMessage("Stop_Background");
				sound.SendMessage("Play_FxSound");
			}
		}
		//---------------------------sound link--------
		if(PlayerPrefs.GetInt("FX")==1)
		{
			// This button sets FX to 0 and then sends Play_FxSound. The button below sets FX to 1
			// and sends nothing.
			if(GUI.Button(new Rect(380, (originalHeight/ 2)+200, 206, 154),string.Empty,soundOffStyle))
			{
				PlayerPrefs.SetInt("FX",0);			
				sound.SendMessage("Play_FxSound");
			}
		}
		// Turning effects off plays no click sound, unlike turning them on.
		if(PlayerPrefs.GetInt("FX")==0)
		{
			if(GUI.Button(new Rect(380, (originalHeight/ 2)+200, 206, 154),string.Empty,soundOnStyle))
			{
				PlayerPrefs.SetInt("FX",1);				
			}
		}
		#endregion
		GUI.matrix = svMat;
	}
}
