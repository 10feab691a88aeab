using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's character: the three specials (indexed by PlayerControler.Color), the kill combo,
/// the HUD's life and mana sliders and the screenshot.
/// </summary>
public class MainCharacterComponents : BaseCharacter
{
    #region Private Variables
    private bool[] bHasAtk = new bool[3];
    private bool[] bIsReady = new bool[3];
    private uint uiNbEnemyKillCombo;
    private uint uiNbEnemyKillComboMax;
    private uint uiLastNumberEnemyKO;
    // Seconds after a kill within which the next kill continues the chain
    [SerializeField]
    private float fDelayKillCombo = 3.0f;
    private float fTimerKillCombo;
    [SerializeField]
    private Slider lifeSlider;
    [SerializeField]
    private Slider manaSlider;
    private bool bIsStopingTime;
    private bool bIsPerfect = true;
    private LevelComponents lc;
    #endregion

    #region Acceseurs
    public bool[] BHasAtk { get { return bHasAtk; } set { bHasAtk = value; } }
    public bool[] BIsReady { get { return bIsReady; } set { bIsReady = value; } }
    public uint UiNbEnemyKillCombo { get { return uiNbEnemyKillCombo; } set { uiNbEnemyKillCombo = value; } }
    public uint UiNbEnemyKillComboMax { get { return uiNbEnemyKillComboMax; } set { uiNbEnemyKillComboMax = value; } }
    public bool BIsStopingTime { get { return bIsStopingTime; } set { bIsStopingTime = value; } }
    public bool BIsPerfect { get { return bIsPerfect; } set { bIsPerfect = value; } }
    #endregion

    void Start()
    {
        lc = FindObjectOfType<LevelComponents>();
    }

    /// <summary>
    /// Called every in-game frame: new K.O.s within the delay lengthen the chain, which goes back to
    /// 0 once the delay passes with no kill.
    /// </summary>
    public void ComboKillCount()
    {
        if (lc.UiNumberEnemyKO > uiLastNumberEnemyKO)
        {
            uiNbEnemyKillCombo += lc.UiNumberEnemyKO - uiLastNumberEnemyKO;
            uiLastNumberEnemyKO = lc.UiNumberEnemyKO;
            fTimerKillCombo = fDelayKillCombo;
            if (uiNbEnemyKillCombo > uiNbEnemyKillComboMax)
            {
                uiNbEnemyKillComboMax = uiNbEnemyKillCombo;
            }
        }
        else if (fTimerKillCombo > 0)
        {
            fTimerKillCombo -= Time.deltaTime;
            if (fTimerKillCombo <= 0)
            {
                uiNbEnemyKillCombo = 0;
            }
        }
    }

    // Met les sliders du HUD a la vie et au mana actuels
    public void SetUI()
    {
        lifeSlider.maxValue = ILifeMaximum;
        lifeSlider.value = ILifeActual;
        manaSlider.maxValue = IManaMaximum;
        manaSlider.value = IManaActual;
    }

    public void ScreenShot()
    {
        Application.CaptureScreenshot("Screenshot_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png");
    }
}
