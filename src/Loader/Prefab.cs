/*
 * Keeps prefabs as Prefab records in BaseLoader's shared list, looked up by resource name. Create
 * loads at once with Resources.Load when no record exists. CreateAsync and CreateInsertAsync
 * register a pending record; its Load step runs Resources.LoadAsync and then hands the object to
 * every queued callback. Clear drops records either by name or by their AutoDelete flag.
 */
using System;
using UnityEngine;

namespace Loader{
  //========================================
  //プレハブローダークラス
  //========================================
  public class Prefab:BaseLoader{
    private System.Action<UnityEngine.Object> callback_;
    private UnityEngine.Object object_;
    private string name_;
    private ResourceRequest request_;

    //----------------------------------------
    //ローダーコンストラクタ
    //----------------------------------------
    public Prefab() {
    }

    public static UnityEngine.Object Create(string name, bool autodelete=true) {
      Prefab drec=FindData(name);
      // A record that exists but has not finished loading falls through to return null; this call
      // does not wait for it.
      if(drec!=null) {
        if(drec.IsLoaded) return drec.object_;
      }else{
        Debug.LogWarning("Loader.Prefab: Create Name="+name+" has been blocked load.");
        //起動時ロードをブロックしているので通常ロードする
        UnityEngine.Object prefab=Resources.Load(name);
        if(prefab!=null) {
          //データ作成
          drec=new Prefab();
          drec.AutoDelete=autodelete;
          drec.name_=name;
          drec.Size=0;
          drec.object_=prefab;
          AddLoader(drec);
          return drec.object_;
        }
      }
      return null;
    }

    public static UnityEngine.Object CreateAsync(string name, System.Action<UnityEngine.Object> callback=null, bool autodelete=true) {
      Prefab drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Prefab();
        drec.AutoDelete=autodelete;
        drec.name_=name;
        drec.Size=0;
        drec.object_=null;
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
      // Value stays null until Load finishes, so a first async call returns null and the object
      // arrives through the callback.
      return drec.Value;
    }

    public static UnityEngine.Object CreateInsertAsync(string name, System.Action<UnityEngine.Object> callback=null, bool autodelete=true) {
      Prefab drec=FindData(name);
      if(drec==null) {
        //データ作成
        drec=new Prefab();
        drec.AutoDelete=autodelete;
        drec.name_=name;
        drec.Size=0;
        drec.object_=null;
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
      // The list is shared with other loader kinds, so each match tests the type as well as name_.
      return Contains(a=>{return(a is Prefab&&(a as Prefab).name_==name);});
    }

    public static UnityEngine.Object Find(string name) {
      Prefab drec=FindData(name);
      if(drec!=null) return drec.Value;
      return null;
    }

    public static void Clear(string name) {
      Remove(a=>{return(a is Prefab&&(a as Prefab).name_==name);});
    }

    public static void Clear(bool autodelete=true) {
      // With true, only records flagged AutoDelete are removed; with false, every Prefab record
      // goes.
      if(autodelete) Remove(a=>{return(a is Prefab&&(a as Prefab).AutoDelete);});
      else Remove(a=>{return(a is Prefab);});
    }

    public override bool IsLoaded{get{return object_!=null;}}
    public UnityEngine.Object Value{get{return object_;}}
    public System.Action<UnityEngine.Object> Callback{
      get{return callback_;}
      // Combines delegates so that each caller waiting on the same name is notified when the load
      // completes.
      set{if(callback_==null) callback_=value; else callback_+=value;}
    }

    public static Prefab FindData(string name) {
      return Find(a=>{return(a is Prefab&&(a as Prefab).name_==name);}) as Prefab;
    }

    //----------------------------------------
    //データローディング処理
    //----------------------------------------
    protected override bool Load() {
      // Returns true while the load still needs further calls, and false once it has finished or
      // could not start. If LoadAsync returns null, the status stays SET.
      if(IsLoaded==false) {
        if(Status==STATUS.SET) {
          //LoadAsync開始
          this.request_=Resources.LoadAsync(name_);
          if(this.request_!=null) {
            Status=STATUS.BUSY;
            return true;
          }
        }
        if(Status==STATUS.BUSY) {
          //読み込み待ち
          if(request_.isDone) {
            //読み込み完了
            Size=0;
            object_=request_.asset;
            request_=null;
            Status=STATUS.OK;
            // The callback runs after object_ and Status are set, so a handler calling Find or
            // IsLoaded sees the loaded prefab.
            if(callback_!=null) callback_(object_);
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
      if(object_!=null) {
        object_=null;
      }
    }

  }
}
