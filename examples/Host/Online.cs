// The SelectGameType scene (invite popup, host or join, bet amount) and PlayGame_Online (the race in
// one-on-one mode with road blockers on the lanes and the opponent car).
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Host {

	public static partial class Scenes {

		/// <summary>
		/// Lane x positions for the online race. Blocker i stands on onlineLanes[i], and the
		/// opponent car starts on the third lane (index 2, x 54.45).
		/// </summary>
		static readonly float[] onlineLanes = { 48.18f, 51.62f, 54.45f, 57.85f };

		/// <summary>
		/// Tie stores each script method under "OBJECT METHOD" with the objects a press must find
		/// shown. The invite popup's share and close methods can be pressed only while InvitePopup
		/// is active in the hierarchy.
		/// </summary>
		static void SelectGameType() {
			SelectGameTypeFailed_Script invite = Add<SelectGameTypeFailed_Script>("Invite");
			invite.popup_GO = Obj("InvitePopup", invite.gameObject);
			invite.title = Label("InviteTitle", invite.popup_GO);
			invite.message = Label("InviteMessage", invite.popup_GO);
			Tie(invite, "shareButtonClicked", invite.popup_GO);
			Tie(invite, "closeButtonClicked", invite.popup_GO);

			SelectHostOptions_Script host = Add<SelectHostOptions_Script>("HostOptions");
			host.multiplayer_GO = Obj("MultiPlayer", null, "MultiPlayer_GO");
			host.hostclicked = Inactive(Obj("HostClicked", host.multiplayer_GO));
			host.joinclicked = Inactive(Obj("JoinClicked", host.multiplayer_GO));
			Fill(host);

			SelectBetAmount_Script bet = Add<SelectBetAmount_Script>("BetAmount");
			Add<AudioSource>(bet.gameObject);
			bet.title = Label("BetTitle", bet.gameObject);
			bet.tenthousand_Btn = Add<Button>("Bet10000", bet.gameObject);
			bet.fivethousand_Btn = Add<Button>("Bet5000", bet.gameObject);
			bet.twofivethousand_Btn = Add<Button>("Bet2500", bet.gameObject);
			bet.onethousand_Btn = Add<Button>("Bet1000", bet.gameObject);
			// All four bet buttons start non-interactable, so Shown refuses every bet press until
			// a script sets interactable. backButtonClicked is tied to the BetAmount object
			// itself, so this flag does not hold it back.
			bet.tenthousand_Btn.interactable = bet.fivethousand_Btn.interactable = bet.twofivethousand_Btn.interactable = bet.onethousand_Btn.interactable = false;
			Tie(bet, "tenthousandBetClicked", bet.tenthousand_Btn.gameObject);
			Tie(bet, "fivethousandBetClicked", bet.fivethousand_Btn.gameObject);
			Tie(bet, "twofivethousandBetClicked", bet.twofivethousand_Btn.gameObject);
			Tie(bet, "onethousandBetClicked", bet.onethousand_Btn.gameObject);
			Tie(bet, "backButtonClicked", bet.gameObject);
		}

		/// <summary>
		/// Race(true) leaves the race and play canvas active and returns before the home overlay is
		/// built. The blockers, opponent and PlayerDetails are then added as children of that
		/// already active race.
		/// </summary>
		static void PlayGameOnline() {
			GameObject race = Race(true);
			for (int i = 0; i < onlineLanes.Length; i++) {
				RoadBlocker_OnlineScript blocker = Add<RoadBlocker_OnlineScript>("RoadBlocker" + (i + 1), race);
				// Each blocker stands on its own lane and 300 units further along z than the one
				// before, so z runs 500, 800, 1100, 1400. currentTrack_Axis repeats the lane's x.
				blocker.transform.position = new Vector3(onlineLanes[i], -1.6f, 500 + 300 * i);
				blocker.currentTrack_Axis = onlineLanes[i];
				blocker.leftCorner_sign = Inactive(Obj("LeftCornerSign" + (i + 1), blocker.gameObject));
				blocker.rightCorner_sign = Inactive(Obj("RightCornerSign" + (i + 1), blocker.gameObject));
				blocker.centerLeft_sign = Inactive(Obj("CenterLeftSign" + (i + 1), blocker.gameObject));
				blocker.centerRight_sign = Inactive(Obj("CenterRightSign" + (i + 1), blocker.gameObject));
			}

			CustomizeOppoentCar_Script opponent = Add<CustomizeOppoentCar_Script>("OpponentCar", race);
			opponent.transform.position = new Vector3(onlineLanes[2], -1.6f, -180);
			opponent.cartierFR = Obj("OpponentWheel_FR", opponent.gameObject);
			opponent.cartierRL = Obj("OpponentWheel_RL", opponent.gameObject);
			opponent.cartierRR = Obj("OpponentWheel_RR", opponent.gameObject);
			opponent.cartierFL = Obj("OpponentWheel_FL", opponent.gameObject);
			// i % 2 sets x and i < 2 sets z. FR (i=0) goes to (1,0,1), RL (i=1) to (-1,0,1), RR
			// (i=2) to (1,0,-1) and FL (i=3) to (-1,0,-1), all relative to the car.
			for (int i = 0; i < 4; i++)
				new[] { opponent.cartierFR, opponent.cartierRL, opponent.cartierRR, opponent.cartierFL }[i].transform.localPosition = new Vector3(i % 2 == 0 ? 1 : -1, 0, i < 2 ? 1 : -1);
			opponent.carTiersPrefabs = new GameObject[9];
			// Nine tyre prefabs, Tyre1 to Tyre9, and eight paint materials, OpponentPaint1 to
			// OpponentPaint8, give the opponent's scripts indexed choices of wheels and body
			// colour.
			for (int i = 0; i < 9; i++) opponent.carTiersPrefabs[i] = Prefab("Tyre" + (i + 1));
			opponent.carPaints = Assets<Material>("OpponentPaint", 8);
			opponent.carBody_Renderer = Add<Renderer>("OpponentBody", opponent.gameObject);
			opponent.rearNumberPlate = Label("OpponentPlate", opponent.gameObject);
			Add<SendAndReceivePlayerDetails_OnlineScript>("PlayerDetails", race);
		}
	}
}
