// Plain stand-ins of the three camera image effects the scripts switch on the main camera: they
// hold the fields GameManager sets and render nothing.
using UnityEngine;

public class FastBloom : MonoBehaviour { }

public class CameraMotionBlur : MonoBehaviour
{
    public float velocityScale = 0.375f;
}

public class Vignetting : MonoBehaviour { }
