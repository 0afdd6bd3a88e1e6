/*
 * Tests the online lobby and race. The lobby shares invites through the platform's share plug-in,
 * lays out host and join buttons from SelectHostOptions_Script's offsets and enables bets by the
 * coins held. A bet stores the race settings and leads to PlayGame_Online. There, road blockers
 * and the opponent car are read back from scene objects and from PlayerPrefs seeded before the
 * load.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// SelectGameType and PlayGame_Online: invite, host or join, bet, road blockers, opponent car.
public class OnlineTests : HostTest {

	static bool Active(string name) { return Engine.Find(name).activeSelf; }

	[Fact]
	public void InvitingAFriendSharesThroughThePlatformAndClosesThePopUp() {
		// Without a mobile platform the share prints no device line but still closes the pop-up.
		Run("load SelectGameType", "press Invite shareButtonClicked");
		Assert.DoesNotContain(events, e => e.StartsWith("[device]"));
		Assert.False(Active("InvitePopup"));

		// Single demands exactly one Android share intent, with the caption and message first and
		// both store links inside.
		Run("load SelectGameType", "platform Android", "press Invite shareButtonClicked");
		string share = events.Single(e => e.StartsWith("[device] Android share intent: Lane Racer | Race me on the highway!"));
		Assert.Contains("https://store.example/android/app-racer", share);
		Assert.Contains("https://store.example/amazon/app-racer", share);
		Run("load SelectGameType", "platform IPhonePlayer", "press Invite shareButtonClicked", "load SelectGameType", "press Invite closeButtonClicked");
		Assert.Contains(events, e => e.StartsWith("[device] iOS share sheet: Lane Racer, Race me on the highway!") && e.Contains("https://store.example/ios/app-racer"));
		Assert.False(Active("InvitePopup"));
		Assert.Equal("INVITE A FRIEND", TextOf("InviteTitle"));
	}

	[Fact]
	public void HostAndJoinButtonsSitSideBySideUntilHostIsChosen() {
		Run("load SelectGameType");
		SelectHostOptions_Script options = Script<SelectHostOptions_Script>("HostOptions");
		// Host spans x 640 to 640 + 320 = 960 and join 960 to 1280, below y 220, so clicks at x
		// 700 and x 1000 hit host and join.
		Assert.Equal(new[] { 320f, 220f, 640f, 960f }, new[] { options.btnwidth, options.top_offset, options.host_left_offset, options.join_left_offset });
		Run("click 700 300");
		Assert.True(Active("HostClicked"));
		// Once host is chosen a join click is ignored; after a fresh load, join wins instead.
		Run("click 1000 300");
		Assert.False(Active("JoinClicked"));

		Run("load SelectGameType", "click 1000 300");
		Assert.True(Active("JoinClicked") && !Active("HostClicked"));
	}

	[Fact]
	public void BetsFollowTheCoinsAndStartTheOnlineRace() {
		int[] coins = { 0, 1000, 2500, 5000, 10000 };
		for (int c = 0; c < coins.Length; c++) {
			PlayerPrefs.SetInt("TotalCoins", coins[c]);
			Run("load SelectGameType");
			bool[] offered = new[] { "Bet1000", "Bet2500", "Bet5000", "Bet10000" }.Select(b => Script<Button>(b).interactable).ToArray();
			// Bet i is enabled only when i < c, so each bet needs at least its amount: 2500 coins
			// enable Bet1000 and Bet2500 only.
			Assert.Equal(Enumerable.Range(0, 4).Select(i => i < c).ToArray(), offered);
		}
		Assert.Equal("SELECT AMOUNT", TextOf("BetTitle"));

		// TotalCoins is still 10000 from the last pass; the bet plays its sound, stores the
		// one-on-one online day race, clears DailyBonus and opens PlayGame_Online within two
		// frames.
		PlayerPrefs.SetInt("DailyBonus", 1);
		Run("press BetAmount tenthousandBetClicked");
		Assert.Contains("[audio] BetAmount plays", events);
		Assert.Equal(10000, PlayerPrefs.GetInt("BetAmount", 0));
		Assert.Equal("OneOnOne", PlayerPrefs.GetString("GameMode", ""));
		Assert.Equal("Online", PlayerPrefs.GetString("GameType", ""));
		Assert.Equal("Day", PlayerPrefs.GetString("Atmosphere", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("DriveDirections", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("DailyBonus", 1));
		Run("frames 2");
		Assert.Equal("PlayGame_Online", Engine.loadedLevelName);

		// Events are cleared first, so a sound line left from the earlier bet cannot match.
		PlayerPrefs.SetInt("GameSound", 0);
		events.Clear();
		Run("load SelectGameType", "press BetAmount backButtonClicked");
		Assert.DoesNotContain("[audio] BetAmount plays", events);
		Assert.Equal("SelectGameType", PlayerPrefs.GetString("LoadLevel", ""));
	}

	/// <summary>
	/// Matches x exactly, so traffic must sit precisely on the lane's x.
	/// </summary>
	static int TrafficInLane(float x) { return GameObject.FindGameObjectsWithTag("Traffic").Count(t => t.transform.position.x == x); }

	[Fact]
	public void RoadBlockersPlaceTrafficInTheirLaneOnceAndHideWhenPassed() {
		// Blocker 1 places nothing at load; after 200 frames there is exactly one car in lane
		// 48.18 and only its left-corner sign, and 50 more frames add none.
		Run("load PlayGame_Online");
		RoadBlocker_OnlineScript blocker = Script<RoadBlocker_OnlineScript>("RoadBlocker1");
		Assert.False(blocker.createNewTrafficFront);
		Assert.Equal(0, TrafficInLane(48.18f));
		Run("frames 200");
		Assert.True(blocker.createNewTrafficFront);
		Assert.Equal(1, TrafficInLane(48.18f));
		Assert.True(Active("LeftCornerSign1") && !Active("CenterLeftSign1") && !Active("RightCornerSign1"));
		Run("frames 50");
		Assert.Equal(1, TrafficInLane(48.18f));

		Run("frames 1200");
		Assert.True(Script<RoadBlocker_OnlineScript>("RoadBlocker2").createNewTrafficFront);
		Assert.True(Active("CenterLeftSign2"));
		Assert.True(Active("RightCornerSign4"));

		// 700 units behind the car the blocker hides and clears its flag within a frame; moved 100
		// ahead and reactivated, it sets the flag again.
		blocker.transform.position = new Vector3(48.18f, -1.6f, CarControl_MyScript.carControl_Instance.transform.position.z - 700);
		Run("frames 1");
		Assert.False(blocker.gameObject.activeSelf);
		Assert.False(blocker.createNewTrafficFront);
		blocker.transform.position = new Vector3(48.18f, -1.6f, CarControl_MyScript.carControl_Instance.transform.position.z + 100);
		blocker.gameObject.SetActive(true);
		Run("frames 1");
		Assert.True(blocker.createNewTrafficFront);
	}

	[Fact]
	public void TheOpponentCarGetsItsTyresPaintAndPlate() {
		// Tier index 3 gives Tyre4 clones, replacing the default wheels, at local (1, 0, 1),
		// scaled 54.16692 and turned 180 degrees; the plate breaks after its sixth character.
		PlayerPrefs.SetInt("OpponentCarIndex", 14);
		PlayerPrefs.SetInt("OpponentCarTierIndex", 3);
		PlayerPrefs.SetString("OpponentCarNumber", "AB 12 CD 3456");
		Run("load PlayGame_Online");
		GameObject opponent = Engine.Find("OpponentCar");
		GameObject[] tyres = Enumerable.Range(0, opponent.transform.childCount).Select(i => opponent.transform.GetChild(i).gameObject).Where(g => g.name == "Tyre4(Clone)").ToArray();
		Assert.Equal(4, tyres.Length);
		Assert.Null(Engine.Find("OpponentWheel_FR"));
		Assert.Equal(new Vector3(1, 0, 1), tyres[0].transform.localPosition);
		Assert.Equal(54.16692f, tyres[0].transform.localScale.x, 3);
		Assert.Equal(180f, tyres[0].transform.localRotation.eulerAngles.y, 1);
		Assert.StartsWith("OpponentPaint", Engine.Find("OpponentBody").GetComponent<Renderer>().material.name);
		Assert.Equal("AB 12 \nCD 3456", TextOf("OpponentPlate"));

		// For Sports_Bike at index 3 the wheels stay, the body gets no material and the plate
		// stays on one line.
		PlayerPrefs.SetString("OpponentCarName", "Sports_Bike");
		PlayerPrefs.SetInt("OpponentCarIndex", 3);
		Run("load PlayGame_Online");
		Assert.NotNull(Engine.Find("OpponentWheel_FR"));
		Assert.Null(Engine.Find("OpponentBody").GetComponent<Renderer>().material);
		Assert.Equal("AB 12 CD 3456", TextOf("OpponentPlate"));
	}
}
