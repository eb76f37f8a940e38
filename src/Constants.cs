/*
 * Static helpers over PlayerPrefs for the sound and music flags and for running totals of
 * missiles, cash and score.
 */
using System.Xml.Serialization;
using UnityEngine;

public static class Constants {


    // method isSoundOn to get current sound status value from PlayerPrefs with a fallback value of 0.

    public static bool isSoundOn() {

        // A stored 0, or no key at all, means sound is on and any other value means off, so
        // setSound(0) turns it on.
        if (PlayerPrefs.GetInt("sound",0) == 0)
			
			return true;

		else
        
			return false;
	}

	// method to Check Music State
	public static bool isMusicOn() {
        if (PlayerPrefs.GetInt("music", 0) == 0)

            return true;

        else

            return false;
	}

    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }

	public static void setSound(int val)
	{
		 PlayerPrefs.SetInt("sound" ,val); 
	}

    public static int GetTotalMissile()
    {
        return PlayerPrefs.GetInt("TotalMissile", 3);
    }

	public static void SetTotalMissile(int val)
	{
		// Adds the signed delta to the stored count and clamps at zero; with no key the count
		// starts at 3, so SetTotalMissile(-1) stores 2.
		int tempVal = GetTotalMissile() + val;

		if (tempVal <= 0)
		{
			tempVal = 0;
		}
		
		PlayerPrefs.SetInt("TotalMissile", tempVal);
	}



    public static int GetTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash", 0);
    }

    public static void SetTotalCash(int val)
    {
        // Same clamp: with 50 stored, SetTotalCash(-80) gives -30 and stores 0.
        int tempVal = GetTotalCash() + val;

        if (tempVal <= 0)
        {
            tempVal = 0;
        }

        PlayerPrefs.SetInt("TotalCash", tempVal);
    }

	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt("TotalScore", 0);
	}
	
	public static void SetTotalScore(int val)
	{
		int tempVal = GetTotalScore() + val;

        if (tempVal <= 0)
        {
            tempVal = 0;
        }
		
		PlayerPrefs.SetInt("TotalScore", tempVal);
	}

}
