/*
 * Keeps one object that reads a push registration id on Android through Java interop, hands it to
 * the callback once, and then destroys itself. Create makes an instance only if none exists, so a
 * second call's callback is dropped while one is alive. Start clears the registrar's cache and
 * asks for a stored id. If it gets one it delivers it at once; otherwise it requests background
 * registration and waits for OnRegister to be called with the id.
 */
using System;
using UnityEngine;

public class GcmEvents : MonoBehaviour
{
    static GcmEvents Instance;
    Action<string> CallBack;
    public static void Create(Action<string> callback)
    {
        if (Instance == null)
        {
            Instance = new GameObject("_GcmEvents").AddComponent<GcmEvents>();
            Instance.CallBack = callback;
        }
    }

    /// <summary>
    /// Calls to Log are compiled out unless SG_LOG is defined.
    /// </summary>
    [System.Diagnostics.Conditional("SG_LOG")]
    private static void Log(string msg)
    {
    }

    void Start()
    {
        // Survives scene loads while waiting for registration.
        DontDestroyOnLoad(gameObject);

        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
        AndroidJavaClass gcmRegistrar = new AndroidJavaClass("info.snaka.unitygcmplugin.GcmRegistrar");
        gcmRegistrar.CallStatic("clearCache", context);
        string registerId = gcmRegistrar.CallStatic<string>("getRegistrationId", context);

        if (!string.IsNullOrEmpty(registerId))
        {
            Call(registerId);
        }
        else
        {
            gcmRegistrar.CallStatic("registerInBackground", context);
        }
    }

    void OnDestroy()
    {
        // Clearing Instance lets a later Create build a new object.
        Instance = null;
    }

    /// <summary>
    /// The callback runs at most once, and the object is destroyed in either case.
    /// </summary>
    void Call(string registerId)
    {
        if (CallBack != null) {
            CallBack(registerId);
            CallBack = null;
        }
        Destroy(gameObject);
    }

    public void OnRegister(string registerId)
    {
        Call(registerId);
    }
}
