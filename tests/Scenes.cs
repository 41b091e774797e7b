using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with empty PlayerPrefs and drives the example's scenes as a player would
public abstract class Scenes {

	protected Scenes(){
		PlayerPrefs.DeleteAll();
	}

	protected static string Do(string line){
		return Example.Do(line);
	}

	protected static UILabel Label(string name){
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	protected static string[] Words(){
		return Enumerable.Range(1, 4).Select(i => Label("w" + i).text).ToArray();
	}

	// the answer buttons showing the level's right word, or the other three
	protected static string Right(){
		return "w" + (System.Array.IndexOf(Words(), Main.basa(Main.level, 1)) + 1);
	}

	protected static string[] Wrong(){
		return Enumerable.Range(1, 4).Select(i => "w" + i).Where(w => w != Right()).ToArray();
	}

	// a new player types a name into card 1 and the game level opens
	protected static void NewPlayer(){
		Example.Start();
		Do("type 1 Анна");
	}

	// a profile as the game saves it, last played; the menu is then loaded
	protected static void Saved(string id, string name, int level, int score, int coin){
		PlayerPrefs.SetString(id, name);
		Main.id = id; Main.name = name; Main.level = level; Main.score = score; Main.Coin = coin;
		Main.onSave();
		PlayerPrefs.SetFloat(id + "_time", 30);
		Example.Start();
	}
}
