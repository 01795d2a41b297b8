/*
 * Keeps the state flags and cell indices of one board piece. It can also show a smoke object
 * briefly while playing a fast-move sound through this object's audio source.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class beanManager : MonoBehaviour
{
	public bool isInGame;
	public bool isMovable;
	public bool canEnterTheGame;
	public bool isForeverAtRest;
	public bool isInSafeCells;
	public int safeCellStanding;
	public int standingCell;
	public GameObject smokeParticle;
	public bool makeSmoke;
	private bool onceInAWhileFlag;
	public AudioClip fastMoveWithSixSfx;

	public virtual void Awake ()
	{
		// Both cell indices start at 0 and smoke starts off, whatever values the inspector set.
		safeCellStanding = 0;
		standingCell = 0;
		makeSmoke = false;
		onceInAWhileFlag = true;
	}

	/// <summary>
	/// Must run as a coroutine for the wait to pass. A true argument shows the smoke for 0.9
	/// seconds and plays the clip at the start. A false argument, or no smoke object, ends at once.
	/// </summary>
	public virtual IEnumerator makeSmokeFX ( bool _state )
	{
		if ( !smokeParticle )
		{
			yield break;
		} //if
		if ( _state )
		{
			smokeParticle.SetActive ( true );
			playSfx ( fastMoveWithSixSfx );
			Debug.Log ( "Smoke ON" );
			yield return new WaitForSeconds ( 0.9f );
			smokeParticle.SetActive ( false );
			Debug.Log ( "Smoke OFF" );
		} //if
	} //makeSmokeFX()
	
	public virtual void Update ()
	{
	} //Update()
	
	public virtual void playSfx ( AudioClip _sfx )
	{
		audio.clip = _sfx;
		if ( !( audio.isPlaying ) )
		{
			audio.Play (  );
		} //if
	} //playSfx()
} //beanManager
