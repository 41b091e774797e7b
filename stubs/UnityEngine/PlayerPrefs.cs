// Stand-in for Unity's PlayerPrefs: typed values kept in memory; Save() writes them to
// PlayerPrefs.txt in the current directory, one line a key (key, type, value, tab-separated),
// and the first use reads that file where it exists.
using System.IO;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;

namespace UnityEngine {

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if(values == null){
					values = new Dictionary<string, object>();
					if(File.Exists(file)){
						foreach(string line in File.ReadAllLines(file)){
							string[] p = line.Split('\t', 3);
							if(p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
							else if(p[1] == "float") values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
							else values[p[0]] = p[2];
						}
					}
				}
				return values;
			}
		}

		static T Get<T>(string key, T missing){
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		public static int GetInt(string key){ return Get(key, 0); }
		public static float GetFloat(string key){ return Get(key, 0f); }
		public static string GetString(string key){ return Get(key, ""); }
		public static void SetInt(string key, int value){ Values[key] = value; }
		public static void SetFloat(string key, float value){ Values[key] = value; }
		public static void SetString(string key, string value){ Values[key] = value; }
		public static bool HasKey(string key){ return Values.ContainsKey(key); }
		public static void DeleteKey(string key){ Values.Remove(key); }
		public static void DeleteAll(){ Values.Clear(); }

		public static void Save(){
			File.WriteAllLines(file, Values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string")
				+ "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", v.Value)));
		}
	}
}
