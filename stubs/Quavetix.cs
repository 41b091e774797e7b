// Stand-in for Quavetix, the game's sounds and the phone's game services (achievements,
// leaderboard): plays and reports nothing, logs each call and keeps its last values.
using UnityEngine;

public class Quavetix {
	public static string music;
	public static int achivment, leaderScore, leaderBoard;

	public static void onMusic(string name){
		music = name;
		Debug.Log("Quavetix: onMusic " + name);
	}

	public static void OnAchivment(int level){
		achivment = level;
		Debug.Log("Quavetix: OnAchivment " + level);
	}

	public static void postScoreToLeaderBoard(int score, int board){
		leaderScore = score;
		leaderBoard = board;
		Debug.Log("Quavetix: postScoreToLeaderBoard " + score + " " + board);
	}
}
