// Stand-ins for the parts of Unity that reach the device, sound and physics. Nothing here is rebuilt:
// the console stands for the log, the speaker and the Android device, and bodies do not move.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static RuntimePlatform platform => RuntimePlatform.Android;
	}

	public enum RuntimePlatform { Android }

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("device: vibrate"); }
	}

	// The Android device: every call prints what the device was asked.
	public class AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaObject(string name) { this.name = name; }

		public T GetStatic<T>(string fieldName) => Make<T>(name + "." + fieldName);

		public void Call(string methodName, params object[] args) { Ask(methodName, args); }

		public T Call<T>(string methodName, params object[] args) => Make<T>(Ask(methodName, args));

		static string Ask(string methodName, object[] args)
		{
			string line = string.Join(" ", args.Select(a => a is Array list ? string.Join(",", list.Cast<object>()) : a).Prepend(methodName));
			Console.WriteLine("device: " + line);
			return line;
		}

		static T Make<T>(string objectName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(objectName) : default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// The speaker: a played clip prints its name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip?.name); }
	}

	// Physics is not simulated: force and torque are taken and nothing moves.
	public class Rigidbody2D : Component
	{
		public void AddForce(Vector2 force) { }
		public void AddTorque(float torque) { }
	}

	public class PolygonCollider2D : Behaviour
	{
		public Vector2[] points = new Vector2[0];

		// Point-in-polygon test with the points placed where the collider's transform is in the world.
		public bool OverlapPoint(Vector2 point)
		{
			Vector3 o = transform.position, s = transform.lossyScale;
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
			{
				float xi = o.x + s.x * points[i].x, yi = o.y + s.y * points[i].y;
				float xj = o.x + s.x * points[j].x, yj = o.y + s.y * points[j].y;
				if ((yi > point.y) != (yj > point.y) && point.x < (xj - xi) * (point.y - yi) / (yj - yi) + xi) inside = !inside;
			}
			return inside;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

// Namespaces the scripts name in using lines; they use nothing from them.
namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
