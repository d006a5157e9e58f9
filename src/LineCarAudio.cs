/*
 * Raises the engine pitch with the shared race speed.
 */
using UnityEngine;

/// <summary>
/// 引擎声，音调随车速
/// </summary>
public class LineCarAudio : MonoBehaviour
{
    public AudioSource source;

    void Update()
    {
        // Pitch is 0.6 at rest and 1.6 at 150 km/h.
        source.pitch = 0.6f + GameMgr.Instance.currentSpeed / 150f;
    }
}
