/*
 * Holds the game's shared state in static fields and the routines that load a profile from
 * PlayerPrefs, lay out a level's four word buttons, grade a pressed button and save progress.
 * Profile data is stored under keys prefixed by the player id. onSave copies the current profile
 * into keys prefixed "0", and Play picks its profile through "0_id". The helpers that update
 * labels find them by name, so those objects must exist in the open scene. Timer counts down only
 * while Game is true: Play sets it and checkWord clears it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

public class Main : MonoBehaviour {
	
	public static string language = "RU";
	public static string id;
	public static string name;
	public static string status;
	public static float rating;
	public static int level;
	public static int score;

	public static int Coin = 500; //Монеты
	public static int price_happy = 120; //Цена фокуса
	public static int price_open = 450; //Цена подсказки
	public static int price_remove = 150; //Цена подсказки

	public static string txt = "Вы точно хотите удалить все свои данные безвозвратно?";

	public static GameObject bg;
	public static GameObject _Finish;
	public static GameObject _Play;
	public static GameObject _Game;
	public static GameObject shadow;
	//Сообщения
	public static UILabel info;

	//Таймер
	public static float timer = 0;

	//Количество знаков
	public static float _score = 0;

	public static bool play = false;
	public static bool menu = false;
	public static bool panel_buy = false;

	//Цвета
	public static string red = "[F90201]";
	public static string green = "[01D001]";
	public static string purple = "[B088BC]";
	public static string blue = "[00CFFF]";
	public static string white = "[FFFFFF]";
	public static string orange = "[FEC900]";

	//Цвета
	public static Color _red = new Color(0.9764f,0.0784f,0.039f,1);
	public static Color _green = new Color(0.039f,0.8156f,0.039f,1);
	public static Color _purple = new Color(0.6862f,0.5294f,0.7372f,1);
	public static Color _blue = new Color(0,0.8117f,1,1);
	public static Color _white = new Color(1,1,1,1);
	public static GameObject w_bg;

	//Звуки
	public static bool Game = false;
	public static bool sound = true;

	public static int baza_Length = 0;
	/// <summary>
	/// Word lookup is split over two tables. Levels up to 3000 index baza directly, and higher
	/// levels are shifted down, so level 3200 reads row 200 of baza1. Column s picks one word of
	/// that level.
	/// </summary>
	public static string basa(int l, int s){
		if(l<=3000){
			return baza.words[l,s];
		}
		return baza1.words[l-3000,s];
	}

	public static void Play(){
		Quavetix.onMusic("onNew");
	
		panel_buy = false;
		bg = GameObject.Find("bg");
		bg.SetActive(false);
		id = PlayerPrefs.GetString("0_id");
		name = PlayerPrefs.GetString(id);
		score = PlayerPrefs.GetInt(id+"_score");
		level = PlayerPrefs.GetInt(id+"_level");
		timer = PlayerPrefs.GetFloat(id+"_time");

		Coin = PlayerPrefs.GetInt(id+"_coin");
	
		// Average score per completed level: a score of 12 at level 4 gives 12/3 = 4.0. Anything
		// above 4.91 is shown as a flat 5.
		rating = score/(level-1f);

		if(rating>4.91f){
			rating = 5;
		}

		Debug.Log(rating);

		Quavetix.OnAchivment(level);

		Debug.Log(score+"/"+level+"="+rating);
		
		info = GameObject.Find("info").GetComponent<UILabel>();

		// The key id+"happy" marks this hint as bought. Without it the price is shown. With it,
		// the saved vertical scales of d_1 to d_4 are restored and the "num" labels are made
		// visible.
		if(!PlayerPrefs.HasKey(id+"happy")){
			GameObject.Find("happy_coins").GetComponent<UILabel>().text = price_happy.ToString();
		} else {
			GameObject.Find("d_1").transform.localScale = new Vector3(1,PlayerPrefs.GetInt(id+"d_1"),1);
			GameObject.Find("d_2").transform.localScale = new Vector3(1,PlayerPrefs.GetInt(id+"d_2"),1);
			GameObject.Find("d_3").transform.localScale = new Vector3(1,PlayerPrefs.GetInt(id+"d_3"),1);
			GameObject.Find("d_4").transform.localScale = new Vector3(1,PlayerPrefs.GetInt(id+"d_4"),1);

			GameObject[] num = GameObject.FindGameObjectsWithTag("num");
			foreach(GameObject n in num){
				n.GetComponent<UILabel>().alpha = 1;
			}
		}

		if(!PlayerPrefs.HasKey(id+"open")){
			GameObject.Find("open_coins").GetComponent<UILabel>().text = price_open.ToString();
		}

		// The remove hint keeps its price label until the stored count reaches 3.
		if(PlayerPrefs.GetInt(id+"remove")<3){
			GameObject.Find("remove_coins").GetComponent<UILabel>().text = price_remove.ToString();
		}

		info.text = purple + name + "  -  " + orange + "Уровень " + level.ToString();

		//Отключем конец 
		_Finish = GameObject.Find("Finish");
		_Finish.SetActive(false);

		CoinUp();
		ScoreUp();
		LevelUp();

		baza_Length = 3500;

		Debug.Log(baza_Length);

		// Levels above 3500 get the finish screen instead of a board.
		if(level>baza_Length) {
			Finish();
		} else {
			Game = true;
			
			//Инициализация генератора слов
			ArrayList words = new ArrayList();
			
			// Columns 1 to 4 of the level's row are the four candidate words.
			for(int q=1; q<5; q++){
				words.Add(basa(level,q));
			}
			
			for(int e=1; e<5; e++){
				
				// The word for button e is stored under id+"Btn"+e+"_" the first time it is drawn,
				// so reloading the level keeps the same order. Each drawn word is removed from the
				// list so later fresh draws do not repeat it.
				if(PlayerPrefs.HasKey(id+"Btn"+e+"_")){
					GameObject.Find("w"+e.ToString()).GetComponent<UILabel>().text = PlayerPrefs.GetString(id+"Btn"+e+"_");
				} else{
					int n = UnityEngine.Random.Range(0,words.Count);
					PlayerPrefs.SetString(id+"Btn"+e+"_",(string)words[n]);
					GameObject.Find("w"+e.ToString()).GetComponent<UILabel>().text = (string)words[n];
					words.RemoveAt(n);
				}
			}
		}
	}

	public static void Finish(){
		
		GameObject[] menu = GameObject.FindGameObjectsWithTag("menu");
		foreach(GameObject n in menu){
			n.SetActive(false);
		}

		_Finish.SetActive(true);
	}

	//Проверяем слово и удаляем кнопку
	public static void checkWord(string n){
		// Clearing Game stops the countdown in Timer.
		Game = false;
		
		// Marks the pressed button as used under id+"BtnN". Names other than w1 to w4 store
		// nothing.
		if(n == "w1"){
			PlayerPrefs.SetInt(id+"Btn1",1);
		} 
		
		if(n == "w2"){
			PlayerPrefs.SetInt(id+"Btn2",1);
		} 
		
		if(n == "w3"){
			PlayerPrefs.SetInt(id+"Btn3",1);
		} 
		
		if(n == "w4"){
			PlayerPrefs.SetInt(id+"Btn4",1);
		} 

		w_bg = GameObject.Find(n);

		TweenColor tm = w_bg.AddComponent<TweenColor>();
		tm.style = UITweener.Style.PingPong;
		tm.from = _red;
		tm.to = _green;
		tm.duration = 0.5f;
		
		// Column 1 holds the correct word. The pressed label is compared with it, and _Game, which
		// must already be assigned, receives Good or Bad.
		if(basa(level,1) == GameObject.Find(n).GetComponent<UILabel>().text){
			_Game.SendMessage("Good");
		} else{
			_Game.SendMessage("Bad");	
		}
	}

	//Задаем статус
	public static string setStatus(float r){
		// Bands are half-open: 4.5 and up, 3.5 to under 4.5, 2.5 to under 3.5, and 1.5 to under
		// 2.5. Anything lower, including NaN, returns an empty string.
		if(r>=4.5f){
			return "Отличник";
		} else if(r<4.5f & r>=3.5f){
			return "Хорошист";	
		} else if(r<3.5f & r>=2.5f){
			return "Троечник";	
		} else if(r<2.5f & r>=1.5f){
			return "Двоечник";	
		} else {
			return string.Empty;
		}
	}

	//Устанавливаем цвет
	public static string setColor(float r){
		// Uses the same bands as setStatus, but everything under 2.5 is red.
		if(r>=4.5f){
			return Main.green;
		} else if(r<4.5f & r>=3.5f){
			return Main.blue;	
		} else if(r<3.5f & r>=2.5f){
			return Main.purple;	
		} else {
			return Main.red;
		}
	}
	
	//Сохранение прогресса
	public static void onSave(){
		//Сохраняем
		PlayerPrefs.SetInt(id+"_level",level);
		PlayerPrefs.SetInt(id+"_score",score);
		PlayerPrefs.SetInt(id+"_coin",Coin);
		
		//Зануляем время
		if(level==1) {
			// A profile at level 1 gets a fresh 30 second clock.
			PlayerPrefs.SetFloat(id+"_time",30);
		}
		
		// Mirrors the current profile into the "0" keys that Play and the slot with id "0" read
		// back.
		PlayerPrefs.SetString("0",name);
		PlayerPrefs.SetString("0_id",id);
		PlayerPrefs.SetInt("0_level",level);
		PlayerPrefs.SetInt("0_score",score);
		PlayerPrefs.SetInt("0_coin",Coin);
	}

	//Добавляем уровень
	public static void LevelAdd(){
		level+=1;

		PlayerPrefs.SetInt(id+"_level",level);
		// Resets the stored clock so the next level starts with 30 seconds.
		PlayerPrefs.SetFloat(id+"_time",30);
	}
	
	//Обновляем уровень
	public static void LevelUp() {
		//Обновляем показатели
		if (rating>0){
			// A rating of 0 leaves the label unchanged.
			GameObject.Find("rating_lbl").GetComponent<UILabel>().text = rating.ToString("0.0");
		}
	}

	//Добавляем очки
	public static void ScoreAdd(int AddScore){
		score+= AddScore;

		PlayerPrefs.SetInt(id+"_score",score);
		
		ScoreUp();
	}
	
	//Обновляем очки
	public static void ScoreUp() {
		//Обновляем показатели
		GameObject.Find("score_lbl").GetComponent<UILabel>().text = Main.score.ToString();
	}

	public static void install () {
		PlayerPrefs.SetInt("install",1);
		PlayerPrefs.SetInt("Ad",0);
		PlayerPrefs.SetInt("Best",0);
	}
	
	//Лучший результат
	public static void checkBest () {
		// Best is a single value shared by all profiles. The score is posted to the leaderboard
		// even when it is not a new best.
		if(PlayerPrefs.GetInt("Best")<score) {
			PlayerPrefs.SetInt("Best",score);
		}

		Quavetix.postScoreToLeaderBoard(score,1);
	}

	public static void onPanel_Buy(){
		GameObject obj = GameObject.Find("Panel_Buy");
		TweenPosition tm = obj.AddComponent<TweenPosition>();
		tm.from = obj.transform.localPosition;
		// Toggles the panel between x 0 (open) and x 550 (closed), always starting from its
		// current position. Each call adds another TweenPosition component.
		if(Main.panel_buy==true){
			Main.panel_buy = false;
			tm.to = new Vector3(550,-60,0);
		} else {
			Main.panel_buy = true;
			tm.to = new Vector3(0,-60,0);
		}
		tm.duration = 0.5f;
	}

	public static void CoinAdd(int AddCoin){
		Coin+= AddCoin;

		// Coins are saved under the id stored in "0_id", which onSave sets to the current id.
		PlayerPrefs.SetInt(PlayerPrefs.GetString("0_id")+"_coin",Coin);
		
		CoinUp();
	}
	
	public static void CoinUp() {
		GameObject.Find("coin_lbl").GetComponent<UILabel>().text = Main.Coin.ToString();
	}
}
