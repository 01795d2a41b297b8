/*
 * Checks several things in the Menu scene: which version object shows, how far PlayButton's Start
 * shifts it for each screen shape, and which page each more-games name opens. It also checks
 * whether registration stores its flag, with RegisterServer on a free loopback port or with
 * nothing listening there.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void TheFreeVersionShowsItsObjectAndHidesTheFullOnes ()
	{
		Scenes.Open("Menu");
		Assert.True(find("FreeVersionOnly").activeSelf);
		Assert.False(find("FullVersionOnly").activeSelf);
	}

	[Fact]
	public void TheFullVersionFlagSwapsThem ()
	{
		PlayerPrefs.SetInt("isFullVersion", 1);
		Scenes.Open("Menu");
		Assert.False(find("FreeVersionOnly").activeSelf);
		Assert.True(find("FullVersionOnly").activeSelf);
	}

	[Fact]
	public void OnA16To9ScreenTheButtonMovesAwayFromTheMiddle ()
	{
		Assert.Equal(0.366f, shiftAt(1280, 720, 30), 3);
	}

	/// <summary>
	/// A button at x -30 is expected to move by the negative of its shift at +30. The 1.78 case
	/// above moves it 0.366 outward, 1.55 and 1.33 move it toward the middle, and the other shapes
	/// leave it where it is.
	/// </summary>
	[Theory]
	[InlineData(1188, 720, 0f)]       // 1.65
	[InlineData(1116, 720, -0.588f)]  // 1.55
	[InlineData(960, 720, -1.751f)]   // 1.33
	[InlineData(720, 720, 0f)]        // 1.0
	[InlineData(1680, 720, 0f)]       // 2.33
	public void EachAspectBandShiftsTheButtonItsOwnWayOnBothSides (int width, int height, float shift)
	{
		Assert.Equal(shift, shiftAt(width, height, 30), 3);
		Assert.Equal(-shift, shiftAt(width, height, -30), 3);
	}

	[Fact]
	public void AMoreGamesNameOpensItsOwnPageAndAnythingElseNone ()
	{
		Scenes.Open("Menu");
		// __BTMFULL is the fourth name, so it opens the fourth of the six addresses.
		tap("__BTMFULL");
		Assert.Equal("https://example.com/more-games/4", Engine.openedURL);
		Engine.openedURL = null;
		tap("PlayButton");
		Assert.Null(Engine.openedURL);
		Assert.True(Scenes.Tap("__BrirevoFacebook", true));
		Scenes.Settle();
		Assert.Equal("https://example.com/more-games/6", Engine.openedURL);
	}

	[Fact]
	public void TheMenuRegistersTheDeviceWithTheServer ()
	{
		int port = freePort();
		HttpListener server = RegisterServer.Start(port);
		try
		{
			openMenuRegisteringAt(port);
			Assert.Equal(1, PlayerPrefs.GetInt("isRegisteredOnline"));
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void NothingIsStoredWhenTheRegistrationFails ()
	{
		// Nothing listens on a port that was just freed, so the request fails and no key is
		// written.
		openMenuRegisteringAt(freePort());
		Assert.False(PlayerPrefs.HasKey("isRegisteredOnline"));
	}

	static void openMenuRegisteringAt (int port)
	{
		Scenes.Load("Menu");
		// Load runs only the frame that builds the scene, so the address can be swapped before
		// Settle wakes the register script.
		component<internetRegisterClass>().addUrl = "http://127.0.0.1:" + port + "/register?";
		Scenes.Settle();
	}

	static int freePort ()
	{
		// Port 0 lets the system pick an unused port, and stopping the probe leaves that port free
		// for the test.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	/// Loads the Menu on that screen with the button at x, and returns how far its Start moved it.
	static float shiftAt (int width, int height, float x)
	{
		Screen.SetResolution(width, height, true);
		Scenes.Load("Menu");
		// The position is set before Settle runs Start, so the returned difference is only Start's
		// shift.
		find("PlayButton").transform.position = new Vector3(x, 0, 0);
		Scenes.Settle();
		return find("PlayButton").transform.position.x - x;
	}
}
