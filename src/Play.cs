/*
 * Drives one profile slot in the menu. It shows a saved profile's name, score, level and rating,
 * and lets the player name a new profile, delete one or start playing. The slot with id "0" shows
 * the profile played last, resolves that profile's real id through "0_id", and removes itself when
 * no such profile exists. Starting play copies the slot's values into Main, saves them and loads
 * scene 1.
 */
using UnityEngine;
using System.Linq;

public class Play : MonoBehaviour {
	
	//ID
	public string id;
	public string names = "Имя";
	public string status = string.Empty;
	public float rating;
	public int score;
	public int level = 1;
	public int Coin;
	
	float time = 3;
	
	public UILabel _name, _status, _rating, _level;
	public GameObject Delete;
	
	bool lvl = true;

	public GameObject Background;

	public AnimationCurve anim;
	
	//Цвета
	public Color[] _color;

	// Use this for initialization
	void Start () {
		// Every slot that passes this check destroys the object named informer.
		if(id=="0" & !PlayerPrefs.HasKey("0")){
			Destroy(gameObject);
		} else {
			Destroy(GameObject.Find("informer"));
		}

		if(id=="0"){
			Main._Play = gameObject;
		}
		
		// A slot with a named profile locks its name input, so only empty slots accept typing.
		if(PlayerPrefs.HasKey(id) & id!="0"){
			gameObject.GetComponent<ChatInput>().enabled = false;
			gameObject.GetComponent<UIInput>().enabled = false;
		}
		
		setContent();
		
		// The delete button appears only for saved profiles that score below the global best.
		if(PlayerPrefs.GetInt("Best")>score & PlayerPrefs.HasKey(id)){
			Delete.SetActive(true);
			OnTween(Delete,1);
		}
		// id must parse as a number. It staggers the slide-in, so slot "3" starts after 0.15
		// seconds.
		OnTweenPosition(gameObject,0.05f*float.Parse(id));
	}
	
	//Ждем клика
	void OnPress (bool isDown){
		if(!isDown & PlayerPrefs.HasKey(id)){
			onPlay();		
		}
	}

	//Устанавливыаем значения
	void setContent(){
		
		if(PlayerPrefs.HasKey(id)){
			string idd = id;
			
			// Slot "0" reads through the stored "0_id". The coin read below still uses the slot's
			// own id, which for slot "0" is the "0_coin" mirror written by Main.onSave.
			if(id=="0") { idd = PlayerPrefs.GetString("0_id");}
			
			score = PlayerPrefs.GetInt(idd+"_score");
			names = PlayerPrefs.GetString(idd);
			level = PlayerPrefs.GetInt(idd+"_level");
			
			Coin = PlayerPrefs.GetInt(id+"_coin");
		}
		
		_name.text = names;
		_level.text = Main.white+score.ToString();
		
		// Level 1 is treated as 2 to avoid a zero divisor: a score of 9 at level 3 gives 9/2 =
		// 4.5.
		int _lvl = level; if(_lvl==1) { _lvl = 2;}

		rating = score/(_lvl-1f);

		if(rating>4.91f){
			rating = 5;
		}
		
		//Задаем статус
		status = Main.setStatus(rating);
		
		_status.text = "Уровень "+level.ToString();
		_status.fontSize = 50;
		
		//Цвет рейтинга
		_rating.text = rating.ToString("0.0");

	}
	
	void onRemove(){
		Main.shadow.SetActive(true);
		Main.shadow.AddComponent<TweenAlpha>().from = 0;

		GameObject.Find("shadow_lbl").GetComponent<UILabel>().text = Main.orange+names+Main.white+"\n\n[sup]"+Main.txt;
		// Routes the confirmation button's message to this slot.
		GameObject.Find("shadow_btn").GetComponent<UIButtonMessage>().target = gameObject;
	}
	
	void Remove (){
		
		Delete.SetActive(false);
		
		_name.text = "Имя";
		_level.text = "1";
		score = 0;
		level = 1;
		rating = 0;
		Coin = 0;
		status = Main.setStatus(rating);
		_status.text = string.Empty;
		_rating.text = Main.setColor(rating)+rating.ToString("0.0");
		
		string idd = id;
		if(id=="0") { idd = PlayerPrefs.GetString("0_id");}
		
		PlayerPrefs.DeleteKey(idd);
		PlayerPrefs.DeleteKey(idd+"_level");
		PlayerPrefs.DeleteKey(idd+"_score");
		PlayerPrefs.DeleteKey(idd+"_time");
		PlayerPrefs.DeleteKey(idd+"_coin");

		PlayerPrefs.DeleteKey(idd+"Btn1");
		PlayerPrefs.DeleteKey(idd+"Btn2");
		PlayerPrefs.DeleteKey(idd+"Btn3");
		PlayerPrefs.DeleteKey(idd+"Btn4");

		PlayerPrefs.DeleteKey(idd+"Btn1_");
		PlayerPrefs.DeleteKey(idd+"Btn2_");
		PlayerPrefs.DeleteKey(idd+"Btn3_");
		PlayerPrefs.DeleteKey(idd+"Btn4_");

		PlayerPrefs.DeleteKey(idd+"happy");
		PlayerPrefs.DeleteKey(idd+"remove");
		PlayerPrefs.DeleteKey(idd+"open");

		PlayerPrefs.DeleteKey(idd+"d_1");
		PlayerPrefs.DeleteKey(idd+"d_2");
		PlayerPrefs.DeleteKey(idd+"d_3");
		PlayerPrefs.DeleteKey(idd+"d_4");
		
		// Deleting the profile played last also clears the "0" mirror and destroys slot "0".
		if(idd == PlayerPrefs.GetString("0_id")){
			PlayerPrefs.DeleteKey("0");
			PlayerPrefs.DeleteKey("0_id");
			PlayerPrefs.DeleteKey("0_level");
			PlayerPrefs.DeleteKey("0_score");
			PlayerPrefs.DeleteKey("0_time");
			PlayerPrefs.DeleteKey("0_coin");

			Destroy(Main._Play);
		}
		
		// Slot "0" reloads scene 0. Other slots reopen their name input for a new profile.
		if(id=="0") {
			Application.LoadLevel(0);
		} else {
			gameObject.GetComponent<ChatInput>().enabled = true;
			gameObject.GetComponent<UIInput>().enabled = true;
		}
		
	}
	
	void onPlay() {
		if(id=="0") { 
			Main.id = PlayerPrefs.GetString("0_id");
		} else {
			Main.id = id;
		}
		
		Main.status = status;
		Main.name = names;
		Main.rating = rating;
		Main.level = level;
		Main.score = score;
		Main.Coin = Coin;
		
		Main.onSave();
		
		Application.LoadLevel(1);
	}
	
	public void OnSave() {
		
		// An empty name is ignored. Otherwise the name is saved under the slot id and play starts.
		if(_name.text != string.Empty){
			
			names = _name.text;
			
			PlayerPrefs.SetString(id,names);
			
			gameObject.GetComponent<ChatInput>().enabled = false;
			gameObject.GetComponent<UIInput>().enabled = false;
			
			onPlay();
		}
	}
	
	public void OnTween(GameObject obj, float wait){
		TweenScale ts = obj.AddComponent<TweenScale>();
		
		// A delayed tween grows from 0.1 and an immediate one from 0.3, both up to 0.4.
		if(wait>0){
			ts.from = new Vector3(0.1f,0.1f,0.1f);
		} else {
			ts.from = new Vector3(0.3f,0.3f,0.3f);
		}
		
		ts.to = new Vector3(0.4f,0.4f,0.4f);
		ts.delay = wait;
		
		ts.animationCurve = anim;
	}

	public void OnTweenPosition(GameObject obj, float wait){
		TweenPosition ts = obj.AddComponent<TweenPosition>();

		// Snaps the object to x -180 while keeping y, then slides it to x 120.
		obj.transform.localPosition = new Vector3(-180,obj.transform.localPosition.y,0);

		ts.from = obj.transform.localPosition;
		ts.to = new Vector3(120,obj.transform.localPosition.y,0);
		
		
		
		ts.delay = wait;
		
		ts.animationCurve = anim;
	}
}
