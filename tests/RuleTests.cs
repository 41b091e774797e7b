/*
 * Calls Main's grading rules directly: Game.check against the button and hint keys in PlayerPrefs,
 * the rating bands of setStatus and setColor, and the rating label of a saved profile.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Scenes {

	[Fact]
	public void CheckTakesOnePerUsedButtonAddsRemoveAndCapsAtFive(){
		NewPlayer();
		Game game = GameObject.Find("Game").GetComponent<Game>();
		// With no keys the grade is 5. With all four buttons used it is 2, 1remove raises it to 3,
		// and 1open lifts it to the cap of 5.
		game.check();
		Assert.Equal(5f, Main._score);
		Assert.Equal("5", Label("lbl").text);
		for(int b = 1; b <= 4; b++){
			PlayerPrefs.SetInt("1Btn" + b, 1);
		}
		game.check();
		Assert.Equal(2f, Main._score);
		PlayerPrefs.SetInt("1remove", 1);
		game.check();
		Assert.Equal(3f, Main._score);
		PlayerPrefs.SetInt("1open", 1);
		game.check();
		Assert.Equal(5f, Main._score);
	}

	[Theory]
	[InlineData(4.5f, "Отличник", "[01D001]")]
	[InlineData(4.49f, "Хорошист", "[00CFFF]")]
	[InlineData(3.5f, "Хорошист", "[00CFFF]")]
	[InlineData(3.49f, "Троечник", "[B088BC]")]
	[InlineData(2.5f, "Троечник", "[B088BC]")]
	[InlineData(2.49f, "Двоечник", "[F90201]")]
	[InlineData(1.5f, "Двоечник", "[F90201]")]
	[InlineData(1.49f, "", "[F90201]")]
	public void StatusAndColourFollowTheRatingBands(float rating, string status, string color){
		// Each band's lower bound is inclusive: 4.5, 3.5, 2.5 and 1.5 open a band. Below 1.5 the
		// status is empty but the colour stays that of the lowest band.
		Assert.Equal(status, Main.setStatus(rating));
		Assert.Equal(color, Main.setColor(rating));
	}

	[Theory]
	[InlineData(1, 0, "")]
	[InlineData(1, 3, "5.0")]
	[InlineData(4, 9, "3.0")]
	public void RatingIsPointsPerFinishedLevel(int level, int score, string shown){
		Saved("1", "Анна", level, score, 0);
		Do("press 1");
		Assert.Equal(shown, Label("rating_lbl").text);
	}
}
