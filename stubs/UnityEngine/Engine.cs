// Stand-in for the Unity engine's player loop, on the host's side: not Unity's code.
// The host registers a builder per level, loads a level, lets pending work finish without time
// passing (a level load, then Start) and lets game time pass in fixed steps of 0.02 s
// (pending work, FixedUpdate, due Invokes).
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal const float step = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static List<(MonoBehaviour target, string method, long due)> invokes = new List<(MonoBehaviour, string, long)>();
		static long tick;
		internal static int pending = -1;

		//Активные объекты загруженного уровня
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g.activeInHierarchy); } }

		public static void Register(int level, Action build){
			builders[level] = build;
		}

		public static void Load(int level){
			pending = level;
			Settle();
		}

		//Загрузка уровня, затем Start - без хода времени
		public static void Settle(){
			bool again = true;
			while(again){
				again = false;
				if(pending >= 0){
					int level = pending;
					pending = -1;
					foreach(GameObject g in objects.ToList()){
						Object.Destroy(g);
					}
					invokes.Clear();
					builders[level]();
				}
				foreach(Component c in Live()){
					if(!c.started && c.gameObject.alive){
						c.started = true;
						Call(c, "Start", null);
						again = true;
					}
				}
				again |= pending >= 0;
			}
		}

		public static void Pass(float seconds){
			for(int i = (int)Math.Round(seconds / step); i > 0; i--){
				Settle();
				foreach(Component c in Live()){
					Call(c, "FixedUpdate", null);
				}
				tick++;
				while(true){
					var due = invokes.Where(v => v.due <= tick).OrderBy(v => v.due).FirstOrDefault();
					if(due.target == null){
						break;
					}
					invokes.Remove(due);
					Call(due.target, due.method, null);
				}
			}
			Settle();
		}

		internal static void Schedule(MonoBehaviour target, string method, float time){
			invokes.Add((target, method, tick + (long)Math.Ceiling(time / step - 0.001)));
		}

		//Включённые компоненты активных объектов
		static List<Component> Live(){
			return Objects.SelectMany(g => g.components)
				.Where(c => !(c is Behaviour) || ((Behaviour)c).enabled).ToList();
		}

		//Метод без параметров или с одним; false, если его нет
		internal static bool Call(Component c, string method, object value){
			if(!c.gameObject.alive){
				return false;
			}
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if(m == null){
				return false;
			}
			try {
				m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { value } : null);
			} catch(TargetInvocationException e){
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
