using UnityEngine;

/// <summary>
/// Background music and the click effect, on the object "Sound" of the main menu; kept across scene
/// loads until LevelsActive destroys it. PlayerPrefs "Music" and "FX": 0 means on, so a missing key
/// reads as on.
/// </summary>
public class Sound : MonoBehaviour {
	public AudioSource backGround;
	public AudioSource fxSound;
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	void Start () 
	{
		if(PlayerPrefs.GetInt("Music")==0)
		{
			Set_BackGround();
		}
	}
	void Set_BackGround()
	{
		if(!backGround.isPlaying)
		{
			backGround.Play();
		}
	}
	void Stop_Background()
	{
		backGround.Stop();
	}
	void Play_FxSound()
	{
		if(PlayerPrefs.GetInt("FX")==0)
		{
			fxSound.Play();
		}
	}
}
