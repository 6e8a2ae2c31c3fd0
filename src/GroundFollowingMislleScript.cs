/// <summary>
/// While StartWar is set and not paused, spawns a clone of mushak at MushakSpawnPlace every
/// lunchRate seconds and aims it at the manager's insmushak. It also turns MyMushakPlace toward the
/// target of the manager's CurMushak, around the vertical axis only. Pause and resume messages keep
/// the time already used in the current interval. OnDalunEnter or OnVasatiEnter clears StartWar,
/// which stops both actions.
/// </summary>
public class GroundFollowingMislleScript : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject MushakSpawnPlace;
    public UnityEngine.GameObject mushak;
    public GameManager manager;
    public float lunchRate;
    public float startTime;
    public bool StartWar;
    public bool paused;
    private float diffrence;
    public int LanchAtSameTimeCount;
    public float MushakStartSpeed;
    public float MushakEndSpeed;
    public UnityEngine.GameObject MyMushakPlace;
    private void Start() {
        if (manager == null) {
            manager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        }
    }
    private void Update() {
        if (StartWar && ((!paused))) {
            // With lunchRate 2 and startTime 10, the next launch happens on the first frame after
            // time 12.
            if (UnityEngine.Time.time - startTime > lunchRate) {
                if (manager == null) {
                    manager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
                }
                startTime = UnityEngine.Time.time;
                UnityEngine.GameObject clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(mushak);
                clone.transform.position = MushakSpawnPlace.transform.position;
                // With no insmushak to aim at, the clone is destroyed on the same frame.
                if (manager.insmushak != null) {
                    clone.transform.LookAt(manager.insmushak.transform);
                    float moveSpeed = UnityEngine.Random.Range(MushakStartSpeed, MushakEndSpeed);
                    clone.SetActive(true);
                }
                else {
                    UnityEngine.Object.Destroy(clone);
                }
            }
            if ((MyMushakPlace != null) && (manager.CurMushak != null)) {
                MyMushakPlace.transform.LookAt(manager.CurMushak.Target.transform.position);
                UnityEngine.Quaternion localRotation = MyMushakPlace.transform.localRotation;
                // Only the yaw from LookAt is kept, so the object turns sideways without tilting
                // up or down.
                localRotation = UnityEngine.Quaternion.Euler(0, localRotation.eulerAngles.y, 0);
                MyMushakPlace.transform.localRotation = localRotation;
            }
        }
    }
    private void OnPauseGame() {
        paused = true;
        // Records how far into the current interval the pause came.
        diffrence = UnityEngine.Time.time - startTime;
    }
    private void OnResumeGame() {
        paused = false;
        // Moving startTime back by the stored gap continues the interval from where it stopped.
        // For example, a pause 3 s after a launch followed by a resume at time 50 sets startTime
        // to 47.
        startTime = UnityEngine.Time.time - diffrence;
    }
    private void OnDalunEnter() {
        StartWar = false;
    }
    private void OnVasatiEnter() {
        StartWar = false;
    }
    public GroundFollowingMislleScript() {
        LanchAtSameTimeCount = 3;
        MushakStartSpeed = 10f;
        MushakEndSpeed = 30f;
    }
}
