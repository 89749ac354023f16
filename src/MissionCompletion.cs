/*
 * Counts objects tagged Enemy every frame. After a 0.1-second delay it records the starting count
 * in TotalEnemy. Once no enemies remain, it sets Controller.gameOver and IsMissionComplete and
 * shows the interstitial requested in Start.
 */
using UnityEngine;
using System.Collections;

public class MissionCompletion : MonoBehaviour {
	int noOfEnemy;
	public static int TotalEnemy=0;
	public Texture bgMissionCompleteTexture;
	public GUIStyle emptystyle;
	public static bool IsMissionComplete=false;
	bool start=false;
	public static bool checkEnemy;	
	Vector3 scale;
	private float originalWidth = 1024.0f;
	private float originalHeight= 768.0f;
	// Use this for initialization
	void Start()
	{
		checkEnemy=false;
		start=false;
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
	}
	void Update () 
	{
		noOfEnemy=GameObject.FindGameObjectsWithTag("Enemy").Length;
		if(!start)
		{
			StartCoroutine("waitforLoading");
		}
		// Sets game over and shows the interstitial once, when the last enemy is gone.
		if(noOfEnemy==0 && start)
		{
			if(IsMissionComplete)
				return;
			Debug.Log("Enemy Left :"+noOfEnemy);
			Controller.gameOver=true;
			IsMissionComplete=true;		
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}else{
			// Any enemy being present clears the flag, so the next time the count reaches zero the
			// completion runs again.
			IsMissionComplete=false;
		}
	}
	public IEnumerator waitforLoading()
	{
		yield return new WaitForSeconds(0.1f);
		if(!checkEnemy)
		{
			TotalEnemy=noOfEnemy;
			Debug.Log("Enemy Total :"+TotalEnemy);			
		}
		start=true;
	}
}
