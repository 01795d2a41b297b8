/*
 * Shows this object at startup only when the stored isFullVersion preference is 1, otherwise hides
 * it.
 */
using System;

[Serializable]
public class enableOnFullVersion : UnityEngine.MonoBehaviour
{
	public virtual void Awake ()
	{
		if ( UnityEngine.PlayerPrefs.GetInt ( "isFullVersion" ) == 1 )
		{
			gameObject.SetActive ( true );
		} //if
		else
		{
			gameObject.SetActive ( false );
		} //else
	} //Awake()
} //enableOnFullVersion
