/// <summary>
/// Shows or hides the MyObjects group by its distance from the object tagged GameManager, and stops
/// checking once that object has moved far enough past it. While this object is ahead of the
/// manager, the group is hidden beyond DistanceToCullFront and shown again when back in range. Once
/// this object is behind the manager and farther than DistanceToCullBack, the group is hidden for
/// good.
/// </summary>
public class GroundCullingScript : UnityEngine.MonoBehaviour {
    public GameManager Manager;
    public UnityEngine.GameObject MyObjects;
    public float DistanceToCullFront;
    public float DistanceToCullBack;
    private void Start() {
        Manager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    private void Update() {
        if (Manager == null) {
            Manager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        }
        if (Manager != null) {
            // A manager z greater than this object's z means this object is behind the manager.
            if (Manager.transform.position.z > transform.position.z) {
                if (UnityEngine.Vector3.Distance(Manager.transform.position, transform.position) > DistanceToCullBack) {
                    MyObjects.SetActive(false);
                    // Only this component is destroyed, so nothing re-enables the group
                    // afterwards.
                    UnityEngine.Object.Destroy(this);
                    base.enabled = false;
                }
                else if (!MyObjects.activeInHierarchy) {
                    MyObjects.SetActive(true);
                }
            }
            else if (UnityEngine.Vector3.Distance(Manager.transform.position, transform.position) > DistanceToCullFront) {
                MyObjects.SetActive(false);
            }
            else if (!MyObjects.activeInHierarchy) {
                MyObjects.SetActive(true);
            }
        }
    }
    public GroundCullingScript() {
        // Default ranges are 900 units ahead and 400 units behind.
        DistanceToCullFront = 900f;
        DistanceToCullBack = 400f;
    }
}
