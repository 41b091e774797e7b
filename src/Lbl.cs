using UnityEngine;

//Оценка за уровень на "lbl"
public class Lbl : MonoBehaviour {
	
	void SetLabel(){
		GetComponent<UILabel>().text = Main._score.ToString();
	}
}
