/*
 * Returns AI and Prop objects that enter this trigger to their pools and hides AddTime objects so
 * SpawnTime can place them again.
 */
using UnityEngine;

public class TriggerHideCar : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "AI")
        {
            PoolW.Instance.HideAICar(col.gameObject);
        }
        if (col.tag == "Prop") {
            PoolManager.Instance.HideObjet(col.gameObject);
        }

        if (col.gameObject.tag == "AddTime") {
            col.gameObject.SetActive(false);
        }
    }
}
