using System.Linq;
using UnityEngine;
using Xunit;

public class CharactersTests : SceneTest
{
	/// <summary>
	/// Each player has three looks, so the arrows wrap. Arrow_R_03 takes player 3 to look 1, the
	/// next four taps bring every player to look 2 and hide StartBTN, and Arrow_R_02 then wraps
	/// player 2 from 2 to 0 and shows it again.
	/// </summary>
	[Fact]
	public void ArrowsStepEachLookWithWrapAndTheStartButtonHidesWhenAllAreOnLookTwo ()
	{
		Scenes.Open("Characters");
		Assert.Equal("player4-look-0", look("Player-4"));
		tap("Arrow_R_03");
		Assert.Equal("player3-look-1", look("Player-3"));
		tap("Arrow_L_01", "Arrow_L_02", "Arrow_R_03", "Arrow_L_04");
		Assert.Equal("player1-look-2", look("Player-1"));
		Assert.False(find("StartBTN").activeSelf);
		tap("Arrow_R_02");
		Assert.Equal("player2-look-0", look("Player-2"));
		Assert.True(find("StartBTN").activeSelf);
	}

	[Fact]
	public void StartButtonSavesThePlayersAndLoadsTheGameAfterItsWaits ()
	{
		Scenes.Open("Characters");
		tap("Arrow_R_02", "Arrow_L_04");
		Scenes.Tap("StartBTN", true);
		// A hundred frames, about 1.67 s, fall short of the load; only after Settle has the level
		// changed, with the choices 0, 1, 0, 2 saved.
		Scenes.Frames(100);
		Assert.Equal("Characters", Engine.loadedLevel);
		Scenes.Settle();
		Assert.Equal("Game", Engine.loadedLevel);
		Assert.Equal(new[] { 0, 1, 0, 2 }, new[] { 1, 2, 3, 4 }.Select(i => PlayerPrefs.GetInt("PLAYER_" + i)));
	}

	[Fact]
	public void EscapeLoadsTheMenu ()
	{
		Scenes.Open("Characters");
		Scenes.Key(KeyCode.Escape);
		Scenes.Settle();
		Assert.Equal("Menu", Engine.loadedLevel);
	}

	[Fact]
	public void BothControllersPlaceTheAvailableInFullText ()
	{
		Scenes.Open("Characters");
		component<inputController>().createDemoText();
		Assert.Equal(-5, find("AvailableInFull(Clone)").transform.position.z);
		Scenes.Open("Options");
		component<optionController>().createDemoText();
		Assert.Equal("availableInFull", look("AvailableInFull(Clone)"));
	}

	[Fact]
	public void TheLoadingOverlayShowsOnceAControllerStartsTheFade ()
	{
		Scenes.Open("Characters");
		Assert.False(find("NowLoading").renderer.enabled);
		Scenes.Tap("StartBTN");
		// The overlay is still off 40 frames after the tap and on by 60, so the fade starts
		// between about 0.67 and 1 s after it.
		Scenes.Frames(40);
		Assert.False(find("NowLoading").renderer.enabled);
		Scenes.Frames(20);
		Assert.True(find("NowLoading").renderer.enabled);
	}
}

public class GameTests : SceneTest
{
	[Fact]
	public void TheMoodFaceFollowsWhosTurnAndReactsToASix ()
	{
		Scenes.Open("Game");
		Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.False(find("TurnHelper-" + i).activeSelf));
		component<globalGameController>().whosTurn = turns.PLAYER_3;
		globalGameController.diceNumber = 6;
		characterMoodController mood = component<characterMoodController>();
		// Player 3's faces are mood-6 and mood-7: true with a six gives mood-7, while false gives
		// mood-6 with the same six.
		mood.adjustCharacterMoodTexture(true);
		Assert.True(find("TurnHelper-3").activeSelf);
		Assert.Equal("mood-7", find("CharacterMood").renderer.material.mainTexture.name);
		mood.adjustCharacterMoodTexture(false);
		Assert.Equal("mood-6", find("CharacterMood").renderer.material.mainTexture.name);
	}

	[Fact]
	public void EachPlayerLightsOnlyItsHelperWithItsOwnFacePair ()
	{
		Scenes.Open("Game");
		characterMoodController mood = component<characterMoodController>();
		int[] normalFace = { 0, 3, 6, 9 };
		for (int player = 0; player < 4; player++)
		{
			component<globalGameController>().whosTurn = (turns)player;
			globalGameController.diceNumber = 5;
			mood.adjustCharacterMoodTexture(true);
			Assert.Equal("mood-" + normalFace[player], find("CharacterMood").renderer.material.mainTexture.name);
			globalGameController.diceNumber = 6;
			mood.adjustCharacterMoodTexture(true);
			Assert.Equal("mood-" + (normalFace[player] + 1), find("CharacterMood").renderer.material.mainTexture.name);
			for (int i = 0; i < 4; i++) Assert.Equal(i == player, find("TurnHelper-" + (i + 1)).activeSelf);
		}
	}

	[Fact]
	public void APawnWakesResetAndMakesSmokeForNineTenthsOfASecond ()
	{
		Scenes.Open("Game");
		// Reloading gives a pawn whose scripts have not woken yet, so the fields set below are in
		// place before Settle runs its Awake and Start, which reset them.
		Scenes.Load("Game");
		beanManager bean = component<beanManager>();
		bean.standingCell = 12;
		bean.makeSmoke = true;
		Scenes.Settle();
		Assert.Equal(0, bean.standingCell);
		Assert.False(bean.makeSmoke);
		// The coroutine runs to its first yield at once, so the smoke and its clip show before any
		// frame. The smoke is still on at 52 frames (0.87 s) and off by 55 (0.92 s), which matches
		// a 0.9 s wait.
		bean.StartCoroutine_Auto(bean.makeSmokeFX(true));
		Assert.True(find("Smoke").activeSelf);
		Assert.Equal("fastMoveWithSix", component<AudioSource>().clip.name);
		Scenes.Frames(52);
		Assert.True(find("Smoke").activeSelf);
		Scenes.Frames(3);
		Assert.False(find("Smoke").activeSelf);
	}

	[Fact]
	public void SmokeAndItsSoundOnlyStartWhenTheyShould ()
	{
		Scenes.Open("Game");
		beanManager bean = component<beanManager>();
		AudioSource sound = component<AudioSource>();
		bean.StartCoroutine_Auto(bean.makeSmokeFX(false));
		Assert.False(find("Smoke").activeSelf);
		Assert.False(sound.isPlaying);
		bean.playSfx(bean.fastMoveWithSixSfx);
		// The clip lasts 0.5 s, or 30 frames. Had the second call at frame 18 replayed it, it
		// would still play at frame 33, so the call must leave a playing sound alone.
		Scenes.Frames(18);
		bean.playSfx(bean.fastMoveWithSixSfx);
		Scenes.Frames(15);
		Assert.False(sound.isPlaying);
		bean.smokeParticle = null;
		bean.StartCoroutine_Auto(bean.makeSmokeFX(true));
		Assert.False(sound.isPlaying);
	}
}
