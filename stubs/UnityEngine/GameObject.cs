// Stand-in for Unity's engine (UnityEngine): GameObject, the scene's objects.
// Find and FindGameObjectsWithTag see only the active, not destroyed objects of the loaded level;
// an object is active when it and its parents are.
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool alive { get { return activeInHierarchy && !destroyed; } }

		public GameObject(string name){
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public static GameObject Find(string name){
			return Engine.Objects.FirstOrDefault(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag){
			return Engine.Objects.Where(g => g.tag == tag).ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		//Вызывает метод у каждого компонента, у которого он есть; без получателя - исключение.
		//Неактивный или уничтоженный объект сообщений не получает
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver){
			if(!alive){
				return;
			}
			bool received = false;
			foreach(Component c in components.ToList()){
				received |= Engine.Call(c, methodName, value);
			}
			if(!received && options == SendMessageOptions.RequireReceiver){
				throw new System.MissingMethodException(name, methodName);
			}
		}
	}
}
