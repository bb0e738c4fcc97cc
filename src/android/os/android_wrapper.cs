/*
 * Thin C# wrappers over Android Java classes through Unity's JNI bridge. Environment and Build are
 * static helpers. IBinder, Parcel, Bundle and Context each forward calls to a wrapped
 * AndroidJavaObject. Binder and ServiceConnection are AndroidJavaProxy classes whose private
 * lowercase methods Java calls by name. ServiceConnection binds to a service and hands the
 * connected binder back as an IBinder; calls to that binder are built with Parcels from
 * Parcel.obtain.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

//  these are mostly for IAB stuff
namespace android.os
{            
    public static class Environment
    {
        /// <summary>
        /// The Java class handle is created on first use and then kept in this static field.
        /// </summary>
        private static AndroidJavaClass clazz = null;
        public static AndroidJavaClass getClass()
        {            
            if(clazz == null)
            {
                clazz = new AndroidJavaClass("android.os.Environment");
            }
            
            return clazz;
        }

        public static string getExternalStorageState()
        {
            return getClass().CallStatic<string>("getExternalStorageState");
        }

        public static AndroidJavaObject getExternalStorageDirectory()
        {
            return getClass().CallStatic<AndroidJavaObject>("getExternalStorageDirectory");
        }
    }

    public static class Build
    {
        /// <summary>
        /// -1 means not read yet; SDK_INT is fetched once and then served from the cache.
        /// </summary>
        private static int sdkVersion = -1;
        public static int GetSdkVersion()
        {            
            if (sdkVersion < 0)
            {
                using(AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION"))
                {
                    sdkVersion = version.GetStatic<int>("SDK_INT");
                }
            }
            
            return sdkVersion;
        }
    }
    
    public class IBinder
    {
        /// <summary>
        /// Codes from FIRST to LAST are user-defined transactions; Binder.transact sends only those
        /// to onTransact.
        /// </summary>
        public const int FIRST_CALL_TRANSACTION = 0x00000001;
        public const int LAST_CALL_TRANSACTION = 0x00ffffff;
        
        //  the characters '_', 'N', 'T', 'F' packed into an int
        public const int INTERFACE_TRANSACTION = (('_' << 24) | ('N' << 16) | ('T' << 8) | 'F'); 

        /// <summary>
        /// Android's flag for a call that does not wait for a reply.
        /// </summary>
        public const int FLAG_ONEWAY = 0x00000001;

        public AndroidJavaObject jo;        
        
        public IBinder(AndroidJavaObject obj)
        {
            jo = obj;
        }   
          
        public bool transact(int code, Parcel data, Parcel reply, int flags)
        {
            // Both parcels are unwrapped to their Java objects, so data and reply must be non-null
            // wrappers.
            return jo.Call<bool> ("transact", code, data.jo, reply.jo, flags);
        }        
    }

    /// <summary>
    /// Java sees this proxy as an android.os.IBinder. Calls it does not handle itself go to a real
    /// android.os.Binder kept in token.
    /// </summary>
    public class Binder : AndroidJavaProxy
    {
        public AndroidJavaObject token;

        public Binder() : base("android.os.IBinder")
        {
            token = new AndroidJavaObject("android.os.Binder");
        }

        private int hashCode()
        {
            return token.Call<int>("hashCode");
        }

        private bool transact (int code, AndroidJavaObject _data, AndroidJavaObject _reply, int flags)
        {
            // User transaction codes reach onTransact as wrapped Parcels; any other code, such as
            // INTERFACE_TRANSACTION, goes straight to token.
            if (code >= IBinder.FIRST_CALL_TRANSACTION && code <= IBinder.LAST_CALL_TRANSACTION)
                return onTransact (code, new Parcel (_data), new Parcel (_reply), flags);
            return token.Call<bool> ("transact", code, _data, _reply, flags);
        }

        /// <summary>
        /// The default simply forwards to token; subclasses override this to serve their own
        /// transaction codes.
        /// </summary>
        protected virtual bool onTransact (int code, Parcel data, Parcel reply, int flags)
        {
	        return token.Call<bool> ("transact", code, data.jo, reply.jo, flags);
        }
    }

    public class Parcel
    {        
        public static AndroidJavaClass clazz;
        public AndroidJavaObject jo;
                
        public Parcel(AndroidJavaObject obj)
        {
            jo = obj;
        }

        public static Parcel obtain()
        {
            if(clazz == null)
            {
                clazz = new AndroidJavaClass("android.os.Parcel");
            }

            // Takes a parcel from Android's pool, which should be given back with recycle once the
            // call is done.
            return new Parcel(clazz.CallStatic<AndroidJavaObject>("obtain"));
        }                        

        public void recycle()
        {
            jo.Call("recycle");
        }
        
        public void writeInterfaceToken(string interfaceName)
        {
            jo.Call("writeInterfaceToken", interfaceName);
        }
        
        public void writeInt(int val)
        {
            jo.Call("writeInt", val);
        }
        
        public void writeLong(long val)
        {
            jo.Call("writeLong", val);
        }

        public void writeString(string val)
        {
            jo.Call("writeString", val);
        }

        public void writeStrongBinder(AndroidJavaObject val)
        {
            jo.Call("writeStrongBinder", val);
        }

        public void writeStrongBinder(Binder val)
        {
            // Passes the C# proxy itself, so the receiving side gets this Binder as a binder
            // object.
            jo.Call("writeStrongBinder", val);
        }

        public void readException()
        {
            // If the reply holds an exception written by the remote side, Android throws it here,
            // and it surfaces in C# through the bridge.
            jo.Call("readException");
        }

        public int readInt()
        {
            return jo.Call<int>("readInt");
        }

        public string readString()
        {
            return jo.Call<string>("readString");
        }

        public void enforceInterface(string interfaceName)
        {
            //  this will blow up if this fails
            jo.Call("enforceInterface", interfaceName);
        }
    }
        
    public class Bundle
    {
        public AndroidJavaObject jo;
        
        public Bundle()
        {
            jo = new AndroidJavaObject("android.os.Bundle");
        }
        
        public Bundle(AndroidJavaObject obj)
        {
            jo = obj;
        }    
                
        public bool containsKey(string key)
        {
            return jo.Call<bool>("containsKey", key);
        }

        public void putStringArrayList(string key, string[] value)
        {
            // Builds a java.util.ArrayList with capacity equal to the array length and adds each
            // string in order.
            AndroidJavaObject list = new AndroidJavaObject("java.util.ArrayList", value.Length);
        
            foreach(string item in value)
            {
                list.Call<bool>("add", item);   
            }
            
            jo.Call("putStringArrayList", key, list);
        }
        
        public AndroidJavaObject get(string key)
        {
            return jo.Call<AndroidJavaObject>("get", key);
        }
        
        public AndroidJavaObject getParcelable(string key)
        {
            return jo.Call<AndroidJavaObject>("getParcelable", key);
        }
                
        public int getInt(string key)
        {
            return jo.Call<int>("getInt", key);
        }

        public float getFloat(string key)
        {
            return jo.Call<float>("getFloat", key);
        }
        
        public string getString(string key)
        {
            return jo.Call<string>("getString", key);
        }

        public string[] getStringArrayList(string key)
        {
            // Copies the Java list into a new C# array one element at a time, keeping the order.
            AndroidJavaObject list = jo.Call<AndroidJavaObject>("getStringArrayList", key);
            int size = list.Call<int>("size");

            string[] output = new string[size];

            for(int i=0; i<size; i++)
            {
                output[i] = list.Call<string>("get", i);
            }            

            return output;
        }

        public void writeToParcel(Parcel parcel, int flags)
        {
            jo.Call("writeToParcel", parcel.jo, flags);
        }
        
        public static Bundle createFromParcel (Parcel source)
        {
            // Uses the Bundle.CREATOR static field to read a new Bundle from the parcel's current
            // position.
            AndroidJavaClass clazz = new AndroidJavaClass ("android.os.Bundle");
            AndroidJavaObject creator = clazz.GetStatic<AndroidJavaObject> ("CREATOR");
		    return new Bundle(creator.Call<AndroidJavaObject> ("createFromParcel", source.jo));
        }
        
        /// <summary>
        /// Returns 0 when the lookup throws, when the result is null, or when the wrapper's raw
        /// pointer is zero. Otherwise it unboxes the Java Integer with intValue, so a stored 7
        /// gives 7.
        /// </summary>
        public int getResponseCode()
        {
            AndroidJavaObject ret;
            
            try {
                ret = get("RESPONSE_CODE");
            }
            catch {
                return 0;
            }
            
            if ((ret == null) || (ret.GetRawObject() == IntPtr.Zero)) {
                return 0;
            }
            
            return ret.Call<int>("intValue");
        }
    }
}

namespace android.content
{
    public class Context
    {
        public AndroidJavaObject jo;

        public Context(AndroidJavaObject obj)
        {
            jo = obj;
        }

        public string getPackageName()
        {
            return jo.Call<string>("getPackageName");
        }

        /// <summary>
        /// The directory getters return absolute path strings and dispose the temporary Java File
        /// objects through using.
        /// </summary>
        public string getFilesDir()
        {
            using (AndroidJavaObject fileDir = jo.Call<AndroidJavaObject>("getFilesDir"))
            {
                return fileDir.Call<string>("getAbsolutePath");
            }
        }

        public string getCacheDir()
        {
            using (AndroidJavaObject javaCacheDir = jo.Call<AndroidJavaObject>("getCacheDir"))
            {
                return javaCacheDir.Call<string>("getAbsolutePath");
            }                       
        }

        public string getExternalCacheDir()
        {
            using (AndroidJavaObject javaCacheDir = jo.Call<AndroidJavaObject>("getExternalCacheDir"))
            {
                return javaCacheDir.Call<string>("getAbsolutePath");
            }
        }

        public void startActivity(AndroidJavaObject intent)
        {
            jo.Call("startActivity", intent);
        }
    }

    /// <summary>
    /// Java sees this proxy as a ServiceConnection. onServiceConnected wraps the raw binder in an
    /// IBinder before raising onConnected.
    /// </summary>
    public class ServiceConnection : AndroidJavaProxy
    {            
        public event Action onDisconnected;
        public event Action<android.os.IBinder> onConnected;    
        
        private bool bound = false;
        /// <summary>
        /// Static, so shared by every instance. equals clears it and calls hashCode on the other
        /// object; if that object is a proxy of this class, the call comes back into hashCode here
        /// and sets it, so equals returns true.
        /// </summary>
        private static bool thatWasMe = false;
        
        private const int BIND_AUTO_CREATE = 0x0001;
        
        public ServiceConnection() : base("android.content.ServiceConnection")
        {            
        }
        
        private void onServiceDisconnected(AndroidJavaObject name)
        {
            if(onDisconnected != null)
            {
                onDisconnected();
            }
        }
        
        private void onServiceConnected(AndroidJavaObject name, AndroidJavaObject binder)
        {
            if(onConnected != null)
            {
                onConnected(new android.os.IBinder(binder));
            }
        }
        
        /// <summary>
        /// Supplies the Object methods Java may call on the proxy: toString, hashCode and equals.
        /// </summary>
        private string toString()
        {
            return ToString();
        }
        
        private int hashCode()
        {
            thatWasMe = true;
            return GetHashCode();
        }
        
        private bool equals(AndroidJavaObject o)
        {
            thatWasMe = false;
            o.Call<int>("hashCode");
            return thatWasMe;
        }      
                        
        /// <summary>
        /// Builds an intent for intentName limited to intentPackageName. It binds only when the
        /// package manager finds a matching service, and returns false without binding otherwise.
        /// BIND_AUTO_CREATE creates the service if it is not running.
        /// </summary>
        public bool Bind(AndroidJavaObject activity, string intentName, string intentPackageName)
        {
            AndroidJavaObject serviceIntent = new AndroidJavaObject("android.content.Intent", intentName);
            // setPackage changes the intent in place and returns it, so the return value is not
            // needed.
            serviceIntent.Call<AndroidJavaObject>("setPackage", intentPackageName);
            
            AndroidJavaObject pm = activity.Call<AndroidJavaObject>("getPackageManager");
            AndroidJavaObject candidates = pm.Call<AndroidJavaObject>("queryIntentServices", serviceIntent, 0);

            if (candidates.Call<bool>("isEmpty") == true) {
                serviceIntent.Dispose();
                return false;
            }
            else {
                // Passes this proxy as the connection; the connected binder arrives later through
                // onServiceConnected.
                bound = activity.Call<bool>("bindService", serviceIntent, this, BIND_AUTO_CREATE);
                serviceIntent.Dispose();
                return bound;
            }
        }

        /// <summary>
        /// Binds with an intent and flags supplied by the caller, without the package-manager
        /// check.
        /// </summary>
        public bool Bind(AndroidJavaObject activity, AndroidJavaObject serviceIntent, int flags)
        {
            bound = activity.Call<bool>("bindService", serviceIntent, this, flags);            
            return bound;
        }

        public void Unbind(AndroidJavaObject activity)
        {
            // Does nothing unless a Bind call reported success; unbindService must get the same
            // proxy that was passed to bindService.
            if(bound == false)
                return;
            
            activity.Call("unbindService", this);
            bound = false;
        }
    }
}
