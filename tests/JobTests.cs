/*
 * Drives whole player journeys through the example's scenes. Each test builds the menu with
 * Example.Start or Scenes.Saved, then sends the same text commands the console program reads, and
 * checks labels, active objects and PlayerPrefs keys. Engine and PlayerPrefs are static, so each
 * test relies on the Scenes constructor clearing PlayerPrefs and on Example.Start reloading level
 * 0, which destroys the previous level's objects. A wait is counted in Engine's 0.02 s steps, and
 * due Invokes run only once their step is reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Scenes {

	/// <summary>
	/// Takes columns 1 to 4 of a table row, leaving out column 0, so the row can be compared,
	/// sorted, with the w1-w4 labels.
	/// </summary>
	static string[] Row(string[,] table, int row){
		return Enumerable.Range(1, 4).Select(s => table[row, s]).ToArray();
	}

	[Fact]
	public void MenuShowsSavedProfileAndCardZeroOnceAGameWasSaved(){
		Example.Start();
		// Find sees only active, undestroyed objects, so with empty PlayerPrefs card 0 and the
		// informer are hidden or destroyed during the load.
		Assert.Null(GameObject.Find("0"));
		Assert.Null(GameObject.Find("informer"));
		Assert.Equal("Имя", Label("name1").text);

		// Card 0 mirrors the last played profile, here 2. Its rating 3.0 is 9 points over the 3
		// levels finished before level 4.
		Saved("2", "Борис", 4, 9, 70);
		Assert.Null(GameObject.Find("informer"));
		foreach(string card in new[] { "0", "2" }){
			Assert.Equal("Борис", Label("name" + card).text);
			Assert.Equal("Уровень 4", Label("status" + card).text);
			Assert.Equal(Main.white + "9", Label("level" + card).text);
			Assert.Equal("3.0", Label("rating" + card).text);
		}
	}

	[Fact]
	public void NewProfileIsSavedAndOpensLevelOne(){
		Example.Start();
		// With no text after the card, the name is empty. Nothing is saved and the game level
		// stays unloaded.
		Do("type 1");
		Assert.False(PlayerPrefs.HasKey("1"));
		Assert.Null(GameObject.Find("Game"));

		// The game level is found within the same Do because Example.Do ends with Settle, which
		// carries out a pending LoadLevel.
		Do("type 1 Анна");
		Assert.Equal("Анна", PlayerPrefs.GetString("1"));
		Assert.Equal("1", PlayerPrefs.GetString("0_id"));
		Assert.NotNull(GameObject.Find("Game"));
		Assert.Equal(1, Main.level);
		Assert.Equal(30f, Main.timer);
	}

	[Fact]
	public void PressingANamedCardOrCardZeroContinuesTheProfile(){
		Saved("2", "Борис", 4, 9, 70);
		// A named card's UIInput is disabled, so Example's type command skips it. Pressing an
		// empty card opens nothing.
		Assert.False(GameObject.Find("2").GetComponent<UIInput>().enabled);
		Assert.True(GameObject.Find("3").GetComponent<UIInput>().enabled);
		Do("press 3");
		Assert.Null(GameObject.Find("Game"));

		foreach(string card in new[] { "2", "0" }){
			// The menu is reloaded each round so that card 0, the copy of profile 2, is pressed on
			// the same terms as card 2.
			Example.Start();
			Do("press " + card);
			Assert.Equal("2", Main.id);
			Assert.Equal(4, Main.level);
			Assert.Equal("9", Label("score_lbl").text);
			Assert.Equal("70", Label("coin_lbl").text);
			Assert.EndsWith("Уровень 4", Main.info.text);
		}
	}

	[Fact]
	public void DeleteClearsTheProfileAndCardZeroWithTheLastPlayed(){
		// Profile 1 is played first, so profile 2, saved after it, is the last played.
		Saved("1", "Анна", 3, 6, 30);
		Do("press 1");
		Saved("2", "Борис", 4, 9, 70);
		PlayerPrefs.SetInt("Best", 20);
		Example.Start();
		// Menu.Start deactivates the shadow window, so Find misses it until a delete button opens
		// it.
		Assert.Null(GameObject.Find("shadow"));
		Do("click delete1");
		Assert.Contains("Анна", Label("shadow_lbl").text);
		// Deleting a profile that isn't the last played keeps 0_id and card 0.
		Do("click shadow_btn");
		Assert.False(PlayerPrefs.HasKey("1") || PlayerPrefs.HasKey("1_level") || PlayerPrefs.HasKey("1_score"));
		Assert.Equal("Имя", Label("name1").text);
		Assert.True(GameObject.Find("1").GetComponent<UIInput>().enabled);
		Assert.Equal("2", PlayerPrefs.GetString("0_id"));
		Assert.NotNull(GameObject.Find("0"));

		// Deleting the last played profile also removes keys 0 and 0_id, and card 0 is no longer
		// found.
		Do("click delete2");
		Do("click shadow_btn");
		Assert.False(PlayerPrefs.HasKey("2") || PlayerPrefs.HasKey("0") || PlayerPrefs.HasKey("0_id"));
		Assert.Null(GameObject.Find("0"));

		// a new profile in the slot starts level 1 with its own words
		Do("type 1 Вера");
		Assert.Equal(Row(baza.words, 1).OrderBy(w => w), Words().OrderBy(w => w));
	}

	[Fact]
	public void LevelShowsItsFourWordsOnceAndKeepsTheirOrder(){
		NewPlayer();
		string[] words = Words();
		Assert.Equal(Row(baza.words, 1).OrderBy(w => w), words.OrderBy(w => w));
		// Each button's word is stored under 1Btn<n>_, so reopening profile 1 shows the same
		// order.
		Assert.Equal(words, Enumerable.Range(1, 4).Select(e => PlayerPrefs.GetString("1Btn" + e + "_")));
		Assert.Equal(new[] { "120", "450", "150" }, new[] { "happy_coins", "open_coins", "remove_coins" }.Select(n => Label(n).text));

		Example.Start();
		Do("press 1");
		Assert.Equal(words, Words());
	}

	[Fact]
	public void LevelRestoresTheBoughtFocusAndPicksTheTable(){
		// 1happy set to 1 empties the happy_coins price, and 1d_2's value 3 comes back as d_2's y
		// scale while d_1 stays 0.
		Saved("1", "Анна", 3001, 0, 0);
		PlayerPrefs.SetInt("1happy", 1);
		PlayerPrefs.SetInt("1d_2", 3);
		Do("press 1");
		Assert.Equal(3f, GameObject.Find("d_2").transform.localScale.y);
		Assert.Equal(0f, GameObject.Find("d_1").transform.localScale.y);
		Assert.Equal("", Label("happy_coins").text);
		Assert.Equal(Row(baza1.words, 1).OrderBy(w => w), Words().OrderBy(w => w));

		// Level 3501 is one past the 3500 that TableTests reads from baza1; Finish is shown and w1
		// is gone.
		Saved("1", "Анна", 3501, 0, 0);
		Do("press 1");
		Assert.NotNull(GameObject.Find("Finish"));
		Assert.Null(GameObject.Find("w1"));
	}

	[Fact]
	public void RightAnswerAddsGradeAndCoinsAndGoesUpALevel(){
		NewPlayer();
		Do("click " + Right());
		Assert.Equal("5", Label("lbl").text);
		// 2.4 s is 120 steps and nothing is saved yet. The extra 0.1 s makes 125 steps, so saving
		// lands after more than 2.4 s and at most 2.5 s.
		Do("wait 2.4");
		Assert.Equal(0, PlayerPrefs.GetInt("1_score"));

		Do("wait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("1_score"));
		Assert.Equal(30, PlayerPrefs.GetInt("1_coin"));
		Assert.Equal(5, PlayerPrefs.GetInt("Best"));
		Assert.Equal(5, Quavetix.leaderScore);
		Assert.Equal(2, PlayerPrefs.GetInt("1_level"));
		Assert.Equal(2, PlayerPrefs.GetInt("0_level"));
		Assert.Equal(Main.orange + "+ 5", Label("score_b").text);
		Assert.False(PlayerPrefs.HasKey("1Btn1") || PlayerPrefs.HasKey("1Btn1_"));
	}

	[Fact]
	public void WrongAnswerTurnsRedAndTheTimerRunsOn(){
		NewPlayer();
		string[] wrong = Wrong();
		Do("click " + wrong[0]);
		// At 49 steps the wrong word is still white; the 50th step, 1 s, turns it red.
		Do("wait 0.98");
		Assert.Equal(Main._white, Label(wrong[0]).color);
		Do("wait 0.02");
		Assert.Equal(Main._red, Label(wrong[0]).color);
		Assert.Equal("00:29", Label("timer").text);

		Do("click " + wrong[1]);
		Assert.Equal("150", Label("remove_coins").text);
		Do("click " + wrong[2]);
		Assert.Equal("0", Label("remove_coins").text);
	}

	[Fact]
	public void TimerCountsDownAndTimesOutWithGradeTwo(){
		NewPlayer();
		// 5 s is 250 steps. After a further 15.1 s about 9.9 s remain and the colour has changed;
		// the last 10 s time the level out with grade 2.
		Do("wait 5");
		Assert.Equal("00:25", Label("timer").text);
		Assert.Equal(Main._white, Label("timer").color);
		Assert.Equal(25f, PlayerPrefs.GetFloat("1_time"), 2);
		Do("wait 15.1");
		Assert.Equal(new Color(1, 0.3f, 0.3f, 1), Label("timer").color);

		Do("wait 10");
		Assert.Equal("2", Label("lbl").text);
		Assert.Equal(2, PlayerPrefs.GetInt("1_score"));
		Assert.Equal(2, Main.level);
	}

	[Fact]
	public void NextReloadsTheGameLevelAtTheNewLevel(){
		NewPlayer();
		// next is inactive until the level is graded, so Example reports it instead of clicking.
		Assert.Equal("no active object: next", Do("click next"));
		Do("click " + Right());
		Do("wait 3");
		Do("click next");
		Assert.EndsWith("Уровень 2", Label("info").text);
		Assert.Equal(Row(baza.words, 2).OrderBy(w => w), Words().OrderBy(w => w));
	}

	[Fact]
	public void InterstitialIsRequestedAndShownEveryThirdOrFourthLevel(){
		NewPlayer();
		var shown = new System.Collections.Generic.List<int>();
		for(int level = 1; level <= 18; level++){
			// AdMob is rebuilt with each level load, so its counters start afresh. Each show must
			// match the requests made in that level before the answer.
			AdMob ad = GameObject.Find("AdMob").GetComponent<AdMob>();
			int requested = ad.requests;
			Do("click " + Right());
			Do("wait 3");
			Assert.Equal(requested, ad.shows);
			if(ad.shows > 0){
				shown.Add(level);
			}
			// from level 15 on, ads are off
			PlayerPrefs.SetInt("Ad", level >= 14 ? 1 : 0);
			Do("click next");
		}
		// At least three shows, gaps of 3 or 4 levels, and none once Ad is 1.
		Assert.True(shown.Count >= 3);
		Assert.All(shown.Zip(shown.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 3, 4));
		Assert.True(shown.Last() <= 14);
	}

	[Fact]
	public void BuySlidesThePanelInAndOut(){
		NewPlayer();
		Do("click buy");
		Do("click buy");
		// Panel_Buy is built without components, so these two tweens were added by the two clicks,
		// in order.
		TweenPosition[] tweens = GameObject.Find("Panel_Buy").GetComponents<TweenPosition>();
		Assert.Equal(0f, tweens[0].to.x);
		Assert.Equal(550f, tweens[1].to.x);
	}

	[Fact]
	public void OpenHintGradesTheLevelAndGoesOn(){
		NewPlayer();
		// The open hint grades 5 at once; after 2.5 s the level is saved and the game moves on to
		// level 2.
		Do("click open_coins");
		Assert.Equal("5", Label("lbl").text);
		Do("wait 2.5");
		Assert.Equal(5, PlayerPrefs.GetInt("1_score"));
		Assert.Equal(2, Main.level);
	}

	[Fact]
	public void FirstRunSetsInstallAdAndBestOnce(){
		Example.Start();
		Assert.Equal(new[] { 1, 0, 0 }, new[] { "install", "Ad", "Best" }.Select(PlayerPrefs.GetInt));
		PlayerPrefs.SetInt("Ad", 1);
		PlayerPrefs.SetInt("Best", 7);
		// install is already set, so Menu.Start doesn't call Main.install again, and Ad and Best
		// keep the values set here.
		Example.Start();
		Assert.Equal(new[] { 1, 1, 7 }, new[] { "install", "Ad", "Best" }.Select(PlayerPrefs.GetInt));
	}
}
