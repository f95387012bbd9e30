/*
 * Keeps a static map from sound names to clips, fills it through asynchronous loads and plays
 * entries by name. Init must run before Load, Clear or Play, because they use clips_ without a
 * null check. OnDestroy drops the map again.
 */
using System.Collections.Generic;
using UnityEngine;

class AudioPlayer {
  //処理用データ
  private static Dictionary<string, AudioClip> clips_;

  //----------------------------------------
  //初期化
  //----------------------------------------
  public static void Init() {
    clips_=new Dictionary<string, AudioClip>();
  }
  
  //----------------------------------------
  //終了処理
  //----------------------------------------
  public static void OnDestroy(){
    if(clips_!=null){
      clips_.Clear();
      clips_=null;
    }
  }

  //----------------------------------------
  //音声ファイルをロード
  //
  // name: Assets/Resources/Sounds からの相対パスを指定(拡張子なし)
  // 例　name対象ファイル：Assets/Resources/Data/Sounds/BGM/Fanfare.wav
  //----------------------------------------
  public static void Load(string name, bool auto_delete=true, bool destroy=true){
    // The key is added with a null clip at once, so Play and Clear see it before the load ends.
    // The callback later fills that slot.
    if(!clips_.ContainsKey(name)){
      clips_.Add(name,null);
    }
    Loader.Audio.CreateAsync(name,(AudioClip clip)=>{clips_[name]=clip;},auto_delete,destroy);
  }

  //----------------------------------------
  //音声ファイル解放
  //----------------------------------------
  public static void Clear(bool autodelete=true){
    if(autodelete){
      Loader.Audio.Clear(true);
      // Keys are copied first because removing from a Dictionary while enumerating its Keys
      // throws.
      List<string> keyList=new List<string>(clips_.Keys);
      foreach(string key in keyList) {
        // Entries that still hold no clip are dropped.
        if(clips_[key]==null) {
          clips_.Remove(key);
        }
      }
    }else{
      Loader.Audio.Clear(false);
      if(clips_!=null){
        clips_.Clear();
      }
    }
  }
  //----------------------------------------
  //入手した音声ファイルがすべてロードされているかチェック
  //----------------------------------------
  public static bool Ready{
    get{
      // Reads BaseLoader's shared busy flag rather than checking clips_ itself.
      return !BaseLoader.IsBusy;
    }
  }
  //----------------------------------------
  //効果音再生処理
  // name: Load時の名前と同じname
  //  pri: 再生優先度 大きい方優先 lowest=0 highest=255
  //  vol: ボリューム 　小さい方(0.0f)―大きい方(1.0f)
  //----------------------------------------
  public static Garrimex.Sound.Player Play(string name,int pri=128, float vol=1.0f, bool loop=false){
    // A name never passed to Load throws KeyNotFoundException here.
    return Garrimex.Se.Play(clips_[name],pri,vol,loop);
  }

}
