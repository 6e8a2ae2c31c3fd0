/// <summary>
/// Holds an integer index and an audio source, both set from outside; it has no behaviour of its
/// own.
/// </summary>
public class IndexInRollingMenu : UnityEngine.MonoBehaviour {
    public int index;
    public UnityEngine.AudioSource MySound;
}
