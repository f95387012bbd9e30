/*
 * Sets up and drives rendering in a virtual coordinate space that keeps a 1920x1080 area at 16:9
 * and widens one axis to match the device aspect. Init must run first: it loads the shared
 * materials, computes ScreenW and ScreenH, creates the BACK, MAIN and FRONT camera layers that
 * depend on them, initialises the drawing subsystems and stores the pixel-to-virtual conversion
 * factors. Update runs each frame to clear every layer and reset the subsystems; SetLayer chooses
 * which layer drawing targets.
 */
using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// 描画用クラス
	/// </summary>
	public class Graphic
	{
		/// <summary>
		/// 16:9のアスペクト比
		/// </summary>
		public const float	ASPECT_RATE = 1920.0f / 1080.0f;

		///--- material ---

		/// <summary>
		/// マテリアルテーブル
		/// </summary>
		public static Material[]	MatTable;

		/// <summary>
		/// カラー描画用
		/// </summary>
		public static Material		MatColor;

		/// <summary>
		/// テキスト描画用
		/// </summary>
		public static Material		MatText;

		/// <summary>
		/// マスク描画用
		/// </summary>
		public static Material		MatMask;

		/// <summary>
		/// 光の初期値
		/// </summary>
		public static int AddPass = 0;

		/// <summary>
		/// 描画画面サイズX
		/// </summary>
		public static float	ScreenW
		{
			get; private set;
		}

		/// <summary>
		/// 描画画面サイズY
		/// </summary>
		public static float ScreenH
		{
			get; private set;
		}

		/// <summary>
		/// レイヤー情報
		/// </summary>
		private static LayerObject[] layer_ = new LayerObject[32];

		/// <summary>
		/// レイヤー設定
		/// </summary>
		public static void CreateLayer(Layer layer, int depth, CameraClearFlags flag = CameraClearFlags.Nothing, bool three_d = false)
		{
			string name = "layer";
			GameObject obj = new GameObject(name);
			obj.SetParent(Sys.Object);
			obj.isStatic = true;
			// The Layer value doubles as the Unity layer index, and cullingMask below limits this
			// camera to that layer, so each camera renders only its own layer's objects.
			obj.layer = (int)layer;
			layer_[(int)layer] = obj.AddComponent<LayerObject>();
			Camera camera = obj.AddComponent<Camera>();
			layer_[(int)layer].Camera = camera;
			camera.clearFlags = flag;
			// Converted through ColorEx to Color; on little-endian hardware 0x000000FF fills the a
			// byte, giving opaque black.
			camera.backgroundColor = new ColorEx(0x000000FFu);
			camera.cullingMask = 1 << (int)layer;
			if(!three_d)
			{
				camera.orthographic = true;
				// Half of ScreenH, so the orthographic view spans the full virtual height; ScreenH
				// must already be set.
				camera.orthographicSize = ScreenH * 0.5f;
				camera.nearClipPlane = -1.0f;
				camera.farClipPlane = 1.0f;
				camera.useOcclusionCulling = false;
			}
			else
			{
				camera.orthographic = false;
				// The field of view is 2·atan((ScreenH/2)/2666.5027) in degrees and the camera
				// sits 2666.5027 back, so the z=0 plane shows exactly ScreenH units top to bottom,
				// as in the orthographic case.
				camera.fieldOfView = Mathf.Atan2(ScreenH * 0.5f, 2666.5027f) * 360.0f / Mathf.PI;
				camera.nearClipPlane = 1;
				camera.farClipPlane = 10667.011f;
				obj.transform.position = new Vector3(0.0f, 0.0f, -2666.5027f);
			}
			// Higher depth renders later: BACK at 0, MAIN at 50, FRONT at 90.
			camera.depth = depth;
		}

		/// <summary>
		/// 描画先
		/// </summary>
		public static LayerObject TargetLayer
		{
			get; private set;
		}

		/// <summary>
		/// 描画先を取得する
		/// </summary>
		public static LayerObject GetLayer(Layer layer)
		{
			return layer_[(int)layer];
		}

		/// <summary>
		/// レイヤーを削除する
		/// </summary>
		public static void DeleteLayer(Layer layer)
		{
			LayerObject obj = layer_[(int)layer];
			// The second test uses Unity's object bool, which is false for an already destroyed
			// component.
			if(obj != null && obj)
			{
				UnityEx.Delete(obj.gameObject);
			}
			layer_[(int)layer] = null;
		}

		/// <summary>
		/// 描画先を設定する
		/// </summary>
		public static void SetLayer(Layer layer)
		{
			LayerObject obj = layer_[(int)layer];
			TargetLayer = obj;
		}

		/// <summary>
		/// 座標変換(X値の実座標→仮想座標, 仮想座標→実座標)
		/// </summary>
		private static float otv_x_, vto_x_;

		/// <summary>
		/// 座標変換(Y値の実座標→仮想座標, 仮想座標→実座標)
		/// </summary>
		private static float otv_y_, vto_y_;

		/// <summary>
		/// 座標情報を仮想座標に変換する
		/// </summary>
		public static void ChangePositionOrginalToVirtual(ref float x, ref float y)
		{
			// Scales device pixels to virtual units, then moves the origin to the centre; with
			// ScreenW 2400 on a 2400-wide screen, x 0 becomes -1200 and x 2400 becomes 1200.
			x = x * otv_x_ - ScreenW * 0.5f;
			y = y * otv_y_ - ScreenH * 0.5f;
		}

		/// <summary>
		/// 座標情報を実座標に変換する
		/// </summary>
		public static void ChangePositionVirtualToOrginal(ref float x, ref float y)
		{
			x = (x + ScreenW * 0.5f) * vto_x_;
			y = (y + ScreenH * 0.5f) * vto_y_;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Init()
		{
			///--- material ---
			MatTable = new Material[5];
			// MatTable is indexed by Attribute, so its size of 5 must cover every mode used.
			MatTable[(int)Attribute.NORMAL]		= new Material(Resources.Load<Shader>("Garrimex/SxNormal"));
			MatTable[(int)Attribute.PLUS]			= new Material(Resources.Load<Shader>("Garrimex/SxPlus"));
			MatTable[(int)Attribute.SCREEN]		= new Material(Resources.Load<Shader>("Garrimex/SxScreen"));
			MatTable[(int)Attribute.SEPIA]			= new Material(Resources.Load<Shader>("Garrimex/SxSepia"));
			MatTable[(int)Attribute.MONOCHROME]	= new Material(Resources.Load<Shader>("Garrimex/SxMonochrome"));
			MatColor	= new Material(Resources.Load<Shader>("Garrimex/SxColor"));
			MatText		= new Material(Resources.Load<Shader>("Garrimex/SxText"));
			MatMask		= new Material(Resources.Load<Shader>("Garrimex/SxMask"));

			// 16:9の解像度にする
			float sw = (float)Screen.width;
			float sh = (float)Screen.height;
			float sa = (float)Screen.width / (float)Screen.height;
			// Wider than 16:9 keeps height 1080 and widens ScreenW: 2400x1080 gives
			// 1920·2400/(1080·1.7778)=2400. Otherwise width stays 1920 and height grows: 1440x1080
			// gives ScreenH 1080·1080/(1440·0.5625)=1440.
			if(ASPECT_RATE < sa)
			{
				ScreenW = 1920.0f * sw / (sh * ASPECT_RATE);
				ScreenH = 1080.0f;
			}
			else
			{
				ScreenW = 1920.0f;
				ScreenH = 1080.0f * sh / (sw * (1.0f / ASPECT_RATE));
			}

			// Only BACK clears to its background colour; MAIN and FRONT draw over it.
			CreateLayer(Layer.BACK, 0, CameraClearFlags.SolidColor, true);
			CreateLayer(Layer.MAIN, 50, CameraClearFlags.Nothing, true);
			CreateLayer(Layer.FRONT, 90, CameraClearFlags.Nothing, true);
			SetLayer(Layer.MAIN);
			Sprite.Init();
			Text.Init();
			Fig.Init();
			AePlayer.Init();
			Mask.Init(true);

			// 座標変換値の実値→仮想値
			otv_x_ = ScreenW / sw;
			otv_y_ = ScreenH / sh;

			// 座標変換値の仮想値→実値
			vto_x_ = sw / ScreenW;
			vto_y_ = sh / ScreenH;
		}

		/// <summary>
		/// クリア
		/// </summary>
		public static void Clear()
		{
			// レンダーテクスチャ破棄
			DrawObject.NowTex = null;
			// Drops texture references from every blend-mode material.
			foreach(Material mat in MatTable)
			{
				mat.mainTexture = null;
				mat.SetTexture("_AlphaTex", null);
			}

			// マテリアルテクスチャ破棄
			MatText.mainTexture = null;

			// マテリアルテクスチャ破棄
			MatMask.mainTexture = null;
			MatMask.SetTexture("_AlphaTex", null);
		}

		/// <summary>
		/// 更新
		/// </summary>
		public static void Update()
		{
			foreach(LayerObject lay in layer_)
			{
				if(lay != null)
				{
					// Each layer is cleared before the subsystems reset their per-frame state.
					lay.Clear();
				}
			}
			Sprite.Update();
			Text.Update();
			Fig.Update();
		}

		/// <summary>
		/// 更新
		/// </summary>
		public static void UpdateAfter()
		{
			Text.UpdateAfter();
		}
	};
}	// namespace Garrimex
