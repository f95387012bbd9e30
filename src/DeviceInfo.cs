/*
 * Collects a device id, the device model and a push token, and can register the token with the
 * server. GetDeviceToken sets DUID from the first non-empty of three sources and sets DeviceModel.
 * Ready is set only when the GcmEvents callback delivers the token. SetDeviceToken queues the
 * upload only once Ready is set, and does nothing before then.
 */
using UnityEngine;


public class DeviceInfo
{
    public DeviceInfo()
    {
		Ready			= false;
		DUID			= string.Empty;
		DeviceModel		= string.Empty;
		OS				= string.Empty;
		DeviceToken		= string.Empty;

		// Android 固定
        this.OS = "Android";
    }

	public bool Ready { get; private set; }
    public string DUID { get; private set; }
    public string DeviceModel { get; private set; }
	public string OS { get; private set; }
    public string DeviceToken { get; private set; }


    public void OnDestroy()
    {
		Ready			= false;
		DUID			= null;
		DeviceModel		= null;
		OS				= null;
		DeviceToken		= null;
    }

    public void GetDeviceToken()
    {
		// Each later source is tried only while DUID is still empty, so the earliest non-empty
		// result is kept.
		if( string.IsNullOrEmpty( DUID ) )
		{
			// TelephonyManager.getDeviceId
			var telActivity	= new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
			var telManager	= telActivity.Call<AndroidJavaObject>("getSystemService", "phone");
			string telId	= telManager.Call<string>("getDeviceId");
			
			DUID	= telId;
		}

		// Android IDの取得
		if( string.IsNullOrEmpty( DUID ) )
		{
			var jc						= new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			var jo						= jc.GetStatic<AndroidJavaObject>("currentActivity");
			var cr						= jo.Call<AndroidJavaObject>("getContentResolver");
			AndroidJavaClass secure		= new AndroidJavaClass("android.provider.Settings$Secure");    
			string androidid			= secure.CallStatic<string>("getString", cr, "andoid_id"); 
	
			DUID = androidid;
		}

		// Unityで用意されているものを使う
		if( string.IsNullOrEmpty( DUID ) )
		{
			DUID	= SystemInfo.deviceUniqueIdentifier;
		}

		DeviceModel	= SystemInfo.deviceModel;

		GcmEvents.Create( (deviceToken) =>
			{
				// Ready changes only here, inside the callback, so it stays false until a token
				// has arrived.
				DeviceToken = deviceToken;
				Ready		= true;
			}
		);
    }

	// サーバーに登録
	public void SetDeviceToken()
	{
		if( Ready )
		{
			BaseAPI.AddQueue(
				() =>
				{
					WebAPI.User.device_token( DeviceToken, null, null );
				}
			);
		}
	}
}
