/*
 * Base MonoBehaviour for scenes. Awake stores the newest scene in MainScene and calls Sys.Create.
 * OnDestroy clears MainScene only if it still refers to this scene.
 */
using UnityEngine;
using Garrimex;

namespace Garrimex
{
/// <summary>全てのシーンが継承する基底クラス</summary>
public class BaseScene : MonoBehaviour
{
	/// <summary>メインシーンの参照。制作するゲームでシーンが複数存在しない場合有効</summary>
	public static BaseScene MainScene { get; private set; }

	/// <summary>メインシーンから継承して、毎フレーム処理させるコール関数</summary>
	public virtual void UpdateMain()
	{
	}

	public virtual void Awake()
	{
		MainScene = this;
		Sys.Create();
	}

	public virtual void OnDestroy()
	{
		if (MainScene == this)
		{
			MainScene = null;
		}
	}
}

}	// namespace Sx
