/// <summary>
/// Every lunchRate seconds, while a collider tagged Player stays inside this object's trigger,
/// spawns a burst of LanchAtSameTimeCount mushak clones at MushakSpawnPlace. Each clone is turned
/// toward a randomly chosen entry of mushakTarget. When the Player collider leaves the trigger, the
/// bursts stop.
/// </summary>
public class GroundMisleScript : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject MushakSpawnPlace;
    public UnityEngine.GameObject[] mushakTarget;
    public UnityEngine.GameObject mushak;
    public GameManager manager;
    public float lunchRate;
    public float startTime;
    private bool StartWar;
    public int LanchAtSameTimeCount;
    public float MushakStartSpeed;
    public float MushakEndSpeed;
    private void Start() {
    }
    private void Update() {
        if (StartWar && ((UnityEngine.Time.time - startTime > lunchRate))) {
            for (int i = 0; i < LanchAtSameTimeCount; i++) {
                // Each clone in a burst sets startTime to the same frame time, so the next burst
                // waits a full lunchRate after this one.
                startTime = UnityEngine.Time.time;
                // The integer Range excludes its upper bound, so with 4 targets idx is 0 to 3.
                int idx = UnityEngine.Random.Range(0, mushakTarget.Length);
                UnityEngine.GameObject clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(mushak);
                clone.transform.position = MushakSpawnPlace.transform.position;
                clone.transform.LookAt(mushakTarget[idx].transform);
                float moveSpeed = UnityEngine.Random.Range(MushakStartSpeed, MushakEndSpeed);
                clone.SetActive(true);
            }
        }
    }
    private void OnTriggerStay(UnityEngine.Collider other) {
        if (other.tag == "Player") {
            StartWar = true;
        }
    }
    private void OnTriggerExit(UnityEngine.Collider other) {
        if (other.tag == "Player") {
            StartWar = false;
        }
    }
    public GroundMisleScript() {
        // By default, each burst launches three clones.
        LanchAtSameTimeCount = 3;
        MushakStartSpeed = 10f;
        MushakEndSpeed = 30f;
    }
}
