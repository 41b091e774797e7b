// The example: a console program doing the engine's part and no more. It builds the levels'
// objects (the scenes), loads the menu, then reads commands from standard input, one a line:
//   show, type CARD TEXT, press OBJECT, click OBJECT, wait SECONDS
// After each command the engine finishes its pending work; at the end PlayerPrefs are saved.
using System;
using System.Linq;
using System.Globalization;
using UnityEngine;

public static class Example {

	public static void Main(){
		Start();
		string line;
		while((line = Console.ReadLine()) != null){
			string output = Do(line);
			if(output != ""){
				Console.WriteLine(output);
			}
		}
		PlayerPrefs.Save();
	}

	public static void Start(){
		Engine.Register(0, BuildMenu);
		Engine.Register(1, BuildGame);
		Engine.Load(0);
	}

	public static string Do(string line){
		string output = Command(line.Trim());
		Engine.Settle();
		return output;
	}

	static string Command(string line){
		string[] w = line.Split(' ', 3);
		string arg = w.Length > 1 ? w[1] : "";
		float seconds;
		if(line == "show"){
			return string.Join("\n", Engine.Objects.Select(g => g.GetComponent<UILabel>()).Where(l => l != null)
				.Select(l => l.gameObject.name + ": \"" + l.text.Replace("\n", "\\n") + "\" " + l.color));
		}
		if(w[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)){
			Engine.Pass(seconds);
			return "";
		}
		if(w[0] != "type" && w[0] != "press" && w[0] != "click"){
			return "unknown command: " + line;
		}
		GameObject go = GameObject.Find(arg);
		if(go == null){
			return "no active object: " + arg;
		}
		if(w[0] == "type"){
			//Как поле ввода NGUI: текст в надпись имени, затем OnSave карточке
			UIInput input = go.GetComponent<UIInput>();
			if(input == null){
				return "not a card: " + arg;
			}
			if(input.enabled){
				input.label.text = w.Length > 2 ? w[2] : "";
				go.SendMessage("OnSave");
			}
		} else if(w[0] == "press"){
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		} else {
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
		return "";
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged"){
		GameObject go = new GameObject(name);
		go.tag = tag;
		if(parent != null){
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static UILabel Label(string name, GameObject parent = null, string tag = "Untagged"){
		return Make(name, parent, tag).AddComponent<UILabel>();
	}

	//Уровень 0: карточки профилей "0"-"3" и окно удаления
	static void BuildMenu(){
		Make("informer");
		for(int i = 0; i < 4; i++){
			string id = i.ToString();
			GameObject card = Make(id);
			Play play = card.AddComponent<Play>();
			play.id = id;
			play._name = Label("name" + id, card);
			play._status = Label("status" + id, card);
			play._rating = Label("rating" + id, card);
			play._level = Label("level" + id, card);
			play.Delete = Make("delete" + id, card);
			play.Delete.SetActive(false);
			play.anim = new AnimationCurve();
			UIButtonMessage remove = play.Delete.AddComponent<UIButtonMessage>();
			remove.target = card;
			remove.functionName = "onRemove";
			card.AddComponent<UIInput>().label = play._name;
			card.AddComponent<ChatInput>();
		}
		GameObject shadow = Make("shadow");
		shadow.AddComponent<Menu>();
		Label("shadow_lbl", shadow);
		Make("shadow_btn", shadow).AddComponent<UIButtonMessage>().functionName = "Remove";
	}

	//Уровень 1: игра. Итог уровня (score_b, coin_b, word, next) лежит на "bg"
	static void BuildGame(){
		GameObject game = Make("Game");
		game.AddComponent<Game>();
		game.AddComponent<Timer>().timer = Label("timer", null, "menu");
		GameObject bg = Make("bg");
		Label("score_b", bg);
		Label("coin_b", bg);
		Label("word", bg);
		Make("next", bg).AddComponent<Button>();
		Label("info");
		Label("happy_coins", null, "menu");
		//подсказка "открыть слово": кнопка с ценой шлёт Open объекту Game
		UIButtonMessage open = Label("open_coins", null, "menu").gameObject.AddComponent<UIButtonMessage>();
		open.target = game;
		open.functionName = "Open";
		Label("remove_coins", null, "menu");
		for(int i = 1; i < 5; i++){
			Make("d_" + i);
			Label("num" + i, null, "num");
			Label("w" + i, null, "menu").gameObject.AddComponent<Button>();
		}
		Make("Finish");
		Label("lbl").gameObject.AddComponent<Lbl>();
		Make("AdMob").AddComponent<AdMob>();
		Label("score_lbl");
		Label("coin_lbl");
		Label("rating_lbl");
		Make("Panel_Buy");
		Make("buy").AddComponent<Button>();
	}
}
