/*
 * Registers its object with GameMgr and loads a clip. When an AI car leaves the trigger while the
 * speed is at least 80 and the game is not over, it passes the car's x position to ShowPass and
 * plays the clip.
 */
using UnityEngine;

public class TriggerScore : MonoBehaviour {
    AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        GameMgr.Instance.triggerScoreCar = gameObject;
        audioSource.clip = ResManager.Instance.LoadPrefab("Audio/CC") as AudioClip;
    }

    void OnTriggerExit(Collider col)
    {
        if (col.tag == "AI")
        {
            if (GameMgr.Instance.currentSpeed >= 80 && !GameMgr.Instance.over)
            {
                GameMgr.Instance.ShowPass(col.transform.position.x);
                audioSource.Play();
            }
        }
    }
}
