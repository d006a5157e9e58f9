/*
 * A Unity panel that works as a quit prompt. Pressing Escape or calling ShowPanel shows the yes/no
 * buttons under the QUIT title. btnYes quits the application, btnNo and btnClose hide the panel,
 * and the two game buttons send view events.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShareView : ViewMono {
	
	public const string btnGame1 = "btnGame1";

	public const string btnGame2 = "btnGame2";

	public const string btnClose = "btnClose"; 

	public const string btnYes = "btnYes";

	public const string btnNo = "btnNo";

	public const string txtTitle = "txtTitle";

	public const string QUIT = "QUIT";

	public const string MORE =  "MORE";

	private static Dictionary<string, int> gb;


	protected override void Awake() {
		base.Awake();
		gameObject.AddComponent<ShareViewPresenter>();

	}

	public override void ShowPanel()
	{
		base.ShowPanel();
		ShowYesNo();
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			ShowPanel();
		}
	}

	protected override bool HandButton(GameObject btn) {
		// Buttons the base class handles stop here; otherwise the button's name picks the action,
		// and names that match no case are still reported as handled.
		if (base.HandButton(btn)) return true;
		switch (btn.name) {
			case btnGame1:
				OnSendMessage.Invoke(ViewEvent.Game1, null);
				break;
			case btnGame2:
			OnSendMessage.Invoke(ViewEvent.Game2, null);
			break;
			case btnClose:
				HidePanel();
				break;
			case btnYes:
				Application.Quit();
				break;
			case btnNo:
				HidePanel();
				break;
		}

		return true;
	}

	public void ShowYesNo() {
		ButtonDict[btnYes].gameObject.SetActive(true);
		ButtonDict[btnNo].gameObject.SetActive(true);
		TextDict[txtTitle].text = QUIT;
	}

	/// <summary>
	/// Reverses ShowYesNo, hiding the confirm pair and setting the title to MORE.
	/// </summary>
	public void HideYesNo() {
		ButtonDict[btnYes].gameObject.SetActive(false);
		ButtonDict[btnNo].gameObject.SetActive(false);
		TextDict[txtTitle].text = MORE;
	}

}
