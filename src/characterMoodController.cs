/*
 * Shows whose turn it is. It reads the turn from the game manager's globalGameController and
 * lights that player's turn helper. It then sets this renderer's texture to the player's mood,
 * using a second face after a six. Awake first hides all four helpers.
 */
using System;

[Serializable]
public class characterMoodController : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject gameManager;
	public UnityEngine.Texture2D[] moodTextures;
	public UnityEngine.GameObject[] turnHelpers;
	
	public virtual void Awake ()
	{
		for ( int i = 0; i < 4; i++ )
		{
			turnHelpers[ i ].SetActive ( false );
		} //for
	} //Awake()
	
	public virtual void Update ()
	{
	} //Update()
	
	/// <summary>
	/// The six face is used only when _reactToSix is true and the static dice number is 6. Each
	/// player has a pair of textures three indices apart (0/1, 3/4, 6/7, 9/10), so moodTextures
	/// needs at least 11 entries. Any turn other than the four players changes nothing.
	/// </summary>
	public virtual void adjustCharacterMoodTexture ( bool _reactToSix )
	{
		turns whosTurn = ( ( globalGameController )gameManager.GetComponent ( typeof ( globalGameController ) ) ).whosTurn;
		if ( whosTurn == turns.PLAYER_1 )
		{
			setTurnHelpersOnOff ( 0 );
			if ( ( globalGameController.diceNumber != 6 ) || !_reactToSix )
			{
				renderer.material.mainTexture = moodTextures[ 0 ];
			} //if
			else
			{
				renderer.material.mainTexture = moodTextures[ 1 ];
			} //else
		} //if
		else
		{
			if ( whosTurn == turns.PLAYER_2 )
			{
				setTurnHelpersOnOff ( 1 );
				if ( ( globalGameController.diceNumber != 6 ) || !_reactToSix )
				{
					renderer.material.mainTexture = moodTextures[ 3 ];
				} //if
				else
				{
					renderer.material.mainTexture = moodTextures[ 4 ];
				} //else
			} //if
			else
			{
				if ( whosTurn == turns.PLAYER_3 )
				{
					setTurnHelpersOnOff ( 2 );
					if ( ( globalGameController.diceNumber != 6 ) || !_reactToSix )
					{
						renderer.material.mainTexture = moodTextures[ 6 ];
					} //if
					else
					{
						renderer.material.mainTexture = moodTextures[ 7 ];
					} //else
				} //if
				else
				{
					if ( whosTurn == turns.PLAYER_4 )
					{
						setTurnHelpersOnOff ( 3 );
						if ( ( globalGameController.diceNumber != 6 ) || !_reactToSix )
						{
							renderer.material.mainTexture = moodTextures[ 9 ];
						} //if
						else
						{
							renderer.material.mainTexture = moodTextures[ 10 ];
						} //else
					} //if
				} //else
			} //else
		} //else
	} //adjustCharacterMoodTexture()
	
	/// <summary>
	/// Everything is switched off first, so exactly one helper stays active. _index must be 0 to 3.
	/// </summary>
	public virtual void setTurnHelpersOnOff ( int _index )
	{
		for ( int i = 0; i < 4; i++ )
		{
			turnHelpers[ i ].SetActive ( false );
		} //for
		turnHelpers[ _index ].SetActive ( true );
	} //setTurnHelpersOnOff()
} //characterMoodController
