using System;

public enum turns { PLAYER_1, PLAYER_2, PLAYER_3, PLAYER_4 }

/// <summary>
/// Holds whose turn it is and the dice's last number, which characterMoodController reads. The
/// game's turn and dice logic is not part of these scripts.
/// </summary>
[Serializable]
public class globalGameController : UnityEngine.MonoBehaviour
{
	public turns whosTurn;
	public static int diceNumber;
} //globalGameController
