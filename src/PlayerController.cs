using UnityEngine;

/// <summary>
/// The player's car: its weapon launchers (0 the gun, 1 the missile launcher) and the refresh that
/// sets it back on its wheels.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public WeaponLauncher[] weaponLauncher;

	// Upright where it stands, keeping the heading.
	public void RefreshClicked()
	{
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
	}
}
