// Stand-in for Unity's engine (UnityEngine): the value types and static helpers the scripts use.
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public class AnimationCurve {}

	public static class Random {
		static System.Random random = new System.Random();

		//max не входит
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Time {
		//Шаг FixedUpdate
		public static float deltaTime = Engine.step;
	}

	public static class Application {
		//Уровень загружается, когда кончается текущий вызов движка
		public static void LoadLevel(int index){
			Engine.pending = index;
		}
	}
}
