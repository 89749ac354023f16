using UnityEngine;

/// <summary>
/// SelectObjective scene: one button per animal sets selectedObject and opens the level map.
/// </summary>
public class SelectGameMode : MonoBehaviour {
	Vector3 scale;
	Sound sound;
	public GUIStyle backGround;
	public GUIStyle btnRabbit;
	public GUIStyle btnZebra;
	public GUIStyle btnFox;
	public GUIStyle btnBear;
	/// <summary>
	/// The chosen animal, read by LevelMapScript and LevelsActive: 0 rabbit, 1 zebra, 2 fox, 3 bear.
	/// </summary>
	public static int selectedObject;
	float originalWidth = 1024.0f; private float originalHeight= 768.0f;
	void Start () 
	{
		sound = FindObjectOfType(typeof(Sound)) as Sound;
	}
	void OnGUI()
	{
		scale.x = Screen.width / originalWidth; scale.y = Screen.height/originalHeight; scale.z = 1;
		var svMat = GUI.matrix; GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);	// Scaled UI
		
		GUI.Box(new Rect(0,0,originalWidth,originalHeight),string.Empty,backGround);
		if(GUI.Button(new Rect(42,(originalHeight/ 2)-100, 200, 200),string.Empty,btnRabbit))
		{
			Select(0);
		}
		if(GUI.Button(new Rect(290,(originalHeight/ 2)-100, 200, 200),string.Empty,btnZebra))
		{
			Select(1);
		}
		if(GUI.Button(new Rect(538,(originalHeight/ 2)-100, 200, 200),string.Empty,btnFox))
		{
			Select(2);
		}
		if(GUI.Button(new Rect(786,(originalHeight/ 2)-100, 200, 200),string.Empty,btnBear))
		{
			Select(3);
		}
		GUI.matrix = svMat;
	}
	void Select(int animal)
	{
		sound.SendMessage("Play_FxSound");
		selectedObject=animal;
		Application.LoadLevel("LevelMap");
	}
}
