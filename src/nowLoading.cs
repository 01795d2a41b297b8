using System;

/// <summary>
/// The "now loading" overlay: shown while canFade is set, which the controllers do before they
/// wait musicPlayer.loadingDelay and change scene.
/// </summary>
[Serializable]
public class nowLoading : UnityEngine.MonoBehaviour
{
	public static bool canFade;
	
	public virtual void Awake ()
	{
		canFade = false;
	} //Awake()
	
	public virtual void Update ()
	{
		renderer.enabled = canFade;
	} //Update()
} //nowLoading
