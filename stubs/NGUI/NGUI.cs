// Stand-in for NGUI, a UI library sold in an asset store, and its example script ChatInput:
// not NGUI's code. It holds the fields that the scripts set; the tweens don't animate (there is
// no renderer), and UIButtonMessage's OnClick sends functionName to target.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = new Color(1, 1, 1, 1);
	public float alpha = 1;
	public int fontSize;
}

//Поле ввода: label - надпись, в которую вводится текст
public class UIInput : MonoBehaviour {
	public UILabel label;
}

public class ChatInput : MonoBehaviour {}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick(){
		target.SendMessage(functionName);
	}
}

public class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float delay;
	public float duration = 1;
	public AnimationCurve animationCurve;
}

public class TweenColor : UITweener {
	public Color from, to;
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
}

public class TweenScale : UITweener {
	public Vector3 from, to;
}

public class TweenAlpha : UITweener {
	public float from, to = 1;
}
