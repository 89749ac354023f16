/*
 * Sets up ObjectiveScene from choices made on earlier screens. Start enables the mission object
 * for the chosen mode and destroys the object named Sound. Every frame, Update enables the level
 * object matching LevelMapScript.seletedLevel in the chosen mode's array. For levels 2 to 5 it
 * also writes 1 to that level's PlayerPrefs key, the same key LevelMapScript reads to unlock map
 * buttons. Both selections are static fields set by earlier screens, so those screens must run
 * first.
 */
using UnityEngine;

public class LevelsActive : MonoBehaviour 
{
	/// <summary>
	/// Level objects for each mode, indexed by level number minus one. The loops touch indices 0 to
	/// 4, so these arrays need at least five entries.
	/// </summary>
	public GameObject[] Rabbit;
	public GameObject[] Zebar;
	public GameObject[] Fox;
	public GameObject[] Bear;
	/// <summary>
	/// One mission object per mode, indexed by SelectGameMode.selectedObject.
	/// </summary>
	public GameObject[] Missions;
	/// <summary>
	/// A single loop counter shared by every activation loop in this class.
	/// </summary>
	int index;
	void Start () {
		// GameObject.Find matches by name, so the active object named Sound is destroyed whatever
		// components it holds.
		Destroy(GameObject.Find ("Sound"));
		
		// Exactly one mission stays active. If selectedObject is not below Missions.Length, every
		// mission is disabled.
		for(int x=0;x<Missions.Length;x++)
		{
			if(x==SelectGameMode.selectedObject)
			{
                Debug.Log("Mission :" + SelectGameMode.selectedObject);
				Missions[x].SetActive(true);
			}else{
				Missions[x].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// This runs every frame, so the chosen level object is re-enabled and its key rewritten each
	/// frame, not just once.
	/// </summary>
	void Update () {
		#region Rabbit
		if(SelectGameMode.selectedObject==0)
		{
			ActiveRabbitLevels();
		}
		#endregion
		#region Zebar
		if(SelectGameMode.selectedObject==1)
		{
			ActiveZebraLevels();
		}
		#endregion
		#region Fox
		if(SelectGameMode.selectedObject==2)
		{
			ActiveFoxLevels();
		}
		#endregion
		#region Bear
		if(SelectGameMode.selectedObject==3)
		{
			ActiveBearLevels();
		}
		#endregion
	}

	void ActiveRabbitLevels()
	{
		#region Level 1
		// Level 1 writes no key because it is unlocked by default.
		if(LevelMapScript.seletedLevel==1)
		{
			for( index=0;index<5;index++)
			{
				
				// For example, seletedLevel 3 enables Rabbit[2] and disables Rabbit[0], Rabbit[1],
				// Rabbit[3] and Rabbit[4].
				if(index==LevelMapScript.seletedLevel-1)
				{
					Rabbit[index].SetActive(true);
				}else{
					Rabbit[index].SetActive(false);
				}
				
			}
		}
		#endregion
		#region Level 2
		// This is a plain if, so levels 2 to 5 form one else-if chain separate from the level 1
		// check. Only one branch can match in either case.
		if(LevelMapScript.seletedLevel==2)
		{
			// Keys follow LevelA_N with A as the mode plus one, so Rabbit (mode 0) uses Level1_.
			PlayerPrefs.SetInt("Level1_2",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Rabbit[index].SetActive(true);
				}else{
					Rabbit[index].SetActive(false);
				}
				
			}
				
		}
		#endregion
		#region Level 3
		else if(LevelMapScript.seletedLevel==3)
		{
			PlayerPrefs.SetInt("Level1_3",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Rabbit[index].SetActive(true);
				}else{
					Rabbit[index].SetActive(false);
				}
				
			}
			
		}
		#endregion
		#region Level 4
		else if(LevelMapScript.seletedLevel==4)
		{
			PlayerPrefs.SetInt("Level1_4",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Rabbit[index].SetActive(true);
				}else{
					Rabbit[index].SetActive(false);
				}
				
			}
			
		}
		#endregion
		#region Level 5
		else if(LevelMapScript.seletedLevel==5)
		{
			PlayerPrefs.SetInt("Level1_5",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Rabbit[index].SetActive(true);
				}else{
					Rabbit[index].SetActive(false);
				}
				
			}
		}
		#endregion
	}
	void ActiveZebraLevels()
	{
		#region Level 1
		if(LevelMapScript.seletedLevel==1)
		{
			for( index=0;index<5;index++)
			{
				if(index==LevelMapScript.seletedLevel-1)
				{
					Zebar[index].SetActive(true);
				}else{
					Zebar[index].SetActive(false);
				}
				
			}
		}
		#endregion
		#region Level 2
		if(LevelMapScript.seletedLevel==2)
		{
			// Zebra is mode 1, so its keys use the Level2_ prefix.
			PlayerPrefs.SetInt("Level2_2",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Zebar[index].SetActive(true);
				}else{
					Zebar[index].SetActive(false);
				}
				
			}
				
		}
		#endregion
		#region Level 3
		else if(LevelMapScript.seletedLevel==3)
		{
			PlayerPrefs.SetInt("Level2_3",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Zebar[index].SetActive(true);
				}else{
					Zebar[index].SetActive(false);
				}
				
			}
			
		}
		#endregion
		#region Level 4
		else if(LevelMapScript.seletedLevel==4)
		{
			PlayerPrefs.SetInt("Level2_4",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Zebar[index].SetActive(true);
				}else{
					Zebar[index].SetActive(false);
				}
				
			}
			
		}
		#endregion
		#region Level 5
		else if(LevelMapScript.seletedLevel==5)
		{
			PlayerPrefs.SetInt("Level2_5",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Zebar[index].SetActive(true);
				}else{
					Zebar[index].SetActive(false);
				}
				
			}
		}
		#endregion
	}
	void ActiveFoxLevels()
	{
		#region Level 1
		if(LevelMapScript.seletedLevel==1)
		{
			for( index=0;index<5;index++)
			{
				if(index==LevelMapScript.seletedLevel-1)
				{
					Fox[index].SetActive(true);
				}else{
					Fox[index].SetActive(false);
				}
				
			}
		}
		#endregion
		#region Level 2
		if(LevelMapScript.seletedLevel==2)
		{
			PlayerPrefs.SetInt("Level3_2",1);
			for( index=0;index<5;index++)
			{
				
				if(index==LevelMapScript.seletedLevel-1)
				{
					Fox[index].SetActive(true);
				}else{
					Fox[index].SetActive(false);
				}
				
			}
		}
		#endregion
		#region Level 3
		else if(LevelMapScript.seletedLevel==3)
		{
			// From level 3 upward, the Fox branches only enable the chosen entry. For example,
			// level 4 enables Fox[3], and the other entries keep whatever state they already had.
			PlayerPrefs.SetInt("Level3_3",1);
			Fox[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 4
		else if(LevelMapScript.seletedLevel==4)
		{
			PlayerPrefs.SetInt("Level3_4",1);
			Fox[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 5
		else if(LevelMapScript.seletedLevel==5)
		{
			PlayerPrefs.SetInt("Level3_5",1);
			Fox[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
	}
	void ActiveBearLevels()
	{
		#region Level 1
		// Every Bear branch enables only its own entry, for example Bear[0] for level 1. No other
		// Bear entry is changed here.
		if(LevelMapScript.seletedLevel==1)
		{
			Bear[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 2
		if(LevelMapScript.seletedLevel==2)
		{
			PlayerPrefs.SetInt("Level4_2",1);
			Bear[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 3
		else if(LevelMapScript.seletedLevel==3)
		{
			PlayerPrefs.SetInt("Level4_3",1);
			Bear[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 4
		else if(LevelMapScript.seletedLevel==4)
		{
			PlayerPrefs.SetInt("Level4_4",1);
			Bear[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
		#region Level 5
		else if(LevelMapScript.seletedLevel==5)
		{
			PlayerPrefs.SetInt("Level4_5",1);
			Bear[LevelMapScript.seletedLevel-1].SetActive(true);
		}
		#endregion
	}
}
