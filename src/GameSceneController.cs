using UnityEngine;

/// <summary>
/// Per-level targets to kill and seconds allowed, indexed by the selected level (1-based).
/// </summary>
public class GameSceneController : MonoBehaviour
{
	public int[] targetsToKill;
	public int[] secondsToKill;

	public int GetTotalTargetTokill()
	{
		return targetsToKill[Singleton<GameController>.Instance.SelectedLevel - 1];
	}

	public int GetTotalTimeTokill()
	{
		return secondsToKill[Singleton<GameController>.Instance.SelectedLevel - 1];
	}
}
