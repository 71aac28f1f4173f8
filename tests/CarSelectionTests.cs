/*
 * Drives the car-selection scene through host commands and checks which car, lock, select and ad
 * objects show, the slider values for each car, the saved unlock keys and GameManager's chosen
 * car. Every test reaches the scene from a fresh install by way of the main menu, so the
 * first-launch prefs are already written when it starts. The ad tests first call Connection, which
 * decides whether the scene's connection check gets an answer, and Advertisement.loaded decides
 * whether an ad is ready. Dispose stops the listener and puts http_proxy back, so each test leaves
 * the process environment as it found it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Car selection (selectcar, scene 1). The connection check reaches only a listener on 127.0.0.1, through http_proxy.</summary>
public class CarSelectionTests : Game, IDisposable
{
	/// <summary>
	/// Pref keys for the second and third car; a value of 1 means unlocked, as
	/// ShowingAnUnlockedCarChoosesIt sets it.
	/// </summary>
	const string Car2 = "CAR2_asd1333", Car3 = "CAR3_1233331";
	readonly string proxy = Environment.GetEnvironmentVariable ("http_proxy");
	/// <summary>
	/// Port 0 lets the system pick a free port when the listener starts.
	/// </summary>
	readonly TcpListener listener = new TcpListener (IPAddress.Loopback, 0);

	public CarSelectionTests ()
	{
		// Plays 3.6 s (216 frames) of menu and clicks btnplay, whose scene load happens at the end
		// of that frame; the 6 frames after it let selectcar start.
		Play ("wait 3.6", "click btnplay", "wait 0.1");
	}

	public void Dispose ()
	{
		listener.Stop ();
		Environment.SetEnvironmentVariable ("http_proxy", proxy);
	}

	/// <summary>Points http_proxy at a listener that answers every request, or, where none is to answer, at a port where nothing listens.</summary>
	void Connection (bool online)
	{
		listener.Start ();
		Environment.SetEnvironmentVariable ("http_proxy", $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
		// Starting and then stopping leaves http_proxy pointing at a port where nothing listens
		// any more, so requests through it are refused.
		if (!online)
			listener.Stop ();
		else
			Task.Run (async () => {
				// Answers each connection once, after a single read of the request, with a
				// two-byte body that matches Content-Length 2; the loop ends when Stop makes the
				// accept fail.
				while (true) {
					using var client = await listener.AcceptTcpClientAsync ();
					var stream = client.GetStream ();
					await stream.ReadAsync (new byte[4096]);
					await stream.WriteAsync ("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"u8.ToArray ());
				}
			});
	}

	/// <summary>
	/// In the order speed, steering, brake, as the expected arrays list them.
	/// </summary>
	static float[] Sliders () => new[] { Get<Slider> ("speed1").value, Get<Slider> ("stering1").value, Get<Slider> ("break1is").value };

	[Fact]
	public void FirstLaunchLocksBothCarsAndNextAndBackStepThroughThem ()
	{
		Assert.Equal (100, PlayerPrefs.GetInt ("ONCE"));
		Assert.True (Engine.prefs.ContainsKey (Car2) && Engine.prefs.ContainsKey (Car3));
		Play ("click next");
		Assert.True (Shown ("SecondCar") && Shown ("lock_main") && Shown ("adbutt"));
		Assert.False (Shown ("FirstCar") || Shown ("select1"));
		// Car 2 shows 60, 70 and 80; car 3 below shows 80, 70 and 90.
		Assert.Equal (new float[] { 60, 70, 80 }, Sliders ());
		Play ("click next");
		Assert.True (Shown ("ThirdCar") && Shown ("lock_main"));
		// The third car is the last, so its next button hides.
		Assert.False (Shown ("next1"));
		Assert.Equal (new float[] { 80, 70, 90 }, Sliders ());
		Play ("click back");
		Assert.True (Shown ("SecondCar") && Shown ("next1"));
		Assert.False (Shown ("ThirdCar"));
		Play ("click back");
		Assert.True (Shown ("FirstCar") && Shown ("select1"));
		Assert.Equal (0, GameManager.instance.carsno);
	}

	[Fact]
	public void ShowingAnUnlockedCarChoosesIt ()
	{
		PlayerPrefs.SetInt (Car2, 1);
		Play ("click next");
		Assert.Equal (1, GameManager.instance.carsno);
		Assert.True (Shown ("select1"));
		Assert.False (Shown ("lock_main"));
	}

	[Fact]
	public void AnAdUnlocksTheCarShownAndTheThirdOnlyAfterTheSecond ()
	{
		Connection (true);
		Play ("click next", "click next", "click adButton1");
		// The third car stays locked while the second one still is.
		Assert.Equal (0, PlayerPrefs.GetInt (Car3));
		Assert.True (Shown ("lock_main"));
		Play ("click back", "click adButton1");
		Assert.Equal (1, PlayerPrefs.GetInt (Car2));
		Assert.Equal (1, GameManager.instance.carsno);
		Assert.True (Shown ("select1"));
		Assert.False (Shown ("lock_main") || Shown ("adimage"));
		Play ("click next", "click adButton1");
		Assert.Equal (1, PlayerPrefs.GetInt (Car3));
		Assert.Equal (2, GameManager.instance.carsno);
	}

	[Fact]
	public void WithNoAdReadyTheCarStaysLocked ()
	{
		Connection (true);
		// IsReady now returns false even though the connection answers.
		Advertisement.loaded = false;
		Play ("click next", "click adButton1");
		Assert.Equal (0, PlayerPrefs.GetInt (Car2));
		Assert.True (Shown ("lock_main"));
	}

	[Fact]
	public void WithNoConnectionTheNoticeShowsForFiveSeconds ()
	{
		Connection (false);
		Assert.Contains ("no connection", Printed ("click next", "click adButton1"));
		Assert.True (Shown ("adimage"));
		Assert.Equal (0, PlayerPrefs.GetInt (Car2));
		// The notice is still up at 4.9 s and gone by 5.1 s.
		Play ("wait 4.9");
		Assert.True (Shown ("adimage"));
		Play ("wait 0.2");
		Assert.False (Shown ("adimage"));
	}

	[Fact]
	public void BackLevelLeadsToTheMenuAndNextLevelToLevelSelection ()
	{
		Play ("click backlevel");
		Assert.Equal (0, Engine.sceneIndex);
		// Coming back from the menu means waiting the 3.6 s again before btnplay.
		Play ("wait 3.6", "click btnplay", "click nextlevel");
		Assert.Equal (2, Engine.sceneIndex);
	}
}
