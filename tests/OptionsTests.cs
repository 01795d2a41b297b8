/*
 * Drives the Options scene through taps, keys and direct calls. It then checks the check marks'
 * renderers, the cursor frame's position, the cursor texture, the board and far-background
 * materials, the screen and volume, and PlayerPrefs. Cursors count from 1 in PlayerPrefs and icon
 * names but from 0 in textures, so SelectedCursor 3 means cursor-3 and cursorTexture-2.
 */
using UnityEngine;
using Xunit;

public class OptionsTests : SceneTest
{
	[Fact]
	public void OpeningRestoresTheSavedSettings ()
	{
		PlayerPrefs.SetInt("runForOldDevices", 1);
		PlayerPrefs.SetInt("soundEnabled", 1);
		PlayerPrefs.SetInt("SelectedCursor", 3);
		PlayerPrefs.SetInt("SelectedBoard", 2);
		PlayerPrefs.SetInt("SelectedFarBG", 7);
		Scenes.Open("Options");
		Assert.True(find("CheckMark-Gfx").renderer.enabled);
		Assert.False(find("CheckMark-Camera").renderer.enabled);
		// With isFullScreen unset, this mark is expected off even though Open made the screen
		// full.
		Assert.False(find("CheckMark-FullScreen").renderer.enabled);
		Assert.True(find("CheckMark-Sfx").renderer.enabled);
		Assert.Equal(find("cursor-3").transform.position.x, find("CursorFrame").transform.position.x);
		Assert.Equal("cursorTexture-2", Engine.cursor.name);
		Assert.Equal("board-2", look("BoardFrame"));
		Assert.Equal("farBG-7", look("FarBGFrame"));
	}

	[Fact]
	public void FirstRunSelectsAndSavesTheFirstCursor ()
	{
		Scenes.Open("Options");
		// A missing SelectedCursor reads 0, so the scene picks cursor 1 and saves it.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCursor"));
		Assert.Equal("cursorTexture-0", Engine.cursor.name);
		Assert.Equal(find("cursor-1").transform.position.x, find("CursorFrame").transform.position.x);
		Assert.Equal("board-0", look("BoardFrame"));
	}

	[Fact]
	public void AnArrowStepsTheBoardAndPulsesWithTheTapSound ()
	{
		Scenes.Open("Options");
		Scenes.Tap("Arrow_R_01");
		// Three frames in, the pulse has grown the arrow past its rest scale of 1.5. The tap clip,
		// 0.5 s or 30 frames long, is still playing.
		Scenes.Frames(3);
		Assert.Equal("board-1", look("BoardFrame"));
		Assert.InRange(find("Arrow_R_01").transform.localScale.x, 1.51f, 1.9f);
		AudioSource sound = component<AudioSource>();
		Assert.True(sound.isPlaying);
		Assert.Equal("tap", sound.clip.name);
		Scenes.Settle();
		Assert.Equal(1.5f, find("Arrow_R_01").transform.localScale.x);
	}

	[Fact]
	public void BoardAndFarBackgroundWrapAtBothEnds ()
	{
		Scenes.Open("Options");
		// There are four boards and nine backgrounds. Left from 0 gives the last one, 3 or 8, and
		// right from there gives 0.
		tap("Arrow_L_01");
		Assert.Equal("board-3", look("BoardFrame"));
		tap("Arrow_R_01");
		Assert.Equal("board-0", look("BoardFrame"));
		tap("Arrow_L_02");
		Assert.Equal("farBG-8", look("FarBGFrame"));
		tap("Arrow_R_02");
		Assert.Equal("farBG-0", look("FarBGFrame"));
	}

	[Fact]
	public void CheckboxesToggleAndSaveTheirSettings ()
	{
		Scenes.Open("Options");
		tap("Checkbox-Gfx", "Checkbox-Camera", "Checkbox-FullScreen", "Checkbox-Sfx");
		Assert.Equal(1, PlayerPrefs.GetInt("runForOldDevices"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoTurnAtAll"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFullScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
		Assert.True(find("CheckMark-Camera").renderer.enabled);
		// Sound has been turned on, so the volume stays 1; turning it off below drops it to 0.
		Assert.Equal(1, AudioListener.volume);
		tap("Checkbox-Gfx", "Checkbox-FullScreen", "Checkbox-Sfx");
		Assert.Equal(0, PlayerPrefs.GetInt("runForOldDevices"));
		Assert.Equal(0, PlayerPrefs.GetInt("isFullScreen"));
		Assert.False(Screen.fullScreen);
		// Leaving the 1280 by 720 full screen that Open set is expected to give a 1152 by 720
		// window.
		Assert.Equal((1152, 720), (Screen.width, Screen.height));
		Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(find("CheckMark-Sfx").renderer.enabled);
	}

	[Fact]
	public void ACursorIconMovesTheFrameAndSetsTheCursor ()
	{
		Scenes.Open("Options");
		tap("cursor-2");
		Assert.Equal(find("cursor-2").transform.position.x, find("CursorFrame").transform.position.x);
		Assert.Equal("cursorTexture-1", Engine.cursor.name);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCursor"));
	}

	[Fact]
	public void SaveButtonSavesTheChoicesAndLoadsTheMenuAfterTheFade ()
	{
		Scenes.Open("Options");
		tap("Arrow_R_01", "Arrow_L_02");
		Scenes.Tap("SaveButton");
		// Fifty frames, about 0.83 s, into the fade nothing is saved yet and the level is
		// unchanged. The choices, board 1 and background 8 after wrapping, are written with the
		// load.
		Scenes.Frames(50);
		Assert.Equal("Options", Engine.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("SelectedBoard"));
		Scenes.Settle();
		Assert.Equal("Menu", Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBoard"));
		Assert.Equal(8, PlayerPrefs.GetInt("SelectedFarBG"));
	}

	[Fact]
	public void EscapeSavesButBackButtonLeavesWithoutSaving ()
	{
		Scenes.Open("Options");
		tap("Arrow_R_01", "BackButton");
		// BackButton reaches the Menu without writing the board choice, while Escape below writes
		// it after the same arrow.
		Assert.Equal("Menu", Engine.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("SelectedBoard"));
		Scenes.Open("Options");
		tap("Arrow_R_01");
		Scenes.Key(KeyCode.Escape);
		Scenes.Settle();
		Assert.Equal("Menu", Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedBoard"));
	}

	[Fact]
	public void RestoreButtonPutsEverySettingBackToItsDefault ()
	{
		Scenes.Open("Options");
		// FullScreen is tapped twice, so before the restore the screen is a window and
		// isFullScreen is 0; the restore sets them back to 1 and full screen.
		tap("Checkbox-Gfx", "Checkbox-Camera", "Checkbox-FullScreen", "Checkbox-FullScreen", "cursor-4", "Arrow_R_01", "Arrow_R_02", "restoreButton");
		Assert.Equal("board-0", look("BoardFrame"));
		Assert.Equal("farBG-0", look("FarBGFrame"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedBoard"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedFarBG"));
		Assert.Equal(0, PlayerPrefs.GetInt("runForOldDevices"));
		Assert.Equal(0, PlayerPrefs.GetInt("NoTurnAtAll"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFullScreen"));
		Assert.True(Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
		Assert.True(find("CheckMark-Sfx").renderer.enabled);
		Assert.False(find("CheckMark-Gfx").renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCursor"));
		Assert.Equal("cursorTexture-0", Engine.cursor.name);
		Assert.Equal(find("cursor-1").transform.position.x, find("CursorFrame").transform.position.x);
	}

	[Fact]
	public void ReleasedNumberKeysChangeTheMouseCursor ()
	{
		Scenes.Open("Options");
		Scenes.Key(KeyCode.Alpha3);
		// The call reads the input of the last frame that Key ran, in which Alpha3 was released,
		// so it sees that key without another frame.
		component<optionController>().changeMouseCursor();
		Assert.Equal("cursorTexture-2", Engine.cursor.name);
	}
}
