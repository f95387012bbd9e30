/*
 * Holds label-to-color pairs as a ScriptableObject asset and exposes them through FontColor's
 * static dictionary. FontColor.Init loads the asset from Resources, copies each pair into
 * mDataList and unloads the asset; GetColor then indexes that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

// フォントで使用されるカラー設定コンテナ
[CreateAssetMenu(menuName = "SelvaTo/ColorConfig", fileName = "ColorConfig", order = 1000)]
public class ColorConfigData : ScriptableObject
{

    [System.Serializable]
    public class Container
    {
        public string label;
        public Color color;
    }

    public Container[] Colors;

}

public class FontColor
{
    private const string path = "Font/FontColor";

    public static Dictionary<string, Color> mDataList;

    public static void Init()
    {
        var root = Resources.Load<ColorConfigData>(path);
        if (root == null) return;

        mDataList = new Dictionary<string, Color>();
        foreach (var dat in root.Colors)
        {
            // A repeated label makes Dictionary.Add throw, which stops the copy partway.
            mDataList.Add(dat.label, dat.color);
        }
        Resources.UnloadAsset(root);
    }

    public static void OnDestroy()
    {
        if (mDataList != null)
        {
            mDataList.Clear();
            mDataList = null;
        }
    }

    /// <summary>
    /// 設定済みのカラーデータを取得する
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static Color GetColor( string key)
    {
        // Throws if Init has not filled the dictionary or if the key is absent.
        return mDataList[key];
    }

    public static Dictionary<string,Color> List
    {
        get { return mDataList; }
    }
}
