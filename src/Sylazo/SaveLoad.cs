/*
 * Reads and writes the save file with a 4-byte checksum at its end and keeps one backup copy. Load
 * takes save.dat, or else save_backup.dat, only if the stored sum matches one computed over the
 * bytes before it. Save copies the old file to the backup only when the new sum differs from the
 * last one loaded or saved.
 */
using UnityEngine;
using Garrimex;

namespace Sylazo{
  public class SaveLoad{
    public SaveLoad(){
    }

    public static string Error{get; private set;}
    public static uint SumNew{get; private set;}
    public static uint SumOld{get; private set;}
    public static bool SumUpdate{get; private set;}

    public static byte[] Load() {
      Error=null;
      byte[] buffer=File.Read(File.DataPath+"save.dat");
      // Error keeps the reason from the last failed check.
      if(LoadCheckSum(buffer)) return buffer;
      if(System.IO.File.Exists(File.DataPath+"save_backup.dat")) {
        buffer=File.Read(File.DataPath+"save_backup.dat");
        if(LoadCheckSum(buffer)) return buffer;
      }
      return null;
    }

    public static void Save(BinaryBuilder writer) {
      //バッファのチェックサム作成
      byte[] data=writer.GetArray();
      SumNew=MakeSum(data,data.Length);
      // The second GetArray below includes this sum, which LoadCheckSum later reads back from the
      // last four bytes.
      writer.Add(SumNew);
      if(SumNew!=SumOld) SumUpdate=true;
      //バックアップ処理
      if(SumUpdate) {
        if(System.IO.File.Exists(File.DataPath+"save.dat")) {
          if(System.IO.File.Exists(File.DataPath+"save_backup.dat")) {
            System.IO.File.Delete(File.DataPath+"save_backup.dat");
          }
          System.IO.File.Copy(File.DataPath+"save.dat",File.DataPath+"save_backup.dat");
        }
        SumOld=SumNew;
        SumUpdate=false;
      }
      //ファイル書き込み
      File.Write(File.DataPath+"save.dat",writer.GetArray());
    }

    //チェックサム処理
    public static bool LoadCheckSum(byte[] binary) {
      if(binary==null) {
        Error="LoadData is null.";
        return false;
      }
      if(binary.Length<4) {
        Error="LoadData is too short.";
        return false;
      }
      //チェックサムをバイナリより取得
      BinaryReader obj=new BinaryReader(binary);
      obj.Pos=obj.Size-4;
      int posTmp=obj.Pos;
      byte[] dataTmp=obj.Data;
      SumNew=(uint)obj.GetInt();
      // Recording the loaded sum as SumOld means a save of unchanged data rewrites save.dat
      // without replacing the backup.
      SumOld=SumNew;
      if(!CheckSum(SumNew,dataTmp,posTmp)) {
        Error="CheckSum unmatche!";
        return false;
      }
      return true;
    }

    private static bool CheckSum(uint sum, byte[] data, int length) {
      uint sum2=MakeSum(data,length);
      if(sum!=sum2) {
        return false;
      }
      return true;
    }

    private static uint MakeSum(byte[] data, int length) {
      byte byteStep=0;      //bias
      byte byteKey=0x39;    //決まった値
      uint r=0xcbf29ce4;
      for(int i=0; i<length; ++i) {
        byte d=data[i];
        // Subtraction binds tighter than XOR, so this is byteKey^(d-byteStep). byteStep wraps as a
        // byte: 0, 178, 100, 22 and so on.
        byte d2=(byte)(byteKey^d-byteStep);
        byteKey=d;      //１つ前のデータと混ぜ合わせる
        byteStep+=178;
        // Addition binds tighter than XOR. The shifts add up to r*435 modulo 2^32, and d2 is then
        // XORed in.
        r=r+(r<<1)+(r<<4)+(r<<5)+(r<<7)+(r<<8)^d2;
      }
      return r;
    }
  }
}
