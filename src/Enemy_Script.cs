using UnityEngine;

/// <summary>
/// An enemy: heads for its target (the objective while it must be defended or escorted, else the
/// player), strikes it in range, and dies once through RagdollHit.
/// </summary>
public class Enemy_Script : MonoBehaviour
{
    public Animator anim;
    public bool attracted;
    private bool knockedBack;
    private bool isTimeSlowed;
    private bool isDead;
    private float fTimerAttack;
    private NavMeshAgent agent;
    private EnemyComponents stats;
    private LevelComponents lc;
    private Quest quest;
    // Targets shared by all enemies
    private static MainCharacterComponents mcc;
    private static ElementToDefend etd;

    #region Acceseurs
    public bool KnockedBack { get { return knockedBack; } set { knockedBack = value; } }
    public bool IsTimeSlowed { get { return isTimeSlowed; } set { isTimeSlowed = value; } }
    public bool IsDead { get { return isDead; } }
    #endregion

    public void DefineMccEtD(MainCharacterComponents _mcc, ElementToDefend _etd)
    {
        mcc = _mcc;
        etd = _etd;
    }

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        stats = GetComponent<EnemyComponents>();
        lc = FindObjectOfType<LevelComponents>();
        quest = FindObjectOfType<Quest>();
        agent.speed = stats.FSpeedMove;
        TimeSlow.enemys.Add(this);
    }

    void Update()
    {
        if (isDead)
            return;

        // Slowed enemies and their animation stand still
        anim.speed = isTimeSlowed ? 0 : 1;
        if (lc.StateofCurrentLevel != LevelComponents.CurrentStateLevel.InGame || attracted || knockedBack || isTimeSlowed)
        {
            if (!attracted)
            {
                agent.ResetPath();
                agent.velocity = Vector3.zero;
            }
            return;
        }

        BaseCharacter target = mcc;
        if (quest.PrimaryQActual == Quest.PrimaryQuest.DefendObjective || quest.PrimaryQActual == Quest.PrimaryQuest.EscortObjective)
            target = etd;

        fTimerAttack += Time.deltaTime;
        if (Vector3.Distance(transform.position, target.transform.position) > stats.FAttackRange)
        {
            agent.destination = target.transform.position;
        }
        else
        {
            agent.ResetPath();
            agent.velocity = Vector3.zero;
            if (fTimerAttack >= stats.FSpeedAttack)
            {
                fTimerAttack = 0;
                Strike(target);
            }
        }
    }

    private void Strike(BaseCharacter target)
    {
        target.ILifeActual -= stats.IStrenght;
        if (target == mcc)
        {
            mcc.BIsSuffering = true;
            if (mcc.ILifeActual <= 0)
                mcc.BIsDead = true;
        }
    }

    /// <summary>
    /// The enemy's death, once: its body is set free and pushed along dir times force, and the
    /// level counts one more K.O. (and one more elite for an enemy tagged "Elite").
    /// </summary>
    public void RagdollHit(Vector3 dir = default(Vector3), float force = 1.0f)
    {
        if (isDead)
            return;
        isDead = true;
        agent.enabled = false;
        anim.enabled = false;
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.isKinematic = false;
        rb.useGravity = true;
        rb.AddForce(dir * force, ForceMode.Impulse);
        lc.UiNumberEnemyKO++;
        if (tag == "Elite")
            quest.INbElitsCur++;
    }
}
