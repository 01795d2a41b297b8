/*
 * Hides this object at startup when the stored isFullVersion preference equals 1.
 */
using System;

[Serializable]
public class disableOnFullVersion : UnityEngine.MonoBehaviour
{
	public virtual void Awake ()
	{
		if ( UnityEngine.PlayerPrefs.GetInt ( "isFullVersion" ) == 1 )
		{
			gameObject.SetActive ( false );
		} //if
	} //Awake()
} //disableOnFullVersion
