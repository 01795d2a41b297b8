using System;

[Serializable]
public class musicPlayer : UnityEngine.MonoBehaviour
{
	// The wait before each scene change, in seconds, so the fade can play.
	public static float loadingDelay = 1.0f;
} //musicPlayer
