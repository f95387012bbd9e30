/*
 * Copies plain text to the Android system clipboard through Unity's Java bridge. The clipboard
 * call runs on the activity's UI thread, with the clip label "clip text".
 */
using UnityEngine;

public static class ClipBoard
{
    public static void SetText(string text)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject clipboardManager = currentActivity.Call<AndroidJavaObject>("getSystemService", "clipboard");
            AndroidJavaClass clipData = new AndroidJavaClass("android.content.ClipData");
            AndroidJavaObject javaClip = clipData.CallStatic<AndroidJavaObject>("newPlainText", "clip text", text);

            clipboardManager.Call("setPrimaryClip", javaClip);
        }));
    }
}
