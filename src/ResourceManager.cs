using UnityEngine;
using System.Collections.Generic;
using Dalrenex;

/// <summary>
/// リソース管理
/// @notice リソースを一時的にこの管理クラスに窯入れすれることによって計算量を減らす
/// </summary>
public class ResourceManager : MonoBehaviour {

	/// <summary>
	/// 唯一のインスタンス
	/// </summary>
	private static ResourceManager Inst;

	/// <summary>
	/// キー/複数のゲームオブジェクトで構成
	/// </summary>
	private Dictionary<string, List<GameObject> > Dic;

	/// <summary>
	/// 生成
	/// </summary>
	private void Awake()
	{
		// Only the first instance is registered; any later instance does not replace it.
		if(Inst == null)
		{
			Inst = this;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void OnDestroy()
	{
		// This clears the static reference only when the destroyed object is the registered instance.
		if(Inst == this)
		{
			Inst = null;
		}
	}

	/// <summary>
	/// 初期化　リソース管理を起動する
	/// </summary>
	public static void Init()
	{
		if(Inst != null)
		{
			Delete();
			// Delete sets Dic to null, so a new dictionary is needed here. Create and Release do
			// nothing until Init has run with an instance present.
			Inst.Dic = new Dictionary<string, List<GameObject>>();
		}
	}

	/// <summary>
	/// 削除　使ったすべてのゲームオブジェクトを削除、リソースの使いまわしをしているのでシーン遷移などで使う
	/// </summary>
	public static void Delete()
	{
		if(Inst != null)
		{
			if(Inst.Dic != null)
			{
				foreach(List<GameObject> list in Inst.Dic.Values)
				{
					if(list != null)
					{
						foreach(GameObject prog in list)
						{
							if(prog != null)
							{
								GameObject.Destroy(prog);
							}
						}
						list.Clear();
					}
				}
				Inst.Dic.Clear();
				Inst.Dic = null;
			}
		}
	}

	/// <summary>
	/// 生成(リソースロード、一つでも仕様していないキーでとりあえず生成してリスト残す、)
	/// </summary>
	/// <param name="path">Path.</param>
	/// <param name="key">Key.</param>
	/// <param name="bNone">If set to <c>true</c> b none.</param>
	public static GameObject Create(string path, string key = null, bool bNone = false)
	{
		GameObject obj = null;

		if(Inst != null && Inst.Dic != null)
		{
			if(key == null)
			{
				key = path;
			}

			// An object counts as free in the pool when it is inactive. Release makes it inactive,
			// and reuse makes it active again.
			if(Inst.Dic.ContainsKey(key) == true)
			{
				// リスト内に管理対象キーが存在した場合
				obj = Inst.Dic[key].Find((GameObject a) => {  return a != null && !a.activeSelf;  } );
				
				// 非アクティブなオブジェクトが存在しない
				if(obj == null)
				{
					if(bNone == true)
					{
						// With bNone an empty GameObject is pooled under the key, so "NONE"
						// effects get a placeholder and no asset is loaded.
						obj = new GameObject();
					}
					else
					{
						obj = Loader.Model.CreateInstance(path);
					}
					
					Inst.Dic[key].Add(obj);
				}
			}
			else
			{
				// リスト内に管理対象キーが存在しない
				Inst.Dic.Add(key, new List<GameObject>());
				if(bNone == true)
				{
					obj = new GameObject();
				}
				else
				{
					obj = Loader.Model.CreateInstance(path);
				}
				
				Inst.Dic[key].Add(obj);
			}
			
			// Pooled objects are always reparented under the manager, so any earlier parent a
			// caller gave is undone.
			obj.transform.SetParent(Inst.gameObject.transform);

			// 生成前にtrueにする、アクティブ化後にパーティクルの再生する必要がある
			Utility.ForEach(obj.transform, (Transform t)=>{ t.gameObject.SetActive(true); } );
			

			// パーティクル１番下まで再生
			foreach(ParticleSystem p in obj.GetComponentsInChildren<ParticleSystem>())
			{
				p.Play();
			}

			// アニメートを更新
			foreach(Animator a in obj.GetComponentsInChildren<Animator>())
			{
				// A zero-time update applies the Animator's first pose at once, with no frame
				// where the object shows its old state.
				a.Update(0.0f);
			}
		}

		return obj;
	}

	/// <summary>
	/// 生成(アームエフェクト用)
	/// 
	/// </summary>
	/// <returns>The arms effect.</returns>
	/// <param name="name">Name.</param>
	public static GameObject CreateArmsEffect(string name)
	{
		string path = "Model/Effect/" + name;

		// The path doubles as the key, so every use of the same effect name shares one pool.
		return Create(path, null, name=="NONE");
	}

	/// <summary>
	/// 生成(アームエフェクト用、頭とエフェクトで別れてる奴、ダメージ頭とかミサイル用)
	/// 
	/// </summary>
	/// <returns>The arms effect head.</returns>
	/// <param name="name">Name.</param>
	/// <param name="effect_action">Effect_action.</param>
	public static GameObject CreateArmsEffectHead(string name, string effect_action)
	{
		string path = "Model/Effect/" + name;
		
		// The key includes effect_action, so the same head effect used by different actions is
		// pooled separately.
		return Create(path, effect_action + "/" + name, name=="NONE");
	}
	
	/// <summary>
	/// 解放(相対していた取得GameObjectは参照不要になったら返してあげよう)
	/// </summary>
	/// <param name="gobj">Gobj.</param>
	public static void Release(GameObject gobj)
	{
		if(Inst != null)
		{
			if(gobj != null)
			{
				// The object is only hidden and kept in the pool. It is destroyed only by Delete.
				gobj.SetActive(false);
				gobj.transform.SetParent(Inst.gameObject.transform);
			}
		}
	}
}
