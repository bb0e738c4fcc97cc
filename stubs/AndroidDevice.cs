// Stand-in for an Android device as Unity's Java bridge reaches it: just the Java classes and members that the game
// calls, as small C# classes. The device's folders lie under the system's temp folder; services are the ones that
// the host registered on the activity; the ad SDK's calls only log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;

namespace AndroidStandIn
{
	public static class Device
	{
		internal static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
		{
			{ "android.os.Environment", typeof(Environment) },
			{ "android.os.Build$VERSION", typeof(BuildVersion) },
			{ "android.os.Parcel", typeof(Parcel) },
			{ "android.os.Bundle", typeof(Bundle) },
			{ "android.os.Binder", typeof(Binder) },
			{ "android.content.Intent", typeof(Intent) },
			{ "java.util.ArrayList", typeof(ArrayList) },
			{ "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
		};

		public static readonly string storage = Path.Combine(Path.GetTempPath(), "android-device");
	}

	public class Environment
	{
		public static string externalStorageState = "mounted";

		public static string getExternalStorageState()
		{
			return externalStorageState;
		}

		public static File getExternalStorageDirectory()
		{
			return new File(Path.Combine(Device.storage, "sdcard"));
		}
	}

	public class BuildVersion
	{
		/// <summary>
		/// A fixed API level that the host can change, where a real device reports its own.
		/// </summary>
		public static int SDK_INT = 28;
	}

	public class File
	{
		readonly string path;

		public File(string path)
		{
			this.path = path;
			// Creating the folder here differs from java.io.File, whose constructor touches
			// nothing on disk.
			Directory.CreateDirectory(path);
		}

		public string getAbsolutePath()
		{
			return path;
		}
	}

	public class Integer
	{
		readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int intValue()
		{
			return value;
		}
	}

	public class ArrayList : List<object>
	{
		public ArrayList(int capacity) : base(capacity)
		{
		}

		public bool add(object item)
		{
			Add(item);
			return true;
		}

		public object get(int index)
		{
			return this[index];
		}

		public int size()
		{
			return Count;
		}

		public bool isEmpty()
		{
			return Count == 0;
		}
	}

	/// <summary>
	/// Values are read back in the order they were written.
	/// </summary>
	public class Parcel
	{
		readonly List<object> values = new List<object>();
		int readPosition;

		public static Parcel obtain()
		{
			return new Parcel();
		}

		public void recycle()
		{
			values.Clear();
			readPosition = 0;
		}

		public void writeInterfaceToken(string interfaceName)
		{
			values.Add(interfaceName);
		}

		public void writeInt(int value)
		{
			values.Add(value);
		}

		public void writeLong(long value)
		{
			values.Add(value);
		}

		public void writeString(string value)
		{
			values.Add(value);
		}

		public void writeStrongBinder(object binder)
		{
			values.Add(binder);
		}

		internal void writeValue(object value)
		{
			values.Add(value);
		}

		internal object readValue()
		{
			return values[readPosition++];
		}

		public int readInt()
		{
			return (int)readValue();
		}

		public string readString()
		{
			return (string)readValue();
		}

		/// <summary>
		/// A code other than 0 is followed by the exception's message, and is thrown here.
		/// </summary>
		public void readException()
		{
			// Android maps the code to a matching exception type; here any nonzero code gives a
			// plain Exception.
			if (readInt() != 0)
				throw new Exception(readString());
		}

		public void enforceInterface(string interfaceName)
		{
			if (readString() != interfaceName)
				throw new SecurityException("Binder invocation to an incorrect interface");
		}
	}

	public class Bundle
	{
		public static readonly Creator CREATOR = new Creator();
		readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public bool containsKey(string key)
		{
			return map.ContainsKey(key);
		}

		public void putInt(string key, int value)
		{
			map[key] = new Integer(value);
		}

		public void putStringArrayList(string key, ArrayList value)
		{
			map[key] = value;
		}

		public object get(string key)
		{
			object value;
			map.TryGetValue(key, out value);
			return value;
		}

		public object getParcelable(string key)
		{
			return get(key);
		}

		public int getInt(string key)
		{
			Integer value = get(key) as Integer;
			return value == null ? 0 : value.intValue();
		}

		public float getFloat(string key)
		{
			object value = get(key);
			return value is float ? (float)value : 0;
		}

		public string getString(string key)
		{
			return get(key) as string;
		}

		public ArrayList getStringArrayList(string key)
		{
			return get(key) as ArrayList;
		}

		public void writeToParcel(Parcel parcel, int flags)
		{
			parcel.writeValue(new Dictionary<string, object>(map));
		}

		public class Creator
		{
			public Bundle createFromParcel(Parcel source)
			{
				Bundle bundle = new Bundle();
				foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)source.readValue())
					bundle.map[entry.Key] = entry.Value;
				return bundle;
			}
		}
	}

	/// <summary>
	/// A plain Binder with no interface attached: it answers INTERFACE_TRANSACTION and no call code.
	/// </summary>
	public class Binder
	{
		const int INTERFACE_TRANSACTION = ('_' << 24) | ('N' << 16) | ('T' << 8) | 'F';

		public int hashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public bool transact(int code, Parcel data, Parcel reply, int flags)
		{
			if (code != INTERFACE_TRANSACTION)
				return false;
			reply.writeString(null);
			return true;
		}
	}

	public class Intent
	{
		public readonly string action;
		public string package;

		public Intent(string action)
		{
			this.action = action;
		}

		public Intent setPackage(string packageName)
		{
			package = packageName;
			return this;
		}
	}

	public class PackageManager
	{
		readonly Activity activity;

		public PackageManager(Activity activity)
		{
			this.activity = activity;
		}

		public ArrayList queryIntentServices(Intent intent, int flags)
		{
			ArrayList found = new ArrayList(1);
			object service;
			// Android returns ResolveInfo entries; here the list holds the registered binder
			// itself, found only by exact action and package.
			if (activity.services.TryGetValue(intent.action + "/" + intent.package, out service))
				found.add(service);
			return found;
		}
	}

	public class UnityPlayer
	{
		public static Activity currentActivity = new Activity();
	}

	public class Activity
	{
		// Services by "action/package", each an IBinder; the host registers them.
		public readonly Dictionary<string, object> services = new Dictionary<string, object>();
		public readonly List<object> boundConnections = new List<object>();
		public readonly List<Intent> startedActivities = new List<Intent>();

		public string getPackageName()
		{
			return Application.identifier;
		}

		public File getFilesDir()
		{
			return new File(Path.Combine(Device.storage, "data", getPackageName(), "files"));
		}

		public File getCacheDir()
		{
			return new File(Path.Combine(Device.storage, "data", getPackageName(), "cache"));
		}

		public File getExternalCacheDir()
		{
			return new File(Path.Combine(Device.storage, "sdcard", "Android", "data", getPackageName(), "cache"));
		}

		public void startActivity(Intent intent)
		{
			// The activity is only recorded, never launched.
			startedActivities.Add(intent);
		}

		public PackageManager getPackageManager()
		{
			return new PackageManager(this);
		}

		public bool bindService(Intent service, object connection, int flags)
		{
			ArrayList found = getPackageManager().queryIntentServices(service, 0);
			if (found.isEmpty())
				return false;
			boundConnections.Add(connection);
			// Unlike Android, which connects later on the main thread and passes a ComponentName,
			// this runs the callback before bindService returns and passes an Intent.
			AndroidJavaObject.Wrap(connection).Call("onServiceConnected", new Intent(service.action), found.get(0));
			return true;
		}

		public void unbindService(object connection)
		{
			boundConnections.Remove(connection);
		}

		public void InitSDK()
		{
			Debug.Log("Ad SDK: InitSDK");
		}

		public void ShowSplash()
		{
			Debug.Log("Ad SDK: ShowSplash");
		}

		public void ShowInterstitial()
		{
			Debug.Log("Ad SDK: ShowInterstitial");
		}

		public void ShowRewardVideo()
		{
			Debug.Log("Ad SDK: ShowRewardVideo");
		}
	}
}
