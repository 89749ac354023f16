using UnityEngine;

/// <summary>
/// Gameplay controller; only the game-over flag that MissionCompletion sets is part of this code.
/// </summary>
public class Controller : MonoBehaviour {
	public static bool gameOver;
}
