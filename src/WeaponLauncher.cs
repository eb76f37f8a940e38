using UnityEngine;

/// <summary>
/// Spawns its projectile at the launcher, gone after lifeTime seconds. A launcher marked
/// isFireMissile fires from the saved missile stock: each shot spends one.
/// </summary>
public class WeaponLauncher : MonoBehaviour
{
	public GameObject projectile;
	public float lifeTime = 2.0f;
	public bool isFireMissile;

	public void Shoot()
	{
		GameObject shot = Instantiate(projectile);
		shot.transform.position = transform.position;
		shot.transform.rotation = transform.rotation;
		Destroy(shot, lifeTime);

		if (isFireMissile)
		{
			Constants.SetTotalMissile(-1);
		}
	}
}
