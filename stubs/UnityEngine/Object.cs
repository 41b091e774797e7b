// Stand-in for Unity's engine (UnityEngine): the object and component classes the scripts use.
// Not Unity's code; Engine.cs runs the messages (Start, FixedUpdate, Invoke, SendMessage).
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		//Объект уничтожается с дочерними и больше не получает сообщений; Destroy(null) ничего не делает
		public static void Destroy(Object obj){
			GameObject go = obj as GameObject;
			if(go != null){
				foreach(GameObject g in Engine.objects.Where(g => g.transform.IsChildOf(go.transform)).ToList()){
					g.destroyed = true;
					Engine.objects.Remove(g);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time){
			Engine.Schedule(this, methodName, time);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public bool IsChildOf(Transform t){
			return this == t || (parent != null && parent.IsChildOf(t));
		}
	}
}
