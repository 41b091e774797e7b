using UnityEngine;

public class Timer : MonoBehaviour {

	public UILabel timer;

	void FixedUpdate () {
		if(Main.timer>0 & Main.Game){
			Main.timer -= Time.deltaTime;

			// 25.3 seconds shows as "00:25", 75.3 as "01:15".
			int t = (int)(Main.timer+0.5f);
			timer.text = (t/60).ToString("00")+":"+(t%60).ToString("00");

			if(Main.timer<10){
				timer.color = new Color(1,0.3f,0.3f,1);
			}

			// Saved every step so a reopened level resumes the remaining time.
			PlayerPrefs.SetFloat(Main.id+"_time", Main.timer);

			if(Main.timer<=0){
				// On timeout all four buttons are marked used and graded before the level advances.
				PlayerPrefs.SetInt(Main.id+"Btn1",1);
				PlayerPrefs.SetInt(Main.id+"Btn2",1);
				PlayerPrefs.SetInt(Main.id+"Btn3",1);
				PlayerPrefs.SetInt(Main.id+"Btn4",1);
				Main._Game.SendMessage("check");
				Main._Game.SendMessage("nextLevel");
			}
		}
	}
}
