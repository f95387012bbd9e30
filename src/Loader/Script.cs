/*
 * Keeps raw script bytes as Script records in BaseLoader's shared list, looked up by name or by an
 * Id converted to a name. The bytes are read from the asset package chosen by DATA_ASSET. Create
 * reads the bytes at once through AssetManager when no record exists. The async calls register a
 * record whose Load step starts a read with ReadAsync, polls CheckAsync and then passes the bytes
 * to each queued callback.
 */
using System;
using UnityEngine;

namespace Loader{
  //========================================
  //スクリプトローダークラス
  //========================================
  public class Script:BaseLoader{
    /// <summary>
    /// Starts at -1 and hides BaseLoader's member with new, so this class keeps its own package
    /// number; every read and Id lookup here passes it.
    /// </summary>
    private static int data_asset_=-1;
    new public static int DATA_ASSET{
      get{return data_asset_;}
      set{data_asset_=value;}
    }
    private byte[] data_;
    private string name_;
    private System.Action<byte[]> callback_;

    //----------------------------------------
    //ローダーコンストラクタ
    //----------------------------------------
    public Script() {
    }

    public static byte[] Create(string name, bool autodelete=true) {
      Script drec=FindData(name);
      if(drec!=null) {
        // A record that exists but is still loading gives null here instead of waiting.
        if(drec.IsLoaded) return drec.data_;
      }else{
        Debug.LogWarning("Loader.Script: Create Name="+name+" has been blocked load.");
        //起動時ロードをブロックしているので通常ロードする
        byte[] data=AssetManager.Read(DATA_ASSET,name);
        if(data!=null) {
          //データ作成
          drec=new Script();
          drec.AutoDelete=autodelete;
          drec.name_=name;
          // Unlike the async path, Size is known at once from the bytes just read.
          drec.Size=data.Length;
          drec.data_=data;
          AddLoader(drec);
          return drec.data_;
        }
      }
      return null;
    }

    public static byte[] Create(Id id, bool autodelete=true) {
      return Create(AssetManager.IdToName(DATA_ASSET,id),autodelete);
    }

    public static byte[] CreateAsync(string name, System.Action<byte[]> callback=null, bool autodelete=true) {
      Script drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Script();
        drec.AutoDelete=autodelete;
        drec.name_=name;
        drec.Size=0;
        drec.data_=null;
        drec.callback_=callback;
        AddLoader(drec);
      }else{
        //引数チェック、未ロード時登録    
        if(autodelete==false) drec.AutoDelete=autodelete;
        if(drec.IsLoaded) {
          if(callback!=null) callback(drec.Value);
        }else{
          drec.Callback=callback;
        }
      }
      // Null until the read completes; the bytes then arrive through the callback.
      return drec.Value;
    }

    public static byte[] CreateAsync(Id id, System.Action<byte[]> callback=null, bool autodelete=true) {
      return CreateAsync(AssetManager.IdToName(DATA_ASSET,id),callback,autodelete);
    }

    public static byte[] CreateInsertAsync(string name, System.Action<byte[]> callback=null, bool autodelete=true) {
      Script drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Script();
        drec.AutoDelete=autodelete;
        drec.name_=name;
        drec.Size=0;
        drec.data_=null;
        drec.callback_=callback;
        InsertLoader(drec);
      }else{
        //引数チェック、未ロード時登録    
        if(autodelete==false) drec.AutoDelete=autodelete;
        if(drec.IsLoaded) {
          if(callback!=null) callback(drec.Value);
        }else{
          drec.Callback=callback;
        }
      }
      return drec.Value;
    }

    public static bool Contains(string name) {
      return Contains(a=>{return(a is Script&&(a as Script).name_==name);});
    }

    /// <summary>
    /// The Id overloads only turn the Id into a name with IdToName and hand off to the name
    /// versions.
    /// </summary>
    public static bool Contains(Id id) {
      return Contains(AssetManager.IdToName(DATA_ASSET,id));
    }

    public static byte[] Find(string name) {
      Script drec=FindData(name);
      if(drec!=null) return drec.Value;
      return null;
    }

    public static byte[] Find(Id id) {
      Script drec=FindData(id);
      if(drec!=null) return drec.Value;
      return null;
    }

    public static void Clear(string name) {
      Remove(a=>{return(a is Script&&(a as Script).name_==name);});
    }

    public static void Clear(Id id) {
      Clear(AssetManager.IdToName(DATA_ASSET,id));
    }

    public static void Clear(bool autodelete=true) {
      // With true, only records flagged AutoDelete are removed; with false, every Script record
      // goes.
      if(autodelete) Remove(a=>{return(a is Script&&(a as Script).AutoDelete);});
      else Remove(a=>{return(a is Script);});
    }

    //プロパティ
    public override bool IsLoaded{get{return data_!=null;}}
    public byte[] Value{get{return data_;}}
    public System.Action<byte[]> Callback{
      get{return callback_;}
      set{if(callback_==null) callback_=value; else callback_+=value;}
    }

    public static Script FindData(string name) {
      return Find(a=>{return(a is Script&&(a as Script).name_==name);}) as Script;
    }

    public static Script FindData(Id id) {
      return FindData(AssetManager.IdToName(DATA_ASSET,id));
    }

    //----------------------------------------
    //データローディング処理
    //----------------------------------------
    protected override bool Load() {
      if(IsLoaded==false) {
        // A read starts only once IsRead allows it. If ReadAsync returns a negative handle, the
        // status stays SET and this call ends.
        if(Status==STATUS.SET&&IsRead==true) {
          RNo=ReadAsync(DATA_ASSET,name_);
          if(RNo<0) {
            return false;
          }
          this.Status=STATUS.BUSY;
        }
        if(Status==STATUS.BUSY){
          // This local shadows the field, which is why the assignment below writes this.data_.
          // CheckAsync returns null while the read is pending.
          byte[] data_=CheckAsync(RNo);
          if(data_!=null) {
            Size=data_.Length;
            this.data_=data_;
            this.Status=STATUS.OK;
            if(callback_!=null) callback_(this.data_);
            // The read handle is released only after the callback has run.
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
      if(data_!=null) {
        data_=null;
      }
    }

  }
}
