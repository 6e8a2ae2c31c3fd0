/*
 * Holds the shared explosion prefabs and the per-enemy damage and score tables, numbers each
 * EnMgrScript by its array position, and starts or stops their launching as a group.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {

    public EnMgrScript[] Enemyies;


	public int[] Damage;
	public int[] Score;

    public GameObject ExploDamageRef;
    public GameObject ExploScoreRef;
    public GameObject ExploShieldRef;

    public bool CanAttack = true;


	// Use this for initialization
	void Start ()
    {
        StartLunch();

        for (int i = 0; i < Enemyies.Length; i++)
        {
            Enemyies[i].MyIndex = i;
        }
	}

    public void StartLunch()
    {
        if (CanAttack)
        {
            for (int i = 0; i < Enemyies.Length; i++)
            {
                Enemyies[i].StartLunch();
            }
        }
    }
    public void EndLunch()
    {
        for (int i = 0; i < Enemyies.Length; i++)
        {
            Enemyies[i].StartWar = false;
        }
    }

    /// <summary>
    /// After this, StartLunch starts nothing, though EndLunch still stops every enemy.
    /// </summary>
    void OnPlayerAttackToBuilding()
    {
        CanAttack = false;
    }

}
