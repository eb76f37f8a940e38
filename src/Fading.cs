using UnityEngine;

/// <summary>
/// Draws its texture over the whole screen at alpha; BeginFade(1) fades to covered, -1 to clear.
/// </summary>
public class Fading : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	// Alpha change per second.
	public float fadeSpeed = 2.0f;
	public float alpha = 0.0f;
	int fadeDir = 0;

	void Update()
	{
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
	}

	void OnGUI()
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	// Returns how long a whole fade takes.
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return 1.0f / fadeSpeed;
	}
}
