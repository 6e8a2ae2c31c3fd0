/*
 * Moves the object to a random entry of MyEnemyManager.MushakSpawnPlace; the integer Random.Range
 * excludes its upper bound, so the index stays within the array.
 */
using UnityEngine;

public class MinePlace : MonoBehaviour {

	public EnMgrScript MyEnemyManager;
	public GameObject spawnPlace;
	void Start () {
		int index=Random.Range(0,MyEnemyManager.MushakSpawnPlace.Length);
		spawnPlace=MyEnemyManager.MushakSpawnPlace[index];
		transform.position=spawnPlace.transform.position;
	}
}
