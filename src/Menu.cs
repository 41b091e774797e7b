using UnityEngine;

//Меню: первый запуск и окно удаления
public class Menu : MonoBehaviour {
	
	void Start () {
		if(!PlayerPrefs.HasKey("install")){
			Main.install();
		}
		
		//Окно удаления скрыто, пока его не откроет Play.onRemove
		Main.shadow = GameObject.Find("shadow");
		Main.shadow.SetActive(false);
	}
}
