using UnityEngine;

/// <summary>
/// An enemy's stats: Enemy_Script moves at FSpeedMove and strikes for IStrenght within FAttackRange
/// every FSpeedAttack seconds.
/// </summary>
public class EnemyComponents : BaseCharacter
{
    [SerializeField]
    private int iStrenghtEnemy = 10;
    [SerializeField]
    private float fAttackRangeEnemy = 2.0f;
    [SerializeField]
    private float fSpeedMoveEnemy = 3.0f;
    [SerializeField]
    private float fAttackDelay = 1.5f;

    void Awake()
    {
        IStrenght = iStrenghtEnemy;
        FAttackRange = fAttackRangeEnemy;
        FSpeedMove = fSpeedMoveEnemy;
        FSpeedAttack = fAttackDelay;
    }
}
