using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message popup with one button. The id given to setPopUp says what the button does: "ok" closes
/// it, "watch_video" plays the Unity rewarded video and closes it.
/// </summary>
public class PopUp : MonoBehaviour
{
	public Text title_txt;
	public Text message_txt;
	public Text button_txt;
	string id;

	public void setPopUp(string title, string message, string buttonText, string id)
	{
		title_txt.text = title;
		message_txt.text = message;
		button_txt.text = buttonText;
		this.id = id;
	}

	public void ButtonClicked()
	{
		if (id == "watch_video")
		{
			AllAds.instance.showUnityAdRewarded();
		}
		Destroy(gameObject);
	}
}
