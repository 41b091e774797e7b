using UnityEngine;

//Кнопки уровня: слова w1-w4, "buy" и "next"
public class Button : MonoBehaviour {
	
	void OnClick(){
		if(gameObject.name == "buy"){
			Main.onPanel_Buy();
		} else if(gameObject.name == "next"){
			//Уровень игры загружается заново для каждого уровня
			Application.LoadLevel(1);
		} else {
			Main.checkWord(gameObject.name);
		}
	}
}
