using AndroidStandIn;
using UnityEngine;
using Xunit;

public class AndroidTests : GameTest
{
	/// <summary>
	/// Services are registered under this action, a slash and the package name, as the
	/// bound-service test does.
	/// </summary>
	const string BILLING = "com.android.vending.billing.InAppBillingService.BIND";

	// The other app's service that the host registers on the device: it answers call 1 with twice the number sent.
	class DoublingService : android.os.Binder
	{
		protected override bool onTransact(int code, android.os.Parcel data, android.os.Parcel reply, int flags)
		{
			// Other codes go to the base Binder. The test shows that it answers
			// INTERFACE_TRANSACTION with true and code 2 with false.
			if (code != 1)
				return base.onTransact(code, data, reply, flags);
			reply.writeInt(data.readInt() * 2);
			return true;
		}
	}

	static AndroidJavaObject Activity()
	{
		return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}

	[Fact]
	public void AdBridgeCallsReachTheActivity()
	{
		string log = Log(() =>
		{
			KATrackingAndroidBridge.InitSDK();
			KATrackingAndroidBridge.ShowSplash();
			KATrackingAndroidBridge.ShowInterstitial();
			KATrackingAndroidBridge.ShowRewardVideo();
		});

		Assert.Contains("InitSDK", log);
		Assert.Contains("ShowSplash", log);
		Assert.Contains("ShowInterstitial", log);
		Assert.Contains("ShowRewardVideo", log);
	}

	[Fact]
	public void StorageAndSdkLevelAreRead()
	{
		Assert.Equal("mounted", android.os.Environment.getExternalStorageState());
		Assert.EndsWith("sdcard", android.os.Environment.getExternalStorageDirectory().Call<string>("getAbsolutePath"));
		int level = android.os.Build.GetSdkVersion();
		BuildVersion.SDK_INT = level + 1;
		// GetSdkVersion keeps the old level after SDK_INT is raised, so it does not follow the
		// field's current value; the field is then put back for later tests.
		Assert.Equal(level, android.os.Build.GetSdkVersion());
		BuildVersion.SDK_INT = level;
	}

	[Fact]
	public void ContextReadsTheActivity()
	{
		android.content.Context context = new android.content.Context(Activity());
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.intent.action.VIEW");

		context.startActivity(intent);

		Assert.Equal(Application.identifier, context.getPackageName());
		Assert.EndsWith("files", context.getFilesDir());
		Assert.EndsWith("cache", context.getCacheDir());
		Assert.Contains("sdcard", context.getExternalCacheDir());
		Assert.Equal("android.intent.action.VIEW", UnityPlayer.currentActivity.startedActivities[0].action);
	}

	[Fact]
	public void ParcelAndBundleGiveBackWhatWasWritten()
	{
		android.os.Bundle bundle = new android.os.Bundle();
		bundle.putStringArrayList("ITEM_ID_LIST", new[] { "car.pig", "pack.xmas" });
		Assert.Equal(0, bundle.getResponseCode());
		// RESPONSE_CODE is put through a raw Java call; before that call, getResponseCode gives 0.
		bundle.jo.Call("putInt", "RESPONSE_CODE", 7);

		android.os.Parcel parcel = android.os.Parcel.obtain();
		parcel.writeInterfaceToken("com.android.vending.billing.IInAppBillingService");
		parcel.writeInt(3);
		parcel.writeString("inapp");
		// Reads must follow the write order: enforceInterface takes the token, then come the int,
		// the string and the bundle.
		bundle.writeToParcel(parcel, 0);
		parcel.enforceInterface("com.android.vending.billing.IInAppBillingService");
		Assert.Equal(3, parcel.readInt());
		Assert.Equal("inapp", parcel.readString());
		android.os.Bundle copy = android.os.Bundle.createFromParcel(parcel);
		// The copy is read out before recycle and stays usable after it.
		parcel.recycle();

		Assert.True(copy.containsKey("ITEM_ID_LIST"));
		Assert.Equal(new[] { "car.pig", "pack.xmas" }, copy.getStringArrayList("ITEM_ID_LIST"));
		Assert.Equal(7, copy.getResponseCode());
	}

	[Fact]
	public void BoundServiceAnswersTransactions()
	{
		DoublingService service = new DoublingService();
		UnityPlayer.currentActivity.services[BILLING + "/com.android.vending"] = service;
		android.content.ServiceConnection connection = new android.content.ServiceConnection();
		android.os.IBinder binder = null;
		// Bind must call onConnected before it returns, since binder is used right after.
		connection.onConnected += b => binder = b;

		Assert.True(connection.Bind(Activity(), BILLING, "com.android.vending"));
		android.os.Parcel data = android.os.Parcel.obtain();
		android.os.Parcel reply = android.os.Parcel.obtain();
		data.writeInt(21);
		// Code 1 doubles the int written, so 21 comes back as 42.
		Assert.True(binder.transact(1, data, reply, 0));
		Assert.Equal(42, reply.readInt());
		Assert.False(binder.transact(2, data, reply, 0));
		Assert.True(binder.transact(android.os.IBinder.INTERFACE_TRANSACTION, data, reply, 0));

		connection.Unbind(Activity());
		Assert.Empty(UnityPlayer.currentActivity.boundConnections);
		// The activity's services and connections are shared, so each test empties what it added.
		UnityPlayer.currentActivity.services.Clear();
	}

	[Fact]
	public void BindWithoutAMatchingServiceFailsAndUnbindDoesNothing()
	{
		android.content.ServiceConnection connection = new android.content.ServiceConnection();
		UnityPlayer.currentActivity.boundConnections.Add(connection);

		// Nothing is registered, so Bind fails. Unbind then leaves the hand-added connection,
		// which Bind never bound, in the list.
		Assert.False(connection.Bind(Activity(), BILLING, "com.android.vending"));
		connection.Unbind(Activity());

		Assert.Single(UnityPlayer.currentActivity.boundConnections);
		UnityPlayer.currentActivity.boundConnections.Clear();
	}
}
