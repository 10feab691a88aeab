/*
 * Tracks one level's state, elapsed play time, enemy counts, score and letter rank, and drives the
 * timed end-of-level sequences. Other components switch StateofCurrentLevel and toggle
 * BLevelIsPausing through the properties. Update reads the state each frame and counts time only
 * while the state is InGame and the level is unpaused. On Victory it computes the score once,
 * waits three seconds, pauses and assigns a rank from the score; on Defeat it slows time step by
 * step, pauses, then freezes time. The combo and time bonuses read the player's best kill combo
 * and the accumulated time, so the score depends on what happened before Victory was set.
 */
using UnityEngine;

public class LevelComponents : MonoBehaviour
{
    /// <summary>
    /// The values double as indexes into fXScoreCombos and fXScoreTime, which is why they run from
    /// 0 to 10 without gaps.
    /// </summary>
    public enum MultiplierScore
    {
        NONE = 0,
        x1 = 1,
        x2 = 2,
        x3 = 3,
        x4 = 4,
        x5 = 5,
        x6 = 6,
        x7 = 7,
        x8 = 8,
        x9 = 9,
        x10 = 10,
    }
    public enum CurrentStateLevel
    {
        Loading = 0,
        CameraTravel = 1,
        InGame = 2,
        InMenu = 3,
        Victory = 4,
        Defeat = 5,
    };
    /// <summary>
    /// Each value is a lower score bound used by SpanRank; a letter covers the range from its bound
    /// up to the next bound.
    /// </summary>
    public enum Rank
    {
        SuperSayanStorm = 999,
        SuperSayan = 500,
        Super = 300,
        Acceptable = 150,
        Bullshit = 99,
        Catastrophic = 50,
        Deception = 10,
    }

    [SerializeField]
    private float fTimeLevel;

    [SerializeField]
    private uint uiNumberEnemyMaximum;
    private uint uiNumberEnemyActif;
    [SerializeField]
    private uint uiNumberEnemyKO;
    [SerializeField]
    private bool bLevelClearOnce;

    /// <summary>
    /// Base score that ScoreLevel multiplies once at victory.
    /// </summary>
    private uint uiScore = 10;

    private CurrentStateLevel stateofCurrentLevel;

    private bool bLevelIsPausing;

    private float fLevelLoadingTime;

    private bool bHasNewRecord;

    private string levelRank;

    /// <summary>
    /// DefeatProcessing also writes this countdown into Time.timeScale, so it runs from 1.0 down to
    /// about 0.1.
    /// </summary>
    private float fTimeToWaitTilDefeat;

    private float fTimeToWaitTilVictory;

    /// <summary>
    /// Extra delay in scaled time after the defeat slowdown, before time is frozen completely.
    /// </summary>
    private float fTimeToStop;

    /// <summary>
    /// Shared by both end sequences, so that their one-time steps run a single time.
    /// </summary>
    private bool bIsDoOnce;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale is global and survives scene loads, and the end sequences and the pause
        // menu set it to 0, so it is restored here for the new level.
        UnityEngine.Time.timeScale = 1;
        // Throws if no object is tagged Player; ScoreLevel later reads the best kill combo from
        // this component.
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainCharacterComponents>();

        fTimeToWaitTilDefeat = 1.0f;
        fTimeToWaitTilVictory = 3.0f;
        fTimeToStop = 0.5f;

        bIsDoOnce = false;

        // Arms ScoreLevel for one computation; ScoreLevel clears the flag after scoring.
        bCalculScore = true;
    }

    // Update is called once per frame
    void Update()
    {
        // States other than InGame, Victory and Defeat do nothing here.
        if (stateofCurrentLevel == CurrentStateLevel.InGame)
        {
            if (!bLevelIsPausing)
            {
                fTimeLevel += UnityEngine.Time.deltaTime;
            }
        }
        else if (stateofCurrentLevel == CurrentStateLevel.Victory)
        {
            // This runs on every Victory frame, but bCalculScore lets only the first call change
            // uiScore.
            ScoreLevel();
            VictoryProcessing();
        }
        else if (stateofCurrentLevel == CurrentStateLevel.Defeat)
        {
            DefeatProcessing();
        }
    }

    /*
     * Processings Defeat and Victory
     */
    private void DefeatProcessing()
    {
        // Each frame the countdown is written into timeScale, so the game slows from normal speed
        // to a tenth of it. Because deltaTime is itself scaled by timeScale, each step is smaller
        // than the last and the slowdown stretches out in real time.
        if (fTimeToWaitTilDefeat > 0.1f)
        {
            fTimeToWaitTilDefeat -= UnityEngine.Time.deltaTime;
            UnityEngine.Time.timeScale = fTimeToWaitTilDefeat;
        }
        else
        {
            if (!bIsDoOnce)
            {
                // Setting the pause flag stops fTimeLevel from counting.
                bLevelIsPausing = true;
                bIsDoOnce = true;
            }
            // fTimeToStop also counts in scaled time, with the scale left at the last countdown
            // value, before timeScale is set to 0.
            if (fTimeToStop > 0.0f)
                fTimeToStop -= UnityEngine.Time.deltaTime;
            else
                UnityEngine.Time.timeScale = 0;
        }
    }
    private void VictoryProcessing()
    {
        // Game speed is untouched here; the three-second default can be changed through
        // FTimeToWaitTilVictory before it runs out.
        if (fTimeToWaitTilVictory > 0.1f)
        {
            fTimeToWaitTilVictory -= UnityEngine.Time.deltaTime;
        }
        else
        {
            if (!bIsDoOnce)
            {
                bLevelIsPausing = true;
                // By this point ScoreLevel has already applied the bonuses on the first Victory
                // frame, so the rank uses the final score.
                Ranking();
                bIsDoOnce = true;
            }
        }
    }

    /*
     * PUBLIC FUNCTIONS
     */

    /**
     * Calculate the score of the level
     */
    public void ScoreLevel()
    {
        // Start sets this flag and the end of this block clears it, so the multiplication is
        // applied once; later calls leave the score as it is.
        if (bCalculScore)
        {
            // The best kill combo picks the combo index in bands of ten: 0-9 gives 0, 10-19 gives
            // 1, and 100 or more gives 10.
            if (Player.UiNbEnemyKillComboMax < 10u)
            {
                MultiplierCombo = (int)MultiplierScore.NONE;
            }
            else if (Player.UiNbEnemyKillComboMax < 20u)
            {
                MultiplierCombo = (int)MultiplierScore.x1;
            }
            else if (Player.UiNbEnemyKillComboMax < 30u)
            {
                MultiplierCombo = (int)MultiplierScore.x2;
            }
            else if (Player.UiNbEnemyKillComboMax < 40u)
            {
                MultiplierCombo = (int)MultiplierScore.x3;
            }
            else if (Player.UiNbEnemyKillComboMax < 50u)
            {
                MultiplierCombo = (int)MultiplierScore.x4;
            }
            else if (Player.UiNbEnemyKillComboMax < 60u)
            {
                MultiplierCombo = (int)MultiplierScore.x5;
            }
            else if (Player.UiNbEnemyKillComboMax < 70u)
            {
                MultiplierCombo = (int)MultiplierScore.x6;
            }
            else if (Player.UiNbEnemyKillComboMax < 80u)
            {
                MultiplierCombo = (int)MultiplierScore.x7;
            }
            else if (Player.UiNbEnemyKillComboMax < 90u)
            {
                MultiplierCombo = (int)MultiplierScore.x8;
            }
            else if (Player.UiNbEnemyKillComboMax < 100u)
            {
                MultiplierCombo = (int)MultiplierScore.x9;
            }
            else
            {
                MultiplierCombo = (int)MultiplierScore.x10;
            }


            // The time index falls by one for each started minute: under 60 s gives 10, 60-119 s
            // gives 9, and 600 s or more gives 0.
            if (fTimeLevel < 60.0f) // 1 min
            {
                MultiplierTime = (int)MultiplierScore.x10;
            }
            else if (fTimeLevel < 120.0f) // 2 min
            {
                MultiplierTime = (int)MultiplierScore.x9;
            }
            else if (fTimeLevel < 180.0f) // 3 min
            {
                MultiplierTime = (int)MultiplierScore.x8;
            }
            else if (fTimeLevel < 240.0f) // 4 min
            {
                MultiplierTime = (int)MultiplierScore.x7;
            }
            else if (fTimeLevel < 300.0f) // 5 min
            {
                MultiplierTime = (int)MultiplierScore.x6;
            }
            else if (fTimeLevel < 360.0f) // 6 min
            {
                MultiplierTime = (int)MultiplierScore.x5;
            }
            else if (fTimeLevel < 420.0f) // 7 min
            {
                MultiplierTime = (int)MultiplierScore.x4;
            }
            else if (fTimeLevel < 480.0f) // 8 min
            {
                MultiplierTime = (int)MultiplierScore.x3;
            }
            else if (fTimeLevel < 540.0f) // 9 min
            {
                MultiplierTime = (int)MultiplierScore.x2;
            }
            else if (fTimeLevel < 600.0f) // 10 min
            {
                MultiplierTime = (int)MultiplierScore.x1;
            }
            else // plus de 10 min
            {
                MultiplierTime = (int)MultiplierScore.NONE;
            }

            if(LifeElementToDefend < 10)
            {
                MultiplierLife = (int)MultiplierScore.NONE;
            }
            else if (LifeElementToDefend < 20)
            {
                MultiplierLife = (int)MultiplierScore.x1;
            }
            else if (LifeElementToDefend < 30)
            {
                MultiplierLife = (int)MultiplierScore.x2;
            }
            else if (LifeElementToDefend < 40)
            {
                MultiplierLife = (int)MultiplierScore.x3;
            }
            else if (LifeElementToDefend < 50)
            {
                MultiplierLife = (int)MultiplierScore.x4;
            }
            else if (LifeElementToDefend < 60)
            {
                MultiplierLife = (int)MultiplierScore.x5;
            }
            else if (LifeElementToDefend < 70)
            {
                MultiplierLife = (int)MultiplierScore.x6;
            }
            else if (LifeElementToDefend < 80)
            {
                MultiplierLife = (int)MultiplierScore.x7;
            }
            else if (LifeElementToDefend < 90)
            {
                MultiplierLife = (int)MultiplierScore.x8;
            }
            else if (LifeElementToDefend < 100)
            {
                MultiplierLife = (int)MultiplierScore.x9;
            }
            else
            {
                MultiplierLife = (int)MultiplierScore.x10;
            }

            // Both bonuses are added to a factor of 1, so the factor ranges from 1 to 3. Example:
            // a combo maximum of 25 gives index 2 (0.2) and 130 s gives index 8 (0.8), so the base
            // 10 becomes 10 * 2.0 = 20. The cast drops any fraction.
            uiScore = (uint)(uiScore * (1.0f + fXScoreCombos[MultiplierCombo] + fXScoreTime[MultiplierTime]));

            bCalculScore = false;
        }
    }

    /*
     * GETTERS AND SETTERS
     */

    public float FTimeLevel
    {
        get { return fTimeLevel; }
        set { fTimeLevel = value; }
    }
    public uint UiNumberEnemyMaximum
    {
        get { return uiNumberEnemyMaximum; }
        set { uiNumberEnemyMaximum = value; }
    }
    public uint UiNumberEnemyActif
    {
        get { return uiNumberEnemyActif; }
        set { uiNumberEnemyActif = value; }
    }
    public uint UiNumberEnemyKO
    {
        get { return uiNumberEnemyKO; }
        set { uiNumberEnemyKO = value; }
    }
    public bool BLevelClearOnce
    {
        get { return bLevelClearOnce; }
        set { bLevelClearOnce = value; }
    }
    public uint UiScore
    {
        get { return uiScore; }
        set { uiScore = value; }
    }
    public float FLevelLoadingTime
    {
        get { return fLevelLoadingTime; }
        set { fLevelLoadingTime = value; }
    }
    public bool BLevelIsPausing
    {
        get { return bLevelIsPausing; }
        set { bLevelIsPausing = value; }
    }
    public CurrentStateLevel StateofCurrentLevel
    {
        get { return stateofCurrentLevel; }
        set { stateofCurrentLevel = value; }
    }
    public bool BHasNewRecord
    {
        get { return bHasNewRecord; }
        set { bHasNewRecord = value; }
    }
    /// <summary>
    /// Read-only; it stays null until Ranking has run.
    /// </summary>
    public string LevelRank
    {
        get { return (levelRank); }
    }
    public float FTimeToWaitTilVictory
    {
        get { return (fTimeToWaitTilVictory); }
        set { fTimeToWaitTilVictory = value; }
    }

    /*
     * PRIVATE FUNCTION
     */
    private void SpanRank()
    {
        // The score is checked against the Rank bounds in ascending order: below 50 gives D, 50-98
        // C, 99-149 B, 150-299 A, 300-499 S, 500-998 SS, and 999 or more SSS. A score of 20 gives
        // D.
        if (uiScore < (uint)Rank.Catastrophic)
        {
            levelRank = "D";
        }
        else if (uiScore >= (uint)Rank.Catastrophic && uiScore < (uint)Rank.Bullshit)
        {
            levelRank = "C";
        }
        else if (uiScore >= (uint)Rank.Bullshit && uiScore < (uint)Rank.Acceptable)
        {
            levelRank = "B";
        }
        else if (uiScore >= (uint)Rank.Acceptable && uiScore < (uint)Rank.Super)
        {
            levelRank = "A";
        }
        else if (uiScore >= (uint)Rank.Super && uiScore < (uint)Rank.SuperSayan)
        {
            levelRank = "S";
        }
        else if (uiScore >= (uint)Rank.SuperSayan && uiScore < (uint)Rank.SuperSayanStorm)
        {
            levelRank = "SS";
        }
        else if (uiScore >= (uint)Rank.SuperSayanStorm)
        {
            levelRank = "SSS";
        }
    }

    /*
     * PUBLIC FUNCTIONS
     */
    public void Ranking()
    {
        // Public entry to SpanRank; VictoryProcessing calls it once the victory delay ends.
        SpanRank();
    }

    /*
     * INTERN VAR
     */
    private MainCharacterComponents Player;

    /// <summary>
    /// Eleven bonus fractions, indexed 0 to 10 by the combo multiplier; index 10 adds a full 1.0 to
    /// the score factor.
    /// </summary>
    private float[] fXScoreCombos = new float[] { 0.0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1.0f, };

    /// <summary>
    /// Same fractions as the combo table, indexed by the time multiplier.
    /// </summary>
    private float[] fXScoreTime = new float[] { 0.0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1.0f, };
    
    private int MultiplierCombo;
    private int MultiplierTime;
    private int MultiplierLife;

    private bool bCalculScore;


    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads unless
    /// other code resets it.
    /// </summary>
    public static int LifeElementToDefend;

    private Quest quest;
}
