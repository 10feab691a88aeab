/*
 * Runs the level's chain of primary quests and decides victory or defeat. While the level is
 * InGame and not paused, each Update calls PrimaryQuestEffect. That dispatches on primaryQActual
 * to a handler, which does its setup once (guarded by bIsUpdate) and then tests completion every
 * frame. QuestDone sets bIsPQDone and clears bIsUpdate. The same Update then calls QuestIncoming,
 * which moves to the next type and counts it, so the next handler sets up on the following frame.
 */
using UnityEngine;

public class Quest : MonoBehaviour
{
    /// <summary>
    /// The first four values index questInfos, the texts loaded in Awake, by their integer value.
    /// </summary>
    public enum PrimaryQuest { RecoltParts, ReachObjective, DefendObjective, EscortObjective, DefeatAllEnnemys, DefeatXEnnemys, None, Total };
    public enum TypeQuest { Story, Total }

    /// <summary>
    /// Static, so every instance shares it; each dispatch in this class checks it.
    /// </summary>
    public static TypeQuest QuestType = TypeQuest.Story;

    public GameObject FXManager;

    public AudioClip FXQuestCompleted;

    private AudioSource Audio;

    /// <summary>
    /// Awake replaces the inspector value with RecoltParts.
    /// </summary>
    [SerializeField]
    private PrimaryQuest primaryQActual;
    private int iCountPQuest;
    /// <summary>
    /// Set once a handler has done its setup; QuestDone clears it so the next handler sets up
    /// again.
    /// </summary>
    private bool bIsUpdate;

    [SerializeField]
    private int iNumberEnnemyToDefeatPQ;
    /// <summary>
    /// Random target for DefeatXEnnemyQuest, kept across frames.
    /// </summary>
    private uint uiNumberRandEnemyToDefeat;

    [SerializeField]
    private Vector3 destinationPQuest;
    private int iCurEscortPos;
    private bool bHasDestination;
    /// <summary>
    /// Set to 10 in Awake; ReachObjectiveQuest completes inside this distance.
    /// </summary>
    private float fRadiusDestination;
    private float fDistancePlayerObjective;
    private Vector3 destinationPosTemp;

    private bool bSoulIsStop;
    [SerializeField]
    private float fTimePQuest;
    /// <summary>
    /// Countdown for DefendObjectiveQuest, refilled from fTimePQuest at its setup and in
    /// QuestIncoming.
    /// </summary>
    private float fTimeActualPQ;

    private bool bIsPQDone;

    private GameObject[] elitToDefeat;
    /// <summary>
    /// Set to 0 in RecoltPartsQuest's setup; that quest completes when other code sets it to
    /// exactly 1 through INbElitsCur.
    /// </summary>
    private int iNbElitsCur;
    /// <summary>
    /// KO count taken at a quest's setup, so earlier kills don't count toward that quest.
    /// </summary>
    private uint uiNumberEnemyAlreadyDeath;

    private ElementToDefend objectiveToDefend;

    [SerializeField]
    private MainCharacterComponents Player;

    private Enemy_Script es = new Enemy_Script();

    /// <summary>
    /// Objective positions: index 0 for the LevelStory scene, index 1 for InGame.
    /// </summary>
    Vector3[] destPossible = new Vector3[2];
    string[] questInfos = new string[4];
    /// <summary>
    /// Gates the defend countdown; DefendObjectiveQuest sets it true at setup, and other code can
    /// change it through BIsOKforNewQuest.
    /// </summary>
    bool bIsOKforNewQuest;

    public bool BIsOKforNewQuest
    {
        get
        {
            return bIsOKforNewQuest;
        }

        set
        {
            bIsOKforNewQuest = value;
        }
    }

    public PrimaryQuest PrimaryQActual
    {
        get
        {
            return primaryQActual;
        }

        set
        {
            primaryQActual = value;
        }
    }

    public int INumberEnnemyToDefeatPQ
    {
        get
        {
            return iNumberEnnemyToDefeatPQ;
        }

        set
        {
            iNumberEnnemyToDefeatPQ = value;
        }
    }

    public Vector3 DestinationPQuest
    {
        get
        {
            return destinationPQuest;
        }

        set
        {
            destinationPQuest = value;
        }
    }

    public float FTimeActualPQ
    {
        get
        {
            return fTimeActualPQ;
        }

        set
        {
            fTimeActualPQ = value;
        }
    }

    public bool BIsPQDone
    {
        get
        {
            return bIsPQDone;
        }

        set
        {
            bIsPQDone = value;
        }
    }

    public int ICountPQuest
    {
        get
        {
            return iCountPQuest;
        }

        set
        {
            iCountPQuest = value;
        }
    }

    public bool BIsUpdate
    {
        get
        {
            return bIsUpdate;
        }

        set
        {
            bIsUpdate = value;
        }
    }

    public ElementToDefend ObjectiveToDefend
    {
        get
        {
            return objectiveToDefend;
        }

        set
        {
            objectiveToDefend = value;
        }
    }

    public float FDistancePlayerObjective
    {
        get
        {
            return fDistancePlayerObjective;
        }

        set
        {
            fDistancePlayerObjective = value;
        }
    }

    public float FRadiusDestination
    {
        get
        {
            return fRadiusDestination;
        }

        set
        {
            fRadiusDestination = value;
        }
    }

    public int ICountPQMax
    {
        get
        {
            return iCountPQMax;
        }

        set
        {
            iCountPQMax = value;
        }
    }

    public int INbElitsCur
    {
        get
        {
            return iNbElitsCur;
        }

        set
        {
            iNbElitsCur = value;
        }
    }

    public GameObject[] ElitToDefeat
    {
        get
        {
            return elitToDefeat;
        }

        set
        {
            elitToDefeat = value;
        }
    }

    /// <summary>
    /// Set to 5 in Awake; TestVictoryDefeatState ends the level once iCountPQuest reaches it.
    /// </summary>
    private int iCountPQMax;

    public void PrimaryQuestEffect()
    {
        // The done flag is cleared only when no quest is set up. It therefore stays true from
        // QuestDone through the rest of that frame, so Update and TestVictoryDefeatState can see
        // it, and drops on the next call.
        if (!bIsUpdate)
        {
            bIsPQDone = false;
        }

        if (QuestType == TypeQuest.Story)
        {
            switch (primaryQActual)
            {
                case PrimaryQuest.DefeatAllEnnemys:
                    DefeatAllEnnemyQuest();
                    break;
                case PrimaryQuest.DefeatXEnnemys:
                    DefeatXEnnemyQuest();
                    break;
                case PrimaryQuest.DefendObjective:
                    DefendObjectiveQuest();
                    break;
                case PrimaryQuest.EscortObjective:
                    EscortObjectiveQuest();
                    break;
                case PrimaryQuest.RecoltParts:
                    RecoltPartsQuest();
                    break;
                // None has no completion test of its own, so it ends through
                // TestVictoryDefeatState.
                case PrimaryQuest.None:
                    iNumberEnnemyToDefeatPQ = 0;
                    break;
                case PrimaryQuest.ReachObjective:
                    ReachObjectiveQuest((uint)Random.Range(0, 3));
                    break;
            }
        }
    }

    /// <summary>
    /// Keeps iNumberEnnemyToDefeatPQ at the count of enemies still to defeat. For the first quest,
    /// that is the maximum minus the KOs. Later quests add the KOs counted at setup: maximum 30, 12
    /// at setup and 20 now leave 30 + 12 - 20 = 22.
    /// </summary>
    private void DefeatAllEnnemyQuest()
    {
        if (!bIsUpdate)
        {
            uiNumberEnemyAlreadyDeath = this.GetComponent<LevelComponents>().UiNumberEnemyKO;

            if (iCountPQuest == 0)
            {
                iNumberEnnemyToDefeatPQ = (int)this.GetComponent<LevelComponents>().UiNumberEnemyMaximum;
            }
            else
            {
                iNumberEnnemyToDefeatPQ = (int)(this.GetComponent<LevelComponents>().UiNumberEnemyMaximum + uiNumberEnemyAlreadyDeath);
            }
            bIsUpdate = true;
        }

        if (iCountPQuest == 0)
        {
            iNumberEnnemyToDefeatPQ = (int)(this.GetComponent<LevelComponents>().UiNumberEnemyMaximum - this.GetComponent<LevelComponents>().UiNumberEnemyKO);
        }
        else
        {
            iNumberEnnemyToDefeatPQ = (int)(this.GetComponent<LevelComponents>().UiNumberEnemyMaximum + uiNumberEnemyAlreadyDeath - this.GetComponent<LevelComponents>().UiNumberEnemyKO);
        }

        if (0 >= iNumberEnnemyToDefeatPQ)
        {
            QuestDone();
        }
    }

    /// <summary>
    /// Picks a random target once, then counts down the kills made since setup.
    /// </summary>
    private void DefeatXEnnemyQuest()
    {
        if (!bIsUpdate)
        {
            uiNumberEnemyAlreadyDeath = this.GetComponent<LevelComponents>().UiNumberEnemyKO;

            if (iCountPQuest == 0)
            {
                // The float from 10 to 100 is truncated to a whole count.
                uiNumberRandEnemyToDefeat = (uint)Random.Range(10f, 100f);
            }
            else
            {
                // Later quests redraw until the target fits in the enemies left, which is the
                // maximum minus the KOs at setup.
                do
                {
                    uiNumberRandEnemyToDefeat = (uint)Random.Range(10f, 100f);
                } while (uiNumberRandEnemyToDefeat > this.GetComponent<LevelComponents>().UiNumberEnemyMaximum - uiNumberEnemyAlreadyDeath);
            }

            bIsUpdate = true;
        }

        // For example, a target of 25, 12 KOs at setup and 20 now leave 25 + 12 - 20 = 17.
        iNumberEnnemyToDefeatPQ = (int)(uiNumberRandEnemyToDefeat + uiNumberEnemyAlreadyDeath - this.GetComponent<LevelComponents>().UiNumberEnemyKO);

        if (0 >= iNumberEnnemyToDefeatPQ)
        {
            QuestDone();
        }
    }

    /// <summary>
    /// Clearing bIsUpdate makes the next handler, chosen by QuestIncoming, run its setup.
    /// </summary>
    private void QuestDone()
    {
        bIsPQDone = true;
        bIsUpdate = false;
        Audio.PlayOneShot(FXQuestCompleted, 1f);
    }

    /// <summary>
    /// Update calls this in the frame a quest finishes: it advances the type, refills the defend
    /// timer and increments the count used for victory.
    /// </summary>
    public void QuestIncoming()
    {
        PrimaryQuestNext();
        fTimeActualPQ = fTimePQuest;
        iCountPQuest++;
    }

    /// <summary>
    /// Story order is RecoltParts, ReachObjective, DefendObjective, EscortObjective, then None;
    /// None and the two defeat types stay as they are.
    /// </summary>
    public void PrimaryQuestNext()
    {
        if (QuestType == TypeQuest.Story)
        {
            switch (PrimaryQActual)
            {
                case PrimaryQuest.RecoltParts:
                    primaryQActual = PrimaryQuest.ReachObjective;
                    break;
                case PrimaryQuest.ReachObjective:
                    primaryQActual = PrimaryQuest.DefendObjective;
                    break;
                case PrimaryQuest.DefendObjective:
                    primaryQActual = PrimaryQuest.EscortObjective;
                    break;
                case PrimaryQuest.EscortObjective:
                    primaryQActual = PrimaryQuest.None;
                    break;
                case PrimaryQuest.None:
                    break;
            }
        }
    }

    /// <summary>
    /// Collects the objects tagged Elite at setup and shows the quest text.
    /// </summary>
    private void RecoltPartsQuest()
    {
        if (!bIsUpdate)
        {
            elitToDefeat = GameObject.FindGameObjectsWithTag("Elite");
            iNumberEnnemyToDefeatPQ = 0;
            iNbElitsCur = 0;
            bIsUpdate = true;

            SetTextboxInfos();
        }

        if (iNbElitsCur == 1)
        {
            QuestDone();
        }
    }

    private void ReachObjectiveQuest(uint _destPossibleIndice)
    {
        // Setup activates the objective and picks the destination by scene name; in any other
        // scene, destinationPQuest keeps its last value.
        if (!bIsUpdate)
        {
            objectiveToDefend.gameObject.SetActive(true);
            bHasDestination = true;
            iNumberEnnemyToDefeatPQ = 0;

            //get destination, selon le niveau.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LevelStory")
            {
                destinationPQuest = destPossible[0];
            }
            else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "InGame")
            {
                destinationPQuest = destPossible[1];
            }

            bIsUpdate = true;

            SetTextboxInfos();
        }

        //test distance
        fDistancePlayerObjective = Vector3.Distance(destinationPQuest, Player.transform.position);
        // For example, the player standing 8 units away, with the radius of 10, completes the
        // quest.
        if (fDistancePlayerObjective < fRadiusDestination)
        {
            bHasDestination = false;
            QuestDone();
        }
    }

    /// <summary>
    /// Setup restores the objective to full life and refills the timer. The timer counts down while
    /// bIsOKforNewQuest holds. A broken objective sets the level to Defeat, and dropping below zero
    /// with the objective intact completes the quest.
    /// </summary>
    private void DefendObjectiveQuest()
    {
        if (!bIsUpdate)
        {
            objectiveToDefend.gameObject.SetActive(true);

            objectiveToDefend.SetLifeToMaximum();

            bHasDestination = false;
            fTimeActualPQ = fTimePQuest;
            iNumberEnnemyToDefeatPQ = 0;
            bIsUpdate = true;
            bIsOKforNewQuest = true;

            if (QuestType == TypeQuest.Story)
            {
                SetTextboxInfos();
            }
        }

        if(bIsOKforNewQuest)
        {
            fTimeActualPQ -= Time.deltaTime;
        }

        if (objectiveToDefend.BIsBroken)
        {
            this.GetComponent<LevelComponents>().StateofCurrentLevel = LevelComponents.CurrentStateLevel.Defeat;
        }

        if (fTimeActualPQ < 0 && !objectiveToDefend.BIsBroken)
        {
            QuestDone();
        }
    }

    /// <summary>
    /// Setup starts the escort and enables the objective's Walker. A Walker progress of 1 or more
    /// completes the quest, and a broken objective sets the level to Defeat.
    /// </summary>
    private void EscortObjectiveQuest()
    {
        if (!bIsUpdate)
        {
            bHasDestination = false;
            iNumberEnnemyToDefeatPQ = 0;
            objectiveToDefend.gameObject.SetActive(true);

            objectiveToDefend.SetLifeToMaximum();
            objectiveToDefend.StartEscort();

            bIsUpdate = true;
            objectiveToDefend.Walker.enabled = true;

            SetTextboxInfos();
        }

        if (objectiveToDefend.Walker.Progress >= 1.0f)
        {
            QuestDone();
        }

        if (objectiveToDefend.BIsBroken)
        {
            this.GetComponent<LevelComponents>().StateofCurrentLevel = LevelComponents.CurrentStateLevel.Defeat;
        }
    }

    private void EndLevelVictory()
    {
        // Hides the escorted object when the level ends during the escort quest or right after it.
        if (primaryQActual == PrimaryQuest.EscortObjective || primaryQActual == PrimaryQuest.None)
        {
            objectiveToDefend.gameObject.SetActive(false);

        }
        this.GetComponent<LevelComponents>().StateofCurrentLevel = LevelComponents.CurrentStateLevel.Victory;
    }

    private void EndLevelDefeat()
    {
        this.GetComponent<LevelComponents>().StateofCurrentLevel = LevelComponents.CurrentStateLevel.Defeat;
    }

    private void TestVictoryDefeatState()
    {
        // When EscortObjective finishes, the same Update advances to None with bIsPQDone still
        // true. Victory therefore comes in that frame with iCountPQuest at 4, below the maximum of
        // 5.
        if (iCountPQuest >= iCountPQMax || (primaryQActual == PrimaryQuest.None && bIsPQDone))
        {
            EndLevelVictory();
        }

        if (Player.BIsDead)
        {
            EndLevelDefeat();
        }
    }
    
    /// <summary>
    /// Only the four handlers whose types have an entry in questInfos call this.
    /// </summary>
    private void SetTextboxInfos()
    {
        TextBox.SetText(questInfos[(int)primaryQActual], TextBox.DefilSpeed.MEDIUM);
    }
    
    /// <summary>
    /// Runs before any Update, so Audio, the objective and the text table are ready when quests
    /// begin.
    /// </summary>
    private void Awake()
    {
        Audio = FXManager.GetComponent<AudioSource>();
        objectiveToDefend = FindObjectOfType<ElementToDefend>();
        es.DefineMccEtD(Player, objectiveToDefend);

        questInfos[(int)PrimaryQuest.RecoltParts] = LanguageSO.GetText("QuestInfosRecolt");
        questInfos[(int)PrimaryQuest.ReachObjective] = LanguageSO.GetText("QuestInfosReach");
        questInfos[(int)PrimaryQuest.DefendObjective] = LanguageSO.GetText("QuestInfosDefend");
        questInfos[(int)PrimaryQuest.EscortObjective] = LanguageSO.GetText("QuestInfosEscort");

        bIsOKforNewQuest = false;

        iCountPQuest = 0;
        iCountPQMax = 5;
        primaryQActual = PrimaryQuest.RecoltParts;

        destinationPQuest = Vector3.zero;

        destPossible[0] = new Vector3(180, 6.68f, 60);
        destPossible[1] = new Vector3(75, .01f, -155);

        // Other scene names leave the objective and player where they are.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "LevelStory")
        {
            ObjectiveToDefend.transform.position = destPossible[0];
            Player.transform.position = new Vector3(180, 7.91f, -70);
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "InGame")
        {
            ObjectiveToDefend.transform.position = destPossible[1];
            Player.transform.position = new Vector3(54.39f, 1.004f, -94.35f);
        }

        fRadiusDestination = 10;

        // Hidden until a quest's setup activates it.
        objectiveToDefend.gameObject.SetActive(false);

        bIsUpdate = false;
    }

    private void Update()
    {
        if (this.GetComponent<LevelComponents>().StateofCurrentLevel == LevelComponents.CurrentStateLevel.InGame && !this.GetComponent<LevelComponents>().BLevelIsPausing)
        {
            PrimaryQuestEffect();

            // Advancing here, before the victory test, lets that test see the new type and count.
            if (bIsPQDone)
            {
                QuestIncoming();
            }

            TestVictoryDefeatState();

            // Any missing life clears the perfect flag; nothing in this class sets it back to
            // true.
            if (Player.ILifeActual < Player.ILifeMaximum)
            {
                Player.BIsPerfect = false;
            }

            // Q refills the player's life, and B sets the level to Victory directly.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                Player.ILifeActual = Player.ILifeMaximum;
            }

            if (Input.GetKeyDown(KeyCode.B))
            {
                this.GetComponent<LevelComponents>().StateofCurrentLevel = LevelComponents.CurrentStateLevel.Victory;
            }
        }
    }

}
