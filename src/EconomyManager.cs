using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Level numbers are 1-based. Each lookup reads economymanager[Level - 1], so a Level of 0 or one
/// past the array length throws.
/// </summary>
public class EconomyManager : MonoBehaviour
{

    [System.Serializable]
    public class Enemy
    {
        public string EnemyName;
        public int EnemyTag;
        public int killReward;
        public int CountPerLevel;
        public int XP;

    }
    [System.Serializable]
    public class LevelDesign
    {
        public int Gold;
        public int Cash;
        public int Score;
        public int LevelXP;
        public int KillXP;
        public int ReplayCoins;
        public int ReplayMax;
        public int NoOfWaves;
        public int WavesCount;

    }
    [System.Serializable]
    public class Economy
    {
        public int Level;
        public Enemy[] enemy;

        public LevelDesign Leveldesign;




    }
    [System.Serializable]
    public class PopUp
    {
        public GameObject PopUpObject;
        public Text Coin;
        public Text Cash;
        public Text XP;
        public Text Level;
        public Text LevelBar;
        public Text XPBar;
        public Text LevelNumber;
        public Button Home;
        public Button Replay;
    }

    public Economy[] economymanager;
    public PopUp popup;

    public int[] LevelXPThreshold;

   

    // Use this for initialization

    private static bool ObjCreated = false;
    void Awake()
    {
        // The first instance survives scene loads. Later copies destroy themselves, so the static
        // flag keeps a single manager.
        if (!ObjCreated)
        {
            DontDestroyOnLoad(gameObject);
            ObjCreated = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        // First-run defaults: game level 1 and XP level 1.
        if(!PlayerPrefs.HasKey("CurrentLevel"))
        {
            SetCurrentLevel(1);
        }

        if(!PlayerPrefs.HasKey("XPLevel"))
        {
            PlayerPrefs.SetInt("XPLevel", 1);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }






    //XP to be granted for finishing the Level
    public int TotalXpforLevel(int Level)
    {      
        // Uses the KillXP field, not the KillXP method. For example, LevelXP 50 plus KillXP 30
        // gives 80.
        return economymanager[Level - 1].Leveldesign.LevelXP + economymanager[Level - 1].Leveldesign.KillXP;
      
    }

    //Gold to granted for finishing the Level
    public int GoldforThisLevel(int Level)
    {
        return economymanager[Level - 1].Leveldesign.Gold;
    }

    // Score to granted for finishing the Level
    public int ScoreforThisLevel(int Level)
    {
        return economymanager[Level - 1].Leveldesign.Score;
    }

    // Cash to granted for finishing the Level
    public int CashforThisLevel(int Level)
    {
        int TempCash = 0;
        // The first clear pays full cash and writes Replay_N. Later calls pay a quarter using
        // integer division: Cash 10 gives 2.
        if (!PlayerPrefs.HasKey("Replay_"+ Level))
        {
            TempCash = economymanager[Level - 1].Leveldesign.Cash;
            PlayerPrefs.SetString("Replay_" + Level, "true");
        }
        else
        {

            TempCash = economymanager[Level - 1].Leveldesign.Cash / 4;
           
        }
        return TempCash;
}

    // Get Current XP Level of Player
    public int GetCurrentXPLevel()
    {
        return PlayerPrefs.GetInt("XPLevel");
    }

    //To IncrementLevel

    public void IncrementLevel()
    {
        PlayerPrefs.SetInt("CurrentLevel", GetCurrentLevel() + 1);
    }

    public void GameWon()
    {
        OnGameOver(GetCurrentLevel());
    }
    
    public void GameLost()
    {

    }
    // To set the Current Level of the Player

    public void SetCurrentLevel(int Level)
    {
        PlayerPrefs.SetInt("CurrentLevel", Level);
    }
    // To Get the Current LEvel of the Player
    public int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("CurrentLevel");
    }

    // TO CAlculate the XP for Killing an Enemy during the level
    public int KillXP(int CurrentLevel)
    {
        int temp = 0;
        for(int i =0;i< economymanager[CurrentLevel - 1].enemy.Length; i++)
        { 
            // Sums XP × CountPerLevel. For example, enemies of 5×4 and 10×2 give 40.
            temp += economymanager[CurrentLevel - 1].enemy[i].XP*economymanager[CurrentLevel - 1].enemy[i].CountPerLevel;          
        }
        return temp;
    }

    // To Post XP and to Level Up
    public void PostXP(int XP)
    {       
        PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") + XP);

        // The threshold is indexed by XP level, which starts at 1, so index 0 is never read. The
        // array must be longer than the highest XP level. At most one level-up happens per call.
        // The remainder carries over: 120 XP against a threshold of 100 leaves 20 and adds a
        // level.
        if (PlayerPrefs.GetInt("XP") >= LevelXPThreshold[GetCurrentXPLevel()])
        {
            PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") - LevelXPThreshold[GetCurrentXPLevel()]);
            PlayerPrefs.SetInt("XPLevel", PlayerPrefs.GetInt("XPLevel")+1);
        }
       
    }

    // To Display the Game PopUp

    public void OnGameOver(int Level)
    {

        popup.PopUpObject.SetActive(true);
        // XP is posted before the texts are filled, so they show the level after any level-up.
        PostXP(TotalXpforLevel(GetCurrentLevel()));
       

        popup.Coin.text = GoldforThisLevel(Level).ToString();
        popup.Cash.text = CashforThisLevel(Level).ToString();
        popup.XP.text = TotalXpforLevel(Level).ToString();
        popup.Level.text = GetCurrentXPLevel().ToString();

        popup.LevelNumber.text = GetCurrentLevel().ToString();

        popup.LevelBar.text = "Level  " + GetCurrentXPLevel();
        popup.XPBar.text = "XP     " + TotalXpforLevel(GetCurrentLevel());
        // Each call adds another listener. All of them only hide the popup, so repeated calls just
        // hide it again.
        popup.Home.GetComponent<Button>().onClick.AddListener(() => { HidePopUp(); });
        popup.Replay.GetComponent<Button>().onClick.AddListener(() => { HidePopUp(); });
    }

    // To Hide the PopUp
    public void HidePopUp()
    {
        popup.PopUpObject.SetActive(false);
    }
    
    // To Get the Kill Rewards of the Enemy
    public void OnButtonKill(int Level)
    {
        print("Kill Reward = " + (PlayerPrefs.HasKey("Replay_" + Level) ? economymanager[Level - 1].Leveldesign.Cash / 4 : economymanager[Level - 1].Leveldesign.Cash));
    }



}
