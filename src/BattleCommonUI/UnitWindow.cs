namespace BattleCommonUI
{
	using UnityEngine;

	/// <summary>
	/// ユニット全般のWindow処理を司るクラス.
	/// </summary>
	public abstract class UnitWindow
	{
		// 定数.
		/// <summary>
		/// 赤.
		/// </summary>
		protected const float Red		= 0.30f;
		/// <summary>
		/// 黄.
		/// </summary>
		protected const float Yellow	= 0.60f;
		// メンバ変数.
		/// <summary>
		/// 表記ウィンドウ本体.
		/// </summary>
		protected Garrimex.AePlayer mWindow;
		/// <summary>
		/// 女の子の持つHPゲージ.
		/// </summary>
		protected AeLayerGauge mHpGauge;
		/// <summary>
		/// HPバー用Atlas.
		/// </summary>
		protected Garrimex.Atlas mAtlas;
		/// <summary>
		/// 女の子Atlas.
		/// </summary>
		protected Garrimex.Atlas mAtlasFace;
		/// <summary>
		/// ダメージ関係.
		/// </summary>
		protected DamageAeList mDamage;
		/// <summary>
		/// 状況.
		/// </summary>
		protected State mState;
		/// <summary>
		/// NONE is the starting value, set before any health colour has been picked.
		/// </summary>
		protected enum State
		{
			NONE = 0,
			GREEN,
			YELLOW,
			RED,
		};

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public UnitWindow()
		{
			// Subclasses fill these in, so each starts out empty and unbroken.
			Unit = null;
			GUnit = null;
			IsBreak = false;
			mState = State.NONE;
		}

		/// <summary>
		/// ウィンドウAe取得.
		/// </summary>
		public Garrimex.AePlayer Ae
		{
			get { return mWindow; }
		}
		/// <summary>
		/// GirlsUnit取得.
		/// </summary>
		public GirlsUnit GUnit { get; protected set; }
		/// <summary>
		/// TeamUnit取得.
		/// </summary>
		public TeamUnit Unit { get; protected set; }
		/// <summary>
		/// 撃破フラグ取得.
		/// </summary>
		public bool IsBreak { get; protected set; }

		/// <summary>
		/// デリート.
		/// </summary>
		public virtual void Delete()
		{
			// Nulls the field after releasing it, so a second Delete does nothing.
			if (mWindow != null)
			{
				mWindow.Delete();
				mWindow = null;
			}
		}

		/// <summary>
		/// メイン.
		/// </summary>
		public abstract void Main();
	}
}
