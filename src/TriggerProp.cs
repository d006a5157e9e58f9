/*
 * When the player touches this pickup, it plays the coin sound, counts the pickup toward the color
 * chosen by type, shows how many are still needed, returns itself to the pool and asks GameMgr to
 * check for a pass.
 */
using UnityEngine;

public class TriggerProp : MonoBehaviour {
	public int type;

	void OnTriggerEnter(Collider col) {
		if (col.tag == "Player") {
			SoundManager.Instance.PlayAudio (MusicName.coins);
			// A type other than 0, 1 or 2 counts nothing but still hides the pickup and triggers
			// the check.
			switch (type) {
			case 0:
				GameMgr.Instance.yellow++;
				GameInfoViewPresenter.Instance.UpdateYellow (GameMgr.Instance.targetYellow - GameMgr.Instance.yellow);
				break;
			case 1:
				GameMgr.Instance.green++;
				GameInfoViewPresenter.Instance.UpdateGreen (GameMgr.Instance.targetGreen - GameMgr.Instance.green);
				break;
			case 2:
				GameMgr.Instance.blue++;
				GameInfoViewPresenter.Instance.UpdateBlue (GameMgr.Instance.targetBlue - GameMgr.Instance.blue);
				break;
			}

			PoolManager.Instance.HideObjet (gameObject);

			GameMgr.Instance.CheckPass();
		}
	}
}
