using UnityEngine;

/// <summary>
/// The scene's camera switch. fishingmoveScripts looks it up and calls nothing of it.
/// </summary>
public class switchCamera : MonoBehaviour {
}
