// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass, AndroidJavaObject). On a phone
// the Java side is the 360 and Baidu SDKs: log-in, payment and statistics, which are billing and
// sign-in services. Here each call is only printed and nothing answers: no payment is ever made.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("android: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}
	}
}
