// Stand-in for Unity's Java bridge. There is no Java VM here: each Java class is a small C# class of the device
// stand-in (AndroidDevice.cs), and a call reaches the C# method of that name, on a proxy too, public or not.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal object obj;
		internal Type type;

		internal AndroidJavaObject()
		{
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			type = AndroidStandIn.Device.classes[className];
			obj = Activator.CreateInstance(type, Arguments(type.GetConstructors()[0], args));
		}

		internal static AndroidJavaObject Wrap(object obj)
		{
			return obj == null ? null : new AndroidJavaObject { obj = obj, type = obj.GetType() };
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(methodName, args));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Result<T>(Invoke(methodName, args));
		}

		public T GetStatic<T>(string fieldName)
		{
			return Result<T>(type.GetField(fieldName).GetValue(null));
		}

		public IntPtr GetRawObject()
		{
			return obj == null ? IntPtr.Zero : new IntPtr(RuntimeHelpers.GetHashCode(obj) | 1);
		}

		public void Dispose()
		{
		}

		object Invoke(string methodName, object[] args)
		{
			MethodInfo method = Object.FindMethod(type, methodName, args.Length);
			if (method == null)
				throw new MissingMethodException(type.Name, methodName);
			return Object.Invoke(method, method.IsStatic ? null : obj, Arguments(method, args));
		}

		// Java objects pass as themselves; a parameter of the bridge's own type gets them wrapped again.
		static object[] Arguments(MethodBase method, object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				object value = args[i] is AndroidJavaObject ? ((AndroidJavaObject)args[i]).obj : args[i];
				values[i] = parameters[i].ParameterType == typeof(AndroidJavaObject) ? Wrap(value) : value;
			}
			return values;
		}

		static T Result<T>(object result)
		{
			if (result == null)
				return default(T);
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)Wrap(result);
			return (T)Convert.ChangeType(result, typeof(T));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			type = AndroidStandIn.Device.classes[className];
		}
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface)
		{
		}
	}
}
