/*
 * Keeps asset bundles as Spine records in BaseLoader's shared list, looked up by name or by an Id
 * converted to a name through the package in DATA_ASSET. Create reads the bytes and builds the
 * bundle at once when no record exists. The async calls register a record whose Load step first
 * reads the file with ReadAsync, then builds the bundle with AssetBundle.LoadFromMemoryAsync, and
 * then notifies each queued callback. DestroyOn decides how much Delete unloads.
 */
using System;
using UnityEngine;

namespace Loader{
  //========================================
  //スパインローダクラス
  //========================================
  public class Spine:BaseLoader{
    /// <summary>
    /// This class keeps its own package number, hiding BaseLoader's with new; every read and Id
    /// lookup here passes it.
    /// </summary>
    private static int data_asset_=-1;
    new public static int DATA_ASSET{
      get{return data_asset_;}
      set{data_asset_=value;}
    }
    private System.Action<AssetBundle> callback_;
    private AssetBundle bundle_;
    private AssetBundleCreateRequest requset_;  //バンドル作成に使用
    private string name_;

    //----------------------------------------
    //ローダーコンストラクタ
    //----------------------------------------
    public Spine() {
    }

    public static AssetBundle Create(string name, bool autodelete=true, bool destroy=true) {
      Spine drec=FindData(name);
      if(drec!=null) {
        // A record that exists but is still loading yields null rather than blocking.
        if(drec.IsLoaded) return drec.bundle_;
      }else{
        Debug.LogWarning("Loader.Spine: Create Name="+name+" has been blocked load.");
        //起動時ロードをブロックしているので通常ロードする
        byte[] buffer=AssetManager.Read(DATA_ASSET,name);
        if(buffer!=null) {
          //データ作成
          drec=new Spine();
          drec.AutoDelete=autodelete;
          drec.DestroyOn=destroy;
          drec.name_=name;
          drec.Size=buffer.Length;
          drec.bundle_=AssetBundle.LoadFromMemory(buffer);
          // The bundle is renamed to the lookup name, so bundle_.name matches name_.
          drec.bundle_.name=name;
          AddLoader(drec);
          return drec.bundle_;
        }
      }
      return null;
    }

    public static AssetBundle Create(Id id, bool autodelete=true, bool destroy=true) {
      return Create(AssetManager.IdToName(DATA_ASSET,id),autodelete,destroy);
    }

    public static AssetBundle CreateAsync(string name, System.Action<UnityEngine.AssetBundle> callback=null, bool autodelete=true, bool destroy=true) {
      Spine drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Spine();
        drec.AutoDelete=autodelete;
        drec.DestroyOn=destroy;
        drec.name_=name;
        drec.Size=0;
        drec.bundle_=null;
        drec.callback_=callback;
        AddLoader(drec);
      }else{
        //引数チェック、未ロード時登録    
        if(autodelete==false) drec.AutoDelete=autodelete;
        if(destroy==false) drec.DestroyOn=destroy;
        if(drec.IsLoaded) {
          if(callback!=null) callback(drec.Value);
        }else{
          drec.Callback=callback;
        }
      }
      // Null until both stages finish; the bundle then arrives through the callback.
      return drec.Value;
    }

    public static AssetBundle CreateAsync(Id id,System.Action<AssetBundle> callback=null, bool autodelete=true, bool destroy=true) {
      return CreateAsync(AssetManager.IdToName(DATA_ASSET,id),callback,autodelete,destroy);
    }

    public static AssetBundle CreateInsertAsync(string name, System.Action<UnityEngine.AssetBundle> callback=null, bool autodelete=true, bool destroy=true) {
      Spine drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Spine();
        drec.AutoDelete=autodelete;
        drec.DestroyOn=destroy;
        drec.name_=name;
        drec.Size=0;
        drec.bundle_=null;
        drec.callback_=callback;
        InsertLoader(drec);
      }else{
        //引数チェック、未ロード時登録    
        if(autodelete==false) drec.AutoDelete=autodelete;
        if(destroy==false) drec.DestroyOn=destroy;
        if(drec.IsLoaded) {
          if(callback!=null) callback(drec.Value);
        }else{
          drec.Callback=callback;
        }
      }
      return drec.Value;
    }

    public static bool Contains(string name) {
      // Matching checks the type as well, because the record list is shared with other loader
      // kinds.
      return Contains(a=>{return(a is Spine&&(a as Spine).name_==name);});
    }

    public static bool Contains(Id id) {
      return Contains(AssetManager.IdToName(DATA_ASSET,id));
    }

    public static AssetBundle Find(string name) {
      Spine drec=FindData(name);
      if(drec!=null) return drec.Value;
      return null;
    }

    public static AssetBundle Find(Id id) {
      Spine drec=FindData(id);
      if(drec!=null) return drec.Value;
      return null;
    }

    public static void Clear(string name) {
      Remove(a=>{return(a is Spine&&(a as Spine).name_==name);});
    }

    public static void Clear(Id id) {
      Clear(AssetManager.IdToName(DATA_ASSET,id));
    }

    public static void Clear(bool autodelete=true) {
      // With true, only records flagged AutoDelete are removed; with false, every Spine record
      // goes.
      if(autodelete) Remove(a=>{return(a is Spine&&(a as Spine).AutoDelete);});
      else Remove(a=>{return(a is Spine);});
    }

    public override bool IsLoaded{get{return bundle_!=null;}}
    public AssetBundle Value{get{return bundle_;}}
    public System.Action<AssetBundle> Callback{
      get{return callback_;}
      set{if(callback_==null) callback_=value; else callback_+=value;}
    }

    public static Spine FindData(string name) {
      return Find(a=>{return(a is Spine&&(a as Spine).name_==name);}) as Spine;
    }

    public static Spine FindData(Id id) {
      return FindData(AssetManager.IdToName(DATA_ASSET,id));
    }

    //----------------------------------------
    //データローディング処理
    //----------------------------------------
    protected override bool Load() {
      if(IsLoaded==false) {
        // Stage one starts the file read once IsRead allows it. A negative handle keeps the status
        // at SET and ends this call.
        if(Status==STATUS.SET&&IsRead==true) {
          RNo=ReadAsync(DATA_ASSET,name_);
          if(RNo<0) {
            return false;
          }
          this.Status=STATUS.BUSY;
        }
        if(Status==STATUS.BUSY) {
          // Stage two starts only once: requset_ is set when CheckAsync first returns bytes, and
          // later polls go straight to the isDone check.
          if(requset_==null) {
            byte[] buffer=CheckAsync(RNo);
            if(buffer!=null) {
              Size=buffer.Length;
              requset_=AssetBundle.LoadFromMemoryAsync(buffer);
            }
          }
          // The record is marked OK even if the request produced no bundle. In that case IsLoaded
          // stays false and the callback receives null.
          if(requset_!=null&&requset_.isDone) {
            bundle_=requset_.assetBundle;
            if(bundle_!=null) bundle_.name=name_;
            Status=STATUS.OK;
            if(callback_!=null) callback_(bundle_);

            requset_=null;
            // The bundle request and the read handle are both released only after the callback
            // runs.
            ReadClear(RNo);
            return false;
          }else{
            return true;
          }
        }
      }
      return false;
    }

    //----------------------------------------
    //データ削除処理
    //----------------------------------------
    protected override void Delete() {
      if(bundle_!=null) {
        // Unload(true) also destroys objects already loaded from the bundle, while Unload(false)
        // frees only the bundle and leaves those objects alive.
        if(DestroyOn) bundle_.Unload(true);
        else bundle_.Unload(false);
        bundle_=null;
      }
    }

  }
}
