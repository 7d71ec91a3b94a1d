// One short test for each job of ../shared/jobs.md, played as a player would on the host's scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using jp.co.lanvivia.ad.android.unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game the way a player does: each test clicks and taps through Host on the fresh scene
/// GameTest sets up, then reads the outcome from the Manager singletons, the ad bridges' ad lists,
/// the save file on disk and the captured console log. A test that needs an earlier run's save
/// calls WriteSave before Boot, because the save is loaded while booting. Win is shared by the
/// sample-stage tests and repeats rounds until one is won.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void J01_BootSetsUpAdsLoadsTheSaveAppliesVolumesAndShowsTheTitle()
	{
		// Written before Boot so the test can check that the stored volume and play count are
		// loaded at start.
		WriteSave(save => { save.bgmVolume = 0.25f; save.PlayCount = 4; });
		// Counting the bridge's ads first makes the index below point at the first ad this boot
		// creates, whatever earlier tests left in the list.
		int ads = ViewAdUnityBridge.getInstance().ads.Count;
		Boot();
		Assert.Equal(LayerType.Title, Layer);
		Assert.Equal(4, Save.PlayCount);
		Assert.Equal(0.25f, Find<AudioSource>("TitleBGM").volume);
		var titleBanner = ViewAdUnityBridge.getInstance().ads[ads];
		Assert.Equal((int)AdNetwork.Nend, titleBanner.network);
		Assert.True(titleBanner.loaded);
	}

	[Fact]
	public void J02_TitlePlaysMusicOpensDialogsAndRankingAndStartsTheMenu()
	{
		Boot();
		Assert.True(Find<AudioSource>("TitleBGM").isPlaying);
		Assert.True(Find<Button>("Ranking").enabled);
		Click("Ranking");
		Assert.Contains("[PlayGames] leaderboards:", Log);
		Click("Option");
		Assert.NotNull(Find<OptionDialog>("OptionDialog"));
		Click("OptionClose");
		Click("Help");
		Assert.NotNull(Find<HelpDialog>("HelpDialog"));
		Click("HelpClose");
		Click("Notice");
		Assert.Contains("[OpenURL] https://example.com/notice", Log);
		Click("NoticeClose");
		// Escape on the Title is expected to log a quit request; the scene stays up, so Start
		// still reaches the Menu afterwards.
		Host.Escape();
		Assert.Contains("[Quit]", Log);
		Click("Start", 1f);
		Assert.Equal(LayerType.Menu, Layer);
	}

	[Fact]
	public void J03_MenuUnlocksStagesFromTheSaveEntersTheStageAndGoesBack()
	{
		// One true flag marks the stage at index 0 as cleared, which unlocks Stage2 but not
		// Stage3.
		WriteSave(save => save.stageClearFlag.Add(true));
		Boot(sample: true);
		Click("Start", 1f);
		Host.Escape();
		Host.Wait(1f);
		Assert.Equal(LayerType.Title, Layer);
		Click("Start", 1f);
		// A non-null result from Host.Click means the click was refused, so the locked Stage3 must
		// not respond.
		Assert.NotNull(Host.Click("Stage3"));
		Click("Stage2", 1f);
		Assert.Equal(LayerType.Game, Layer);
		// Stage indexes start at 0, so Stage2 is index 1.
		Assert.Equal(1, Manager<StageManager>.Instance.CurrentStageIndex);
	}

	[Fact]
	public void J04_TimeAttackClearsTenRowsAndSavesTheTime()
	{
		Boot();
		Play("TimeAttack");
		var controller = GameController.Instance;
		Assert.Equal(GameManager.ModeEnum.TimeAttack, Manager<GameManager>.Instance.Mode);
		Assert.True(controller.TutorialTouchField.Anim.enabled);
		// A miss before the first correct tap vibrates, but no time penalty text may appear yet.
		TapWrong();
		Assert.Contains("[Vibrate]", Log);
		Assert.DoesNotContain(Host.Active<Text>(), t => t.text.EndsWith("Sec."));
		// A multiple in the second row is not tappable; only the front row counts.
		Tap(Enumerable.Range(0, 9).Select(k => controller.Numbers[1, k]).First(n => n.Divisible));
		Assert.Equal(0, controller.Corrects);
		var first = TapCorrect();
		// A tapped correct number is destroyed; Unity's overloaded == makes a destroyed object
		// compare equal to null.
		Assert.True(first == null);
		var tick = controller.Counter.Tick;
		TapWrong();
		// A miss once the clock runs must add at least 2 seconds and show the matching "+2Sec."
		// text.
		Assert.True(controller.Counter.Tick - tick >= 2f);
		Assert.Contains(Host.Active<Text>(), t => t.text == "+2Sec.");
		TapCorrect();
		TapCorrect();
		// The two correct taps after the miss form a chain of 2, which both labels the chain and
		// raises the correct sound's pitch.
		Assert.Contains(Host.Active<Text>(), t => t.text == "2Chain");
		Assert.Equal(1.05946f, Find<AudioSource>("CorrectSE1").pitch);
		Host.Wait(3f);
		// Three seconds in, the tutorial touch field must have shrunk to zero width.
		Assert.Equal(0f, controller.TutorialTouchField.transform.localScale.x);
		while (!controller.Finished) {
			TapCorrect();
		}
		Click("Pause");
		// Pausing and resuming after the finish must still lead to the result screen.
		Click("Resume", 1.5f);
		Assert.Matches(new Regex(@"^\d+\.\d\d秒でクリア$"), controller.SNSText);
		Assert.NotNull(Find<ResultScreen>("GameOverScreen"));
		Assert.True(controller.FinishedParticle[0].isPlaying);
		Assert.Equal(controller.Score, Save.ScoreInTimeAttack[0]);
		Assert.Equal(controller.Score, PlayGamesPlatform.Instance.scores[RankingUtility.getLeaderBoardId(0)]);
		// Read back from disk rather than memory, so this proves the run was written out with
		// PlayCount 1.
		Assert.Equal(1, JsonUtility.FromJson<SaveData>(File.ReadAllText(GameConstants.SAVE_DATA_PATH)).PlayCount);
	}

	[Fact]
	public void J05_EndlessScoresHitsDrainsTheGaugeAndEndsWhenItIsEmpty()
	{
		Boot();
		Play("Endless");
		var controller = GameController.Instance;
		var gauge = controller.m_Gauge;
		Assert.Equal(1f, gauge.GaugeImage.fillAmount);
		Assert.Equal(1f, gauge.GaugeImage.color.a);
		Host.Wait(2f);
		// The gauge does not drain before the first tap: after 2 seconds it still holds the full
		// allotted time.
		Assert.Equal(controller.AllottedTime, gauge.NowAmount);
		var first = TapCorrect();
		// The first hit scores exactly the tapped number's value.
		Assert.Equal(first.Value, controller.Score);
		Assert.True(gauge.NowAmount < controller.AllottedTime);
		var amount = gauge.NowAmount;
		TapWrong();
		// A miss takes at least the Endless penalty off the gauge on top of the normal drain.
		Assert.True(amount - gauge.NowAmount >= controller.PenaltyForEndless);
		TapCorrect();
		TapCorrect();
		Assert.True(Find<SpriteRenderer>("Background2") != null);
		// Waiting the whole allotted time empties the gauge and ends the run.
		Host.Wait(controller.AllottedTime);
		Assert.Equal(controller.Score + "点で終了", controller.SNSText);
		// Every number in the front row is destroyed once the run ends.
		Assert.True(FrontRow.All(n => n == null));
		Assert.NotNull(Find<ResultScreen>("GameOverScreen"));
	}

	[Fact]
	public void J06_ContinueAfterTheMovieResumesTheRunOnce()
	{
		Boot();
		Play("Endless");
		var controller = GameController.Instance;
		TapCorrect();
		var score = controller.Score;
		// The extra 2 seconds leave time for the result screen with its Continue button to appear.
		Host.Wait(controller.AllottedTime + 2f);
		Click("Continue", 5f);
		Assert.Equal(LayerType.Game, Layer);
		Assert.Equal(GameState.Running, State);
		Assert.Equal(score, controller.Score);
		// Continuing keeps the score but refills the gauge to the full allotted time.
		Assert.Equal(controller.AllottedTime, controller.m_Gauge.NowAmount);
		TapCorrect();
		Host.Wait(controller.AllottedTime + 2f);
		Assert.NotNull(Find<ResultScreen>("GameOverScreen"));
		// The second game over offers no Continue, so a run can be continued only once.
		Assert.Null(Find<Button>("Continue"));
	}

	[Fact]
	public void J07_PauseResumeRetryAndLeavingTheGame()
	{
		Boot();
		Play("TimeAttack");
		Click("Pause");
		Assert.Equal(GameState.Pause, State);
		// While paused, every front-row number shows empty text.
		Assert.All(FrontRow, n => Assert.Equal("", n.NumberTextMesh.text));
		Assert.False(Find<AudioSource>("PlayBGM").isPlaying);
		Click("Resume");
		Assert.Equal(GameState.Running, State);
		Assert.True(Find<AudioSource>("PlayBGM").isPlaying);
		// Escape toggles the pause: the first press pauses and the second resumes.
		Host.Escape();
		Assert.Equal(GameState.Pause, State);
		Host.Escape();
		Assert.Equal(GameState.Running, State);
		// An application pause from the OS pauses a running game.
		EngineLoop.SendApplicationPause(true);
		Assert.Equal(GameState.Pause, State);
		for (int retry = 1; retry <= 3; retry++) {
			Click("Retry");
			// Retry asks for confirmation; OK restarts the run and raises RetryCount in the save.
			Click("OK", 1f);
			Assert.Equal(retry, Save.RetryCount);
			Assert.Equal(GameState.Running, State);
			Assert.True(Find<AudioSource>("PlayBGM").isPlaying);
			if (retry < 3) {
				Click("Pause");
			}
		}
		// After the third retry a movie ad is expected to start.
		Assert.Contains("[Ad] Adfurikun movie starts", Log);
		EngineLoop.SendApplicationPause(true);
		// At this point an application pause is expected to leave the run Running.
		Assert.Equal(GameState.Running, State);
		Click("Pause");
		Click("Title");
		// Answering NO to the Title confirmation leaves the game paused where it was.
		Click("NO");
		Assert.Equal(GameState.Pause, State);
		Click("Menu");
		Click("OK", 1f);
		Assert.Equal(LayerType.Menu, Layer);
	}

	[Fact]
	public void J08_ResultScreensCaptureShowAdsAndAskForAReviewEveryFifthTime()
	{
		Boot();
		Play("Endless");
		// Interstitials are counted from here, so the checks below only see those shown at game
		// overs.
		var interstitials = InterstitialAdUnityBridge.getInstance().ads.Count;
		for (int result = 1; result <= 5; result++) {
			TapCorrect();
			Host.Wait(GameController.Instance.AllottedTime + 3f);
			// Each game over must show exactly one more interstitial.
			Assert.Equal(result, InterstitialAdUnityBridge.getInstance().ads.Count - interstitials);
			if (result < 5) {
				// For the first four results no review request may appear; the fifth brings it.
				Assert.Null(Find<ReviewRequestDialog>("ReviewRequestDialog"));
				Click("Retry", 1f);
			}
		}
		Assert.True(File.Exists(Path.Combine(DataPath, GameConstants.GAMEOVER_CAPTURE_FILE_NAME)));
		Assert.True(ViewAdUnityBridge.getInstance().ads.Last().visible);
		Click("Review");
		Assert.Contains("[OpenURL] https://example.com/store/android", Log);
		// Pressing Review must open the store and write the reviewed flag to the save file.
		Assert.True(JsonUtility.FromJson<SaveData>(File.ReadAllText(GameConstants.SAVE_DATA_PATH)).areadyReviewed);
		// With interstitials switched off on the result screen, the next game over must leave the
		// count at 5.
		Find<ResultScreen>("GameOverScreen").showInterstitialAd = false;
		Click("Retry", 1f);
		TapCorrect();
		Host.Wait(GameController.Instance.AllottedTime + 3f);
		Assert.Equal(5, InterstitialAdUnityBridge.getInstance().ads.Count - interstitials);
	}

	[Fact]
	public void J09_ClearingSavesTheStageAndNextLeadsToTheClearLayer()
	{
		WriteSave(save => save.stageClearFlag.Add(true));
		Boot(sample: true);
		Click("Start", 1f);
		Click("Stage2", 1f);
		// Winning Stage2 must record its clear flag and a high score of 100 at index 1.
		Win();
		Assert.True(Save.stageClearFlag[1]);
		Assert.Equal(100, Save.stageHighScoreList[1]);
		Click("Next", 1f);
		Assert.Equal(2, Manager<StageManager>.Instance.CurrentStageIndex);
		Win();
		Click("Next", 1f);
		// Next after the last stage leads to the Clear layer instead of another stage.
		Assert.Equal(LayerType.Clear, Layer);
		Click("Title", 1f);
		Click("Start", 1f);
		// Stage3 unlocks once Stage2 is cleared.
		Assert.True(Find<Button>("Stage3").interactable);
	}

	[Fact]
	public void J10_SaveDataSurvivesARestart()
	{
		Boot();
		Click("Option");
		// Host.Set returns null when the slider took the value, as Host.Click does for clicks.
		Assert.Null(Host.Set("SE", 0.5f));
		Click("SimpleMode");
		Click("OptionClose");
		CoreData.Instance.SetClearStage(1);
		CoreData.Instance.SaveScore(1, 500);
		CoreData.Instance.SaveScoreDataForNo3(1234, GameManager.ModeEnum.Endless);
		Save.RetryCount = 2;
		CoreData.Instance.WriteSaveData();
		// Restart keeps the same save folder, so every value must come back from the file written
		// just above.
		Restart();
		Assert.Equal(0.5f, Manager<AudioManager>.Instance.MasterSeVolume);
		Assert.True(Save.simpleMode);
		Assert.True(Save.stageClearFlag[1]);
		Assert.Equal(500, Save.stageHighScoreList[1]);
		Assert.Equal(1234, Save.ScoreInEndless[0]);
		Assert.Equal(2, Save.RetryCount);
	}

	[Fact]
	public void J11_OptionsSetVolumesVibrationAndSimpleModeAndSaveThem()
	{
		Boot();
		Click("Option");
		// The BGM slider starts at full volume on a fresh save.
		Assert.Equal(1f, Find<Slider>("BGM").value);
		Assert.Null(Host.Set("BGM", 0.3f));
		// A slider change applies to the Title music at once, not only after closing the dialog.
		Assert.Equal(0.3f, Find<AudioSource>("TitleBGM").volume);
		Click("Vibration");
		Click("SimpleMode");
		Click("OptionClose");
		Manager<AudioManager>.Instance.Vibrate();
		// With vibration turned off in the options, Vibrate must log nothing.
		Assert.DoesNotContain("[Vibrate]", Log);
		// Closing the options writes them to disk, which is where they are checked.
		var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(GameConstants.SAVE_DATA_PATH));
		Assert.Equal(0.3f, saved.bgmVolume);
		Assert.False(saved.enableVibration);
		Assert.True(saved.simpleMode);
	}

	[Fact]
	public void J12_InquiryMailCarriesOnlyThePermittedDetails()
	{
		Boot();
		Click("Option");
		Click("Inquiry");
		Click("DeviceName");
		Click("Send");
		// Single requires exactly one mailto line to have been logged.
		var mail = Log.Split('\n').Single(line => line.StartsWith("[OpenURL] mailto:"));
		Assert.StartsWith("[OpenURL] mailto:info@example.com", mail);
		// The device model was ticked and must be in the mail; the operating system was not and
		// must be left out.
		Assert.Contains(Uri.EscapeDataString(SystemInfo.deviceModel), mail);
		Assert.DoesNotContain(Uri.EscapeDataString(SystemInfo.operatingSystem), mail);
		Assert.Null(Find<InquiryMailDialog>("InquiryMailDialog"));
	}

	[Fact]
	public void J13_ShareSendsTheScreenshotAndTheFilledText()
	{
		Boot();
		// Sharing from the Title captures a screenshot and passes its file path together with the
		// share text.
		Click("Share", 1f);
		var title = Path.Combine(DataPath, GameConstants.TITLE_CAPTURE_FILE_NAME);
		Assert.Contains("[Share] Tap the Multiples of 3 iOS(https://example.com/store/ios) Android(https://example.com/store/android) #", Log);
		Assert.Contains("(image: " + title + ")", Log);
		Assert.True(File.Exists(title));
		Play("TimeAttack");
		Click("Share", 1f);
		Assert.Contains("[Share] Stage 1 Tap the Multiples of 3", Log);
		Assert.True(File.Exists(Path.Combine(DataPath, GameConstants.IN_GAME_CAPTURE_FILE_NAME)));
		// Sharing during play leaves the game on its screen with no dialog in the way.
		Assert.NotNull(Find<Button>("Pause"));
		Assert.Null(Find<CommonDialog>("CommonDialog"));
		Restart(sample: true);
		Click("Start", 1f);
		Click("Stage1", 1f);
		Win();
		var timer = Manager<GameManager>.Instance.timer;
		// One 0.05 s step between StartTimer and StopTimer fixes the timer, so the shared time
		// text is known in advance.
		timer.StartTimer();
		EngineLoop.Step(0.05f);
		timer.StopTimer();
		Click("Share", 1f);
		Assert.Contains("[Share] Stage 1 0分0秒05 100 Tap the Multiples of 3", Log);
	}

	[Fact]
	public void J14_RankingWaitsForSignInThenShowsAndTakesScores()
	{
		Boot();
		RankingUtility.Auth();
		RankingUtility.ShowLeaderboardUI();
		RankingUtility.ReportScore(10, RankingUtility.getLeaderBoardId(1));
		// Nothing is shown until sign-in completes; the calls made before it finishes must not
		// show a leaderboard yet.
		Assert.DoesNotContain("[PlayGames] leaderboards:", Log);
		Host.Wait(0.1f);
		RankingUtility.ReportScore(20, RankingUtility.getLeaderBoardId(1));
		Host.Wait(0.1f);
		Click("Start", 1f);
		Click("Ranking");
		// After sign-in, the leaderboard must show the later score of 20.
		Assert.Contains("[PlayGames]   YOUR_LEADERBOARD_ID_1: 20", Log);
		Assert.Contains("Report OK", Log);
		RankingUtility.ShowLeaderboardUI("YOUR_LEADERBOARD_ID_1");
		Assert.Contains("[PlayGames] leaderboard YOUR_LEADERBOARD_ID_1: 20", Log);
	}

	[Fact]
	public void J15_BannersFollowDialogsInterstitialsCloseAndNativeAdsLoad()
	{
		int ads = ViewAdUnityBridge.getInstance().ads.Count;
		Boot();
		var banner = ViewAdUnityBridge.getInstance().ads[ads];
		Assert.True(banner.visible);
		// The banner's load must be logged exactly once.
		Assert.Single(Regex.Matches(Log, "Nend ad loaded"));
		Assert.Equal(new[] { 0f, 1751.25f, 960f, 150f, 1.125f }, new[] { banner.x, banner.y, banner.width, banner.height, banner.scaleX });
		Click("Help");
		// The banner hides while a dialog is open and shows again once the dialog closes.
		Assert.False(banner.visible);
		Click("HelpClose");
		Assert.True(banner.visible);

		var interstitial = AdUtility.ShowInterstitialAd(SpotIdentifierConstants.SPOT_INTERSTITIAL);
		Assert.Equal(AdNetwork.Chartboost, interstitial.GetAdNetwork());
		Host.Wait(1.5f);
		// The interstitial closes itself within 1.5 seconds and is then destroyed.
		Assert.True(interstitial == null);

		var master = Resources.Load<SpotInformationMaster>("data/01_Android_AdSetting");
		var info = master.spotList.SelectMany(s => s.ads).OfType<ImobileAdInformation>().First();
		var native = UnityNativeAd.CreateInstance(info);
		native.Init(info);
		native.Load();
		// Native ads load asynchronously: not loaded right after Load, but loaded after 0.1 s.
		Assert.False(native.alreadyLoaded());
		Host.Wait(0.1f);
		Assert.True(native.alreadyLoaded());
		Assert.NotNull(native.GetContents().Title);
	}

	[Fact]
	public void J16_DialogsRunTheirCallbacksAndTellTheListeners()
	{
		Boot();
		var manager = Manager<DialogManager>.Instance;
		var listener = new DialogListener();
		manager.RegisterEventListener(listener);
		string pressed = null;
		manager.ShowCommonDialog(() => pressed = "OK", () => pressed = "NO").SetContents("Title", "Main");
		Assert.Equal("Main", Find<Text>("DialogMain").text);
		Click("NO");
		Assert.Equal("NO", pressed);
		manager.ShowCommonDialog(() => pressed = "OK");
		// With no second callback, the dialog has no NO button.
		Assert.Null(Find<Button>("NO"));
		manager.ShowLoadDialog("Loading");
		Assert.Equal("Loading", Find<Text>("LoadText").text);
		manager.CloseLoadingDialog();
		// Closing the loading dialog twice must be harmless and must leave the common dialog open.
		manager.CloseLoadingDialog();
		Assert.True(manager.IsDialogOpened);
		manager.ShowCustomDialog(0);
		Assert.NotNull(Find<Dialog>("CustomDialog"));
		Click("CustomClose");
		// Closing the custom dialog does not count as all closed while the common dialog is still
		// open; allClosed stays at the 1 from NO.
		Assert.Equal(1, listener.allClosed);
		Click("OK");
		Assert.Equal("OK", pressed);
		// Four dialogs were opened (two common, one loading, one custom), and all closed twice:
		// after NO and after OK.
		Assert.Equal(new[] { 4, 2 }, new[] { listener.opened, listener.allClosed });
	}

	[Fact]
	public void J17_InputNestsItsDisablingAndTouchesReachColliders()
	{
		Boot();
		var input = Manager<InputManager>.Instance;
		input.IsReceiveInput = false;
		input.IsReceiveInput = false;
		input.IsReceiveInput = true;
		// Two disables need two enables: after only one the click is still refused.
		Assert.NotNull(Host.Click("Help"));
		input.IsReceiveInput = true;
		Click("Help");

		var target = new GameObject("Target");
		target.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
		var receiver = target.AddComponent<TouchReceiver>();
		var screen = new List<TouchPhase>();
		System.Action<TouchInfo> began = info => screen.Add(info.Phase);
		TouchManager.onScreenTouchBegan += began;
		// The target's collider sits at the world origin, so only the first touch lands on it.
		var point = Camera.main.WorldToScreenPoint(Vector3.zero);
		void SendTouch(TouchPhase phase, Vector3 position) {
			Input.SetTouches(new Touch { fingerId = 3, phase = phase, position = position });
			EngineLoop.Step(Host.FrameTime);
		}
		var phases = new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Moved, TouchPhase.Ended, TouchPhase.Began, TouchPhase.Ended };
		for (int i = 0; i < phases.Length; i++) {
			// Only the Began touch is over the target; the later phases land elsewhere but still
			// reach it because the finger keeps its target, while the second Began misses it.
			SendTouch(phases[i], i == 0 ? point : Vector3.zero);
		}
		TouchManager.onScreenTouchBegan -= began;
		Assert.Equal(new[] { "OnTouchBegan", "OnTouchStationary", "OnTouchMoved", "OnTouchEnded" }, receiver.messages);
		// The screen-wide event hears every Began, on the target or not.
		Assert.Equal(new[] { TouchPhase.Began, TouchPhase.Began }, screen);
		// Input off while a finger is on the target: nothing is routed, and that finger's next
		// touch starts afresh.
		SendTouch(TouchPhase.Began, point);
		input.IsReceiveInput = false;
		SendTouch(TouchPhase.Ended, point);
		SendTouch(TouchPhase.Began, point);
		input.IsReceiveInput = true;
		SendTouch(TouchPhase.Began, Vector3.zero);
		SendTouch(TouchPhase.Ended, Vector3.zero);
		// Only the Began sent before input was switched off reached the target; the off-target
		// touches that follow add nothing.
		Assert.Equal(5, receiver.messages.Count);
		var particles = Find<TouchParticle>("TouchParticle").transform.childCount;
		Host.Tap(10f, 10f);
		// A tap anywhere adds one touch particle, except in simple mode.
		Assert.Equal(particles + 1, Find<TouchParticle>("TouchParticle").transform.childCount);
		Save.simpleMode = true;
		Host.Tap(10f, 10f);
		Assert.Equal(particles + 1, Find<TouchParticle>("TouchParticle").transform.childCount);
	}

	[Fact]
	public void J18_AudioPausesResumesClampsVolumesAndSoundsButtons()
	{
		Boot();
		var audio = Manager<AudioManager>.Instance;
		var title = Find<AudioSource>("TitleBGM");
		audio.Pause();
		Assert.False(title.isPlaying);
		audio.Resume();
		Assert.True(title.isPlaying);
		audio.MasterBgmVolume = -1f;
		audio.MasterSeVolume = 2f;
		// Volumes clamp to 0..1: -1 gives silent music and 2 gives full sound effects.
		Assert.Equal(0f, title.volume);
		Assert.Equal(1f, audio.MasterSeVolume);
		Click("Help", 0f);
		Assert.True(Find<AudioSource>("ButtonSE").isPlaying);
		audio.Vibrate();
		Assert.Contains("[Vibrate]", Log);
	}

	[Fact]
	public void J19_ScoreClampsAndShowsAndStagesAdvanceAndSave()
	{
		WriteSave(save => save.stageClearFlag.Add(true));
		Boot(sample: true);
		Click("Start", 1f);
		Click("Stage2", 1f);
		var score = Manager<ScoreManager>.Instance;
		score.Score = -50;
		// A negative score clamps to 0, and the label follows.
		Assert.Equal("0", Find<Text>("Score").text);
		score.Score = 30;
		Assert.Equal("30", Find<Text>("Score").text);
		var stage = Manager<StageManager>.Instance;
		Assert.Equal("Stage 2", stage.CurrentStage.label);
		stage.SaveClearedStage();
		stage.SaveStageScore();
		Assert.True(Save.stageClearFlag[1]);
		Assert.Equal(30, Save.stageHighScoreList[1]);
		stage.ToNextStage();
		Assert.False(stage.IsAllStageCleared());
		// Two steps from Stage2 are expected to pass the last of the three stages.
		stage.ToNextStage();
		Assert.True(stage.IsAllStageCleared());
		score.ResetScore();
		Assert.Equal(0, score.Score);
		Assert.Equal("0", Find<Text>("Score").text);
	}

	[Fact]
	public void J20_SampleRockPaperScissors()
	{
		Boot(sample: true);
		Manager<StoreReviewManager>.Instance.ReviewApp();
		// The first review request shows this dialog text.
		Assert.Equal("初めてレビューした.", Find<Text>("DialogMain").text);
		Click("OK");
		Click("Start", 1f);
		Click("Stage1");
		Assert.True(Find<AudioSource>("StartSE").isPlaying);
		// The start sound plays first; the game music only starts about a second later.
		Assert.False(Find<AudioSource>("GameBGM").isPlaying);
		Host.Wait(1f);
		Assert.True(Find<AudioSource>("GameBGM").isPlaying);
		var seen = new HashSet<string>();
		// Rounds repeat until win, lose and draw have each been seen; win and lose end the round
		// and need Retry, while a draw just plays on.
		while (seen.Count < 3) {
			Click("Guu");
			var result = Find<Text>("DialogMain").text;
			seen.Add(result);
			long score = Manager<ScoreManager>.Instance.Score;
			Click("OK", 2f);
			if (result == "YOU WIN!!") {
				Assert.Equal(100, score);
				Assert.Equal(GameState.Clear, State);
				Click("Retry", 1f);
			}
			else if (result == "YOU LOSE...") {
				Assert.Equal(20, score);
				Assert.Equal(GameState.GameOver, State);
				Click("Retry", 1f);
			}
			else {
				Assert.Equal("DRAW", result);
			}
		}
	}

	/// <summary>Plays rock until the sample game is won.</summary>
	static void Win()
	{
		// A draw simply plays again, while a loss needs Retry before the next round.
		while (true) {
			Click("Guu");
			var result = Find<Text>("DialogMain").text;
			Click("OK", 2f);
			if (result == "YOU WIN!!") {
				return;
			}
			if (result == "YOU LOSE...") {
				Click("Retry", 1f);
			}
		}
	}
}

/// <summary>Records the touch messages TouchManager sends to the object under a touch.</summary>
public class TouchReceiver : MonoBehaviour
{
	/// <summary>
	/// Message names in the order they arrived, one entry per call.
	/// </summary>
	public List<string> messages = new List<string>();
	/// <summary>
	/// Nothing here calls these private methods; they are reached by message name.
	/// </summary>
	void OnTouchBegan(TouchInfo info) { messages.Add("OnTouchBegan"); }
	void OnTouchStationary(TouchInfo info) { messages.Add("OnTouchStationary"); }
	void OnTouchMoved(TouchInfo info) { messages.Add("OnTouchMoved"); }
	void OnTouchEnded(TouchInfo info) { messages.Add("OnTouchEnded"); }
}
