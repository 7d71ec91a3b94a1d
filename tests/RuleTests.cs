// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using jp.co.lanvivia.ad.android.unity;
using jp.co.ralrora.ads;
using UnityEngine;

/// <summary>
/// Checks the single rules the play-through jobs depend on: how number rows are built, time
/// arithmetic and its texts, Endless scoring, best-score tables, stage unlocking, nested input
/// disabling, dialog counting, view ad layout and lottery, spot info serialisation, the movie ad
/// factory, layer history and a failed share. Most tests boot a fresh scene and call the managers
/// directly; a few drive the game through clicks as the jobs do.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void NumberRowsHaveAMultipleEveryThirdColumnFromTheOffsetAndNoEqualNeighbours()
	{
		Boot();
		Play("TimeAttack");
		var numbers = GameController.Instance.Numbers;
		for (int line = 0; line < 3; line++) {
			var row = Enumerable.Range(0, 9).Select(k => numbers[line, k]).ToArray();
			// The first multiple must sit in column 0, 1 or 2; with an offset of 1, for example,
			// columns 1, 4 and 7 hold multiples and no other column does.
			int offset = Array.FindIndex(row, n => n.Divisible);
			Assert.InRange(offset, 0, 2);
			for (int k = 0; k < 9; k++) {
				Assert.Equal((k - offset) % 3 == 0, row[k].Value % 3 == 0);
				Assert.Equal(row[k].Value % 3 == 0, row[k].Divisible);
				// No value may repeat either of the two numbers just before it in the row.
				for (int before = Math.Max(0, k - 2); before < k; before++) {
					Assert.NotEqual(row[before].Value, row[k].Value);
				}
			}
		}
	}

	[Fact]
	public void TimeFiguresAndTheirTexts()
	{
		Boot();
		Play("TimeAttack");
		var counter = GameController.Instance.Counter;
		counter.Tick = 62.345f;
		// 62.345 s gives 1 minute, 2 seconds and 34 hundredths; the third digit is dropped, so
		// GetMilliSec returns 62340, not 62345.
		Assert.Equal(new[] { 1, 2, 34 }, new[] { counter.Min, counter.Sec, counter.MSec });
		Assert.Equal(62340, counter.GetMilliSec());
		Assert.Equal("01:02:34", counter.GetTime());
		var controller = GameController.Instance;
		Assert.Equal("62.34", controller.MilliSecToString(62340));
		// Zero and the Time Attack starting score both show as empty text, so an unset best shows
		// no time.
		Assert.Equal("", controller.MilliSecToString(0));
		Assert.Equal("", controller.MilliSecToString(CoreData.Instance.TimeAttackInitializeScore));
	}

	[Fact]
	public void EndlessScoresValueBySecondsPlusChainAndAtLeastOne()
	{
		Boot();
		Play("Endless");
		var controller = GameController.Instance;
		var first = TapCorrect();
		Assert.Equal(first.Value, controller.Score);
		var second = FrontRow.First(n => n.Divisible);
		int value = second.Value;
		Tap(second);
		// 20 frames passed since the first hit: value / (1/3 s) + chain 2 - 1.
		Assert.InRange(controller.Score - first.Value, 3 * value, 3 * value + 1);
		// The large gauge keeps the run alive through the 30-second wait that follows.
		controller.m_Gauge.NowAmount = 100f;
		TapWrong();
		Host.Wait(30f);
		int score = controller.Score;
		TapCorrect();
		// After such a long gap the hit is expected to score exactly 1, the minimum a correct tap
		// can earn.
		Assert.Equal(score + 1, controller.Score);
	}

	[Fact]
	public void BestTablesRankEachModeItsOwnWay()
	{
		Boot();
		foreach (var time in new[] { 500, 300, 400, 600 }) {
			CoreData.Instance.SaveScoreDataForNo3(time, GameManager.ModeEnum.TimeAttack);
		}
		foreach (var points in new[] { 5, 9, 7, 1 }) {
			CoreData.Instance.SaveScoreDataForNo3(points, GameManager.ModeEnum.Endless);
		}
		// Time Attack keeps the three lowest times in ascending order, so 600 is dropped; Endless
		// keeps the three highest in descending order, so 1 is dropped.
		Assert.Equal(new[] { 300, 400, 500 }, Save.ScoreInTimeAttack);
		Assert.Equal(new[] { 9, 7, 5 }, Save.ScoreInEndless);
	}

	[Fact]
	public void AStageIsActiveWhenItIsTheFirstOrTheOneBeforeIsCleared()
	{
		Boot();
		var data = CoreData.Instance;
		Assert.True(data.IsActiveStage(0));
		Assert.False(data.IsActiveStage(1));
		data.SetClearStage(1);
		// Clearing stage 1 unlocks stage 2 but not stage 1 itself, which still waits for stage 0.
		Assert.False(data.IsActiveStage(1));
		Assert.True(data.IsActiveStage(2));
		data.SetClearStage(0);
		Assert.True(data.IsActiveStage(1));
		// Stage 3 stays locked because stage 2 was never cleared.
		Assert.False(data.IsActiveStage(3));
	}

	[Fact]
	public void InputListenersHearOnlyRealFlipsAndExtraEnablesAreIgnored()
	{
		Boot();
		var input = Manager<InputManager>.Instance;
		var listener = new InputListener();
		input.RegisterInputStatusListener(listener);
		// Enabling input that is already enabled reports nothing.
		input.IsReceiveInput = true;
		input.IsReceiveInput = false;
		input.IsReceiveInput = false;
		// Two disables report a single flip.
		Assert.Equal("-", listener.heard);
		input.IsReceiveInput = true;
		// One enable is not enough after two disables; input stays off and nothing is reported.
		Assert.False(input.IsReceiveInput);
		input.IsReceiveInput = true;
		Assert.Equal("-+", listener.heard);
		Assert.True(input.IsReceiveInput);
	}

	[Fact]
	public void DialogCountTellsListenersOnlyOnTheLastCloseAndUnregisteredOnesNothing()
	{
		Boot();
		var manager = Manager<DialogManager>.Instance;
		var listener = new DialogListener();
		var gone = new DialogListener();
		manager.RegisterEventListener(listener);
		manager.RegisterEventListener(gone);
		manager.UnregisterEventListener(gone);
		// The duplicate registration is only logged, so the listener is counted once per opened
		// dialog.
		manager.RegisterEventListener(listener);
		manager.ShowHelpDialog();
		manager.ShowCustomDialog(0);
		Assert.Equal(2, listener.opened);
		manager.CloseCustomDialog(0);
		// Closing one of the two dialogs does not tell listeners that all are closed.
		Assert.Equal(0, listener.allClosed);
		Assert.True(manager.IsDialogOpened);
		Click("HelpClose");
		Assert.Equal(1, listener.allClosed);
		Assert.False(manager.IsDialogOpened);
		Assert.Equal(0, gone.opened);
		Assert.Contains("already registered", Log);
		// Only custom dialog index 0 exists here; index 1 is out of range.
		Assert.Throws<ArgumentOutOfRangeException>(() => manager.ShowCustomDialog(1));
	}

	[Fact]
	public void ViewAdsAlignAndShiftByTheirScaledSize()
	{
		Boot();
		var ad = AdManager.Instance.CreateViewAd(SpotIdentifierConstants.SPOT_TITLE_BOTTOM);
		ad.Size = new Vector2(320f, 50f);
		ad.SetScale(new Vector2(2f, 2f));
		ad.SetAlign(ViewAd.VerticalAlign.Middle, ViewAd.HorizontalAlign.Right);
		// These positions fit a 640 by 100 footprint (320 by 50 at scale 2) on a 1080 by 1920
		// screen: 1080 - 640 = 440 and (1920 - 100) / 2 = 910.
		Assert.Equal(new Vector2(440f, 910f), ad.Position);
		ad.SetAlign(ViewAd.VerticalAlign.Top, ViewAd.HorizontalAlign.Center);
		Assert.Equal(new Vector2(220f, 0f), ad.Position);
		ad.SetMargins(10f, 5f, 0f, 20f);
		Assert.Equal(new Vector2(205f, 10f), ad.Position);
		// Size stays unscaled; scaling and margins only move the position.
		Assert.Equal(new Vector2(320f, 50f), ad.Size);
	}

	[Fact]
	public void UIFrameSetterFitsTheBannerToItsRectOnScreen()
	{
		Boot();
		int ads = ViewAdUnityBridge.getInstance().ads.Count;
		Play("TimeAttack");
		var banner = ViewAdUnityBridge.getInstance().ads[ads];
		Assert.True(banner.visible);
		Assert.Equal(new[] { 0f, 1751.625f, 960f, 150f, 1.125f, 1.125f }, new[] { banner.x, banner.y, banner.width, banner.height, banner.scaleX, banner.scaleY });
	}

	[Fact]
	public void TheLotteryPicksByWeightAndOnlyWhenAsked()
	{
		Boot();
		var first = ScriptableObject.CreateInstance<AdMobAdInformation>();
		var second = ScriptableObject.CreateInstance<FiveAdInformation>();
		var spot = ScriptableObject.CreateInstance<SpotInformation>();
		spot.identifier = "SPOT";
		spot.ads = new List<AdInformation> { first, second };
		var master = ScriptableObject.CreateInstance<SpotInformationMaster>();
		master.spotList = new List<SpotInformation> { spot };
		AdManager.Instance.Init(master);
		var picks = new HashSet<AdNetwork>();
		// Weights 0,1 under the lottery must always pick the second ad, and 1,0 the first; without
		// the lottery the first is picked whatever the weights.
		foreach (var (lottery, weights) in new[] { (true, new[] { 0f, 1f }), (true, new[] { 1f, 0f }), (false, new[] { 0f, 1f }) }) {
			spot.useLottery = lottery;
			spot.probabilityTable = weights.ToList();
			for (int i = 0; i < 20; i++) {
				picks.Add(AdManager.Instance.CreateViewAd("SPOT").GetAdNetwork());
			}
			// Single ensures that all 20 picks in a round came from one network.
			Assert.Equal(weights[0] == 0f && lottery ? AdNetwork.Five : AdNetwork.AdMob, picks.Single());
			picks.Clear();
		}
	}

	[Fact]
	public void EachNetworksSpotInfoGoesToJsonAndCsvAndComesBack()
	{
		var table = new Dictionary<string, string> {
			{ "unitId", "u" }, { "sid", "s" }, { "appId", "a" }, { "appSignature", "g" }, { "applicationId", "p" },
			{ "spotId", "12" }, { "publisherId", "b" }, { "mediaId", "m" }, { "apiKey", "k" },
		};
		var infos = new AdInformation[] {
			ScriptableObject.CreateInstance<AdMobAdInformation>(), ScriptableObject.CreateInstance<AmoAdAdInformation>(),
			ScriptableObject.CreateInstance<ChartboostAdInformation>(), ScriptableObject.CreateInstance<FiveAdInformation>(),
			ScriptableObject.CreateInstance<ImobileAdInformation>(), ScriptableObject.CreateInstance<NendAdInformation>(),
		};
		// Each type reads only its own keys and writes them as key,value pairs in this order; the
		// JSON must hold the same pairs.
		var expected = new[] { "unitId,u", "sid,s", "appId,a,appSignature,g", "applicationId,p,spotId,12", "publisherId,b,mediaId,m,spotId,12", "spotId,12,apiKey,k" };
		for (int i = 0; i < infos.Length; i++) {
			infos[i].RestoreSpotInfo(table);
			Assert.Equal(expected[i], infos[i].SerializeSpotInfoCSV());
			var json = JsonDocument.Parse(infos[i].SerializeSpotInfoJson()).RootElement;
			var csv = expected[i].Split(',');
			for (int k = 0; k < csv.Length; k += 2) {
				Assert.Equal(csv[k + 1], json.GetProperty(csv[k]).ToString());
			}
		}
		// The last type writes spotId as a JSON number rather than a string, so a non-numeric
		// spotId cannot be restored.
		Assert.Equal(JsonValueKind.Number, JsonDocument.Parse(infos[5].SerializeSpotInfoJson()).RootElement.GetProperty("spotId").ValueKind);
		table["spotId"] = "x";
		Assert.Throws<FormatException>(() => infos[5].RestoreSpotInfo(table));
		// A table without the needed key throws instead of leaving the field empty.
		Assert.Throws<KeyNotFoundException>(() => infos[0].RestoreSpotInfo(new Dictionary<string, string>()));
	}

	[Fact]
	public void MovieAdFactoryMakesAdfurikunAndRefusesOtherNetworks()
	{
		Assert.IsType<AdfurikunMovieAdObject>(MovieAdFactory.GetInstance(AdNetworkType.Adfurikun));
		MovieAdFactory.GetInstance(AdNetworkType.Adfurikun).OnDestroyAds();
		// Destroying the ads twice must not throw.
		MovieAdFactory.GetInstance(AdNetworkType.Adfurikun).OnDestroyAds();
		// Assert.Throws matches the exact type, so the factory must throw a plain Exception for
		// networks it does not know.
		Assert.Throws<Exception>(() => MovieAdFactory.GetInstance(AdNetworkType.None));
	}

	[Fact]
	public void PrevLayerIsTheLayerLeftAndBackGoesThere()
	{
		Boot();
		Click("Start", 1f);
		Assert.Equal(LayerType.Title, Manager<LayerManager>.Instance.PrevLayer);
		Click("Endless", 1f);
		Assert.Equal(LayerType.Menu, Manager<LayerManager>.Instance.PrevLayer);
		TapCorrect();
		Host.Wait(GameController.Instance.AllottedTime + 3f);
		// Escape on the result screen returns to the Menu, the layer the game was entered from.
		Host.Escape();
		Host.Wait(1f);
		Assert.Equal(LayerType.Menu, Layer);
	}

	[Fact]
	public void AFailedShareShowsTheErrorDialogWithoutNo()
	{
		Boot(sample: true);
		Click("Start", 1f);
		Click("Stage1", 1f);
		while (State != GameState.Clear) {
			Click("Guu");
			Click("OK", 2f);
			if (State == GameState.GameOver) {
				Click("Retry", 1f);
			}
		}
		Click("Share");
		Assert.Contains("[Share] Stage 1 0分", Log);
		Assert.Null(Find<CommonDialog>("CommonDialog"));
		// Deleting the clear screenshot makes the next share fail.
		System.IO.File.Delete(System.IO.Path.Combine(DataPath, GameConstants.CLEARED_CAPTURE_FILE_NAME));
		Click("Share");
		Assert.Equal("エラー", Find<UnityEngine.UI.Text>("DialogTitle").text);
		// The error dialog offers only OK.
		Assert.Null(Find<UnityEngine.UI.Button>("NO"));
	}

	class InputListener : IInputStatusListener
	{
		public string heard = "";
		public void OnInputEnable() { heard += "+"; }
		public void OnInputDisable() { heard += "-"; }
	}
}
