/*
 * Handles what happens after a round is answered, with Good, Open and Bad as entry points that
 * schedule follow-up work through Invoke. Good and Bad recolor the word label after one second via
 * onStop, which picks red or green from Main.Game. Good and Open grade the round with check and
 * then advance with nextLevel 2.5 seconds later. Per-level hint state lives in PlayerPrefs under
 * keys prefixed by Main.id: check reads it and nextLevel deletes it. A static counter paces
 * interstitial ads across Game instances.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	
	private UILabel wordLabel;
	private int rand;
	private int score = 6;
	
	void Start () {
		Main.Play();
		//перезагрузка main
		Main._Game = gameObject;
		
		// Integer Random.Range excludes the max, so rand is 3 or 4. The ad is requested once the
		// counter reaches it and shown in nextLevel under the same test.
		rand = Random.Range(3, 5);
		if (AdmobCounter >= rand && PlayerPrefs.GetInt("Ad") != 1)
		{
			GameObject.Find("AdMob").GetComponent<AdMob>().RequestInterstitial();
		}
	}
	
	public void Good(){
		wordLabel = Main.w_bg.GetComponent<UILabel>();
		
		check();
		
		Invoke("nextLevel", 2.5f);
		Invoke("onStop", 1.0f);
	}
	
	public void Open(){
		check();
		Invoke("nextLevel", 2.5f);
	}
	
	public void Bad(){
		wordLabel = Main.w_bg.GetComponent<UILabel>();
		// Marks the round as lost so the onStop scheduled below plays the wrong sound and uses
		// red.
		Main.Game = true;
		Invoke("onStop", 1.0f);
		
		//кнопки 
		int btn = 0;
		if (PlayerPrefs.HasKey(Main.id + "Btn1")) {btn++;}
		if (PlayerPrefs.HasKey(Main.id + "Btn2")) {btn++;}
		if (PlayerPrefs.HasKey(Main.id + "Btn3")) {btn++;}
		if (PlayerPrefs.HasKey(Main.id + "Btn4")) {btn++;}
		
		// Only exactly three of the four button keys being set empties the remove_coins label.
		if (btn == 3 ) {
			GameObject.Find("remove_coins").GetComponent<UILabel>().text = "0";
		}
	}
	
	/// <summary>
	/// Static, so it keeps counting completed levels across Game instances.
	/// </summary>
	static int AdmobCounter = 0;
	
	public void onStop(){
		Main.w_bg.GetComponent<TweenColor>().enabled = false;
		
		if (Main.Game) {
			Quavetix.onMusic ("onWrong");
			wordLabel.color = Main._red;
		}else{
			Quavetix.onMusic ("onWin");
			wordLabel.color = Main._green;
		}
	}
	
	public void check(){
		// Example: two button keys and remove 0 give 6-2=4. No keys give 6, which is capped to 5.
		// An open key forces 5 whatever the count.
		score = 6;
		//открытые кнопки ответов
		if (PlayerPrefs.HasKey(Main.id + "Btn1")) {score--;}
		if (PlayerPrefs.HasKey(Main.id + "Btn2")) {score--;}
		if (PlayerPrefs.HasKey(Main.id + "Btn3")) {score--;}
		if (PlayerPrefs.HasKey(Main.id + "Btn4")) {score--;}
		//подсказка на остаавшиеся буквы
		score = score + PlayerPrefs.GetInt (Main.id + "remove");
		
		//одно открытое слово за уровень, + проверка на логику 
		if (score >5 || PlayerPrefs.HasKey(Main.id + "open")) {
			score = 5; 
		} 
		
		Main._score = score;
		GameObject.Find("lbl").SendMessage("SetLabel");
	}
		
	public void nextLevel(){
		
		// The keys deleted below are the ones check reads, so the next level's grade starts fresh.
		Quavetix.OnAchivment(Main.level);
		
		Main.info.text = "Уровень " + Main.level.ToString();
		Main.info.alpha = 0.5f;
		
		//удаление ключей kn
		PlayerPrefs.DeleteKey(Main.id + "Btn1");
		PlayerPrefs.DeleteKey(Main.id + "Btn2");
		PlayerPrefs.DeleteKey(Main.id + "Btn3");
		PlayerPrefs.DeleteKey(Main.id + "Btn4");
		
		PlayerPrefs.DeleteKey(Main.id + "happy");
		
		PlayerPrefs.DeleteKey(Main.id + "remove");
		PlayerPrefs.DeleteKey(Main.id + "open");
		
		//удаление ключей lb
		PlayerPrefs.DeleteKey(Main.id + "d_1");
		PlayerPrefs.DeleteKey(Main.id + "d_2");
		PlayerPrefs.DeleteKey(Main.id + "d_3");
		PlayerPrefs.DeleteKey(Main.id + "d_4");
		
		PlayerPrefs.DeleteKey(Main.id + "Btn1_");
		PlayerPrefs.DeleteKey(Main.id + "Btn2_");
		PlayerPrefs.DeleteKey(Main.id + "Btn3_");
		PlayerPrefs.DeleteKey(Main.id + "Btn4_");
		
		Quavetix.onMusic ("onComplet");
		int coin = 30;
		
		Main.bg.SetActive(true);
		
		// score is the grade that check set: Good, Open and the timeout call check before nextLevel.
		Main.ScoreAdd(score);
		Main.ScoreUp();
		Main.checkBest();
		
		Main.CoinAdd(coin);
		Main.CoinUp();
		
		GameObject[] gObjects = GameObject.FindGameObjectsWithTag("menu");
		foreach (GameObject obj in gObjects) {
			obj.SetActive (false);
		}
		
		GameObject.Find("score_b").GetComponent<UILabel>().text = Main.orange + "+ " + score.ToString();
		GameObject.Find("coin_b").GetComponent<UILabel>().text = Main.orange + "+ " + coin.ToString();
		
		//анимация упавшего блока
		GameObject word = GameObject.Find("word");
		word.GetComponent<UILabel>().text = Main.basa(Main.level, 1);
        // Slides the word label from this object's local position to (0, 60, 0) over 2 seconds.
        coTween(word, 2f, gameObject.transform.localPosition, new Vector3(0, 60, 0), 0);
		
		Main.LevelAdd();
		Main.onSave();
		
		// Resetting and then incrementing leaves the counter at 1 after an ad is shown.
		if (AdmobCounter >= rand && PlayerPrefs.GetInt("Ad") != 1)
		{
			AdmobCounter = 0;
			GameObject.Find("AdMob").GetComponent<AdMob>().ShowInterstitial();
		}
		    AdmobCounter = AdmobCounter + 1;
	}
	
	public void coTween(GameObject Obj, float time, Vector3 fromPos, Vector3 toPos, float wait){
		// Each call adds a new TweenPosition rather than reusing one, and it starts after wait
		// seconds.
		TweenPosition tween = Obj.AddComponent<TweenPosition>();
		tween.from = fromPos;
		tween.to = toPos;
		tween.delay = wait;
		tween.duration = time;
	}
}
