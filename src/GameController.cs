/*
 * Holds the current vehicle, mission and level choices and the completion flags, and keeps each
 * mission's unlocked level count in PlayerPrefs under the mission number plus an underscore.
 */
using UnityEngine;
using System.Xml.Serialization;


public class GameController: Singleton<GameController> 
{

	
	#region Game Related Stats


	public int SelectedVehicle;
	public int SelectedMission = 1;
	public int SelectedLevel = 1;
	public SoundController soundController;
	public bool isGameCompleted;
	public int cameFromLevelCompleted = 0;

	#endregion

	#region MissionUnLockAtStart

	public void MissionUnLock()
	{
		
		
		if (Singleton <GameController>.Instance.SelectedMission == 1)
		{
			PlayerPrefs.SetInt("Mission_1", 0);
		}
		else if(Singleton<GameController>.Instance.SelectedMission == 2)
		{
			PlayerPrefs.SetInt("Mission_2", 0);
		}
		
		
	}
	
	#endregion


	#region levelSelectionSystem
	
	
	public int GetUnlockLevels()
	{
        // Mission 2 reads key "2_"; with nothing saved, only level 1 counts as unlocked.
        int i = PlayerPrefs.GetInt(SelectedMission+"_" , 1);
        print("levels unlock :" + i);
        return i;
    }
	
	public void SetUnlockLevels()
	{
		
		// Progress advances only when the finished level is the newest unlocked one, and it stops
		// at 10: finishing level 3 with 3 unlocked saves 4, while replaying level 2 saves nothing.
		if (SelectedLevel == GetUnlockLevels())
		{
			

			int i = GetUnlockLevels();

			
			

			if (i != 10)
			{
				i++;
				PlayerPrefs.SetInt(SelectedMission +"_", i);
				print("Total Levels Unlock = " + GetUnlockLevels());
				
			}

		}
		
	}
	#endregion

}
