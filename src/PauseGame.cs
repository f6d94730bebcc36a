using UnityEngine;

/// <summary>
/// The play scene's pause menu; its next-level button sets this flag for the menu to read.
/// </summary>
public class PauseGame : MonoBehaviour {
	public static bool IsNextLevelButtonClick;
}
