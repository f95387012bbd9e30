/*
 * Builds and plays a parent cinema track that owns one child track per chosen entry of a
 * CinemaOrder. The Set…ChildTrack methods give each child track a single cut and record that cut
 * against its ArmOrder in the caller's dictionary. PrepareChild readies every child and links its
 * cut to this track's PlayCut. AddStack queues plays, and PlayChild starts that many children in
 * list order, so the children are used up one by one across calls. Update, Stop and Delete run the
 * base track first, then every child.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 親トラック用実装
/// </summary>
public class ParentTrack : CinemaTrack
{
	/// <summary>
	/// 子トラック
	/// </summary>
	private List<ChildTrackData> mChildTrack;
	/// <summary>
	/// スタック数、再生するトラック数
	/// </summary>
	private int mStackCount;
	/// <summary>
	/// 何個再生したか
	/// </summary>
	private int mNowCount;

	/// <summary>
	/// コンストラクタ、初期化
	/// </summary>
	public ParentTrack(BattleCinema.TRACK_NO no = BattleCinema.TRACK_NO.NONE) :
		base(no, 0f)
	{
		// 変数の初期化
		mChildTrack = new List<ChildTrackData>();
		mStackCount = 0;
		mNowCount = 0;
	}

	/// <summary>
	/// 削除時に呼ばれる
	/// </summary>
	public override void Delete()
	{
		base.Delete();
		// 子供もろとも消去
		foreach (ChildTrackData track in mChildTrack)
		{
			track.Track.Delete();
		}
		// The list is cleared after deletion, so later Update, Stop and PlayChild calls no longer
		// reach the deleted children.
		mChildTrack.Clear();
	}

	/// <summary>
	/// 更新
	/// </summary>
	public override void Update()
	{
		base.Update();
		foreach (ChildTrackData track in mChildTrack)
		{
			track.Track.Update();
		}
	}

	/// <summary>
	/// 停止、子トラックも止める
	/// </summary>
	public override void Stop()
	{
		base.Stop();
		foreach (ChildTrackData track in mChildTrack)
		{
			track.Track.Stop();
		}
	}

	/// <summary>
	/// 攻撃側のトラックデータをセットする
	/// </summary>
	public void SetAttackChildTrack(CinemaOrder cinema_order,
		Dictionary<CinemaCut, ArmOrder> arm_orders)
	{
		// Entry 0 of the order gets no child track here; only entries from index 1 on do, so an
		// order of length 3 yields two attack children.
		for (int i = 1; i < cinema_order.Length; ++i)
		{
			// トラックを作成する
			var track = new CinemaTrack(BattleCinema.TRACK_NO.NONE, 0f);
			var short_cut = BattleCinema.GetAttackShortCut(cinema_order[i].Arms.AID);
			// The attacker's robot is the cut's first actor and the defender's robot the second;
			// the last argument is true for any force other than ALLY.
			var cut = track.AddCut(short_cut,
				cinema_order[i].AtkMapUnit.Robot,
				cinema_order[i].DefMapUnit.Robot,
				false, cinema_order[i].AtkMapUnit.GUnit.Force == FORCE.ALLY ? false : true);
			mChildTrack.Add(new ChildTrackData(cinema_order[i].AtkMapUnit.Robot, track, cinema_order[i]));
			// Dictionary.Add throws if the same cut is already a key, so each cut can be
			// registered only once; the caller can later look up the ArmOrder by cut.
			arm_orders.Add(cut, cinema_order[i]);
		}
	}

	/// <summary>
	/// 防御側のトラックデータをセットする
	/// </summary>
	public void SetDamageChildTrack(CinemaOrder cinema_order,
		Dictionary<CinemaCut, ArmOrder> arm_orders)
	{
		for (int i = 0; i < cinema_order.Length; ++i)
		{
			// トラックを作成する
			var track = new CinemaTrack(BattleCinema.TRACK_NO.NONE, 0f);
			var short_cut = BattleCinema.GetDamageShortCut(cinema_order[i].Arms.AID);
			// The roles are swapped from the attack case: the defender is the first actor and the
			// attacker the second.
			var cut = track.AddCut(short_cut,
				cinema_order[i].DefMapUnit.Robot,
				cinema_order[i].AtkMapUnit.Robot,
				false, cinema_order[i].DefMapUnit.GUnit.Force == FORCE.ALLY ? false : true);
			// Damage children pass false for Detach, so PlayChild leaves their actor attached to
			// the parent cut, unlike attack children.
			mChildTrack.Add(new ChildTrackData(cinema_order[i].DefMapUnit.Robot, track, cinema_order[i], false));
			arm_orders.Add(cut, cinema_order[i]);
		}
	}

	/// <summary>
	/// ボス戦用の子トラク設定
	/// </summary>
	public void SetBossDamageChildTrack(CinemaOrder cinema_order,
		Dictionary<CinemaCut, ArmOrder> arm_orders, GameObject dummy)
	{
		for (int i = 0; i < cinema_order.Length; ++i)
		{
			// トラックを作成する
			var track = new CinemaTrack(BattleCinema.TRACK_NO.NONE, 0f);
			var short_cut = BattleCinema.GetDamageShortCut(cinema_order[i].Arms.AID);
			// The dummy object takes the first actor slot instead of the defender's robot, while
			// the child data still records the defender's robot as its Actor.
			var cut = track.AddCut(short_cut,
				dummy,
				cinema_order[i].AtkMapUnit.Robot,
				false, cinema_order[i].DefMapUnit.GUnit.Force == FORCE.ALLY ? false : true);
			mChildTrack.Add(new ChildTrackData(cinema_order[i].DefMapUnit.Robot, track, cinema_order[i], false));
			arm_orders.Add(cut, cinema_order[i]);
		}
	}

	/// <summary>
	/// 子トラック用のデータ
	/// </summary>
	private struct ChildTrackData
	{
		public GameObject Actor;
		public CinemaTrack Track;
		public ArmOrder Order;
		/// <summary>
		/// When true, PlayChild detaches Actor from the parent's PlayCut before playing; it
		/// defaults to true, which only the attack children keep.
		/// </summary>
		public bool Detach;

		public ChildTrackData(GameObject actor, CinemaTrack track, ArmOrder order, bool detach = true)
		{
			Actor = actor;
			Track = track;
			Order = order;
			Detach = detach;
		}
	}

	/// <summary>
	/// 子トラックを起動するための準備
	/// </summary>
	public void PrepareChild()
	{
		if (mChildTrack.Count == 0)
		{
			// 子供いないなら何もしない
			return;
		}
		foreach (ChildTrackData track in mChildTrack)
		{
			track.Track.PreparePlay();
			// Each child's cut takes this track's current PlayCut as its parent, so this track's
			// PlayCut must already be set when this runs.
			track.Track.PlayCut.ParentCut = PlayCut;
		}
	}

	/// <summary>
	/// スタック数を増やす
	/// </summary>
	public void AddStack()
	{
		// Each call lets one more child start at the next PlayChild; calls beyond the number of
		// children left are dropped there.
		mStackCount++;
	}

	/// <summary>
	/// 子トラックの再生
	/// </summary>
	public void PlayChild(CinemaUI ui)
	{
		// Example: with three children and two AddStack calls, this plays children 0 and 1; a
		// later AddStack and PlayChild plays child 2, and any further stacks find no child left.
		for (int i = 0; i < mStackCount; ++i)
		{
			if (mNowCount >= mChildTrack.Count)
			{
				break;
			}
			// 親に定位置を渡す
			if (PlayCut != null)
			{
				if (mChildTrack[mNowCount].Detach)
				{
					CinemaUtil.DetachActor(PlayCut, mChildTrack[mNowCount].Actor);
				}
			}
			mChildTrack[mNowCount].Track.Play();
			// LINK_DAMAGE tracks show, through the UI, the ON_HIT special action names for the
			// child's order, using the link table.
			if (TrackNo == BattleCinema.TRACK_NO.LINK_DAMAGE)
			{
				ui.PlayAddEffect(SPActs.GetSPActsName(mChildTrack[mNowCount].Order, SPActs.DISP_TIMING.ON_HIT, true));
			}
			// LINK_ATTACK tracks play a randomly picked attack voice for the attacker's girl,
			// passing mNowCount as the play index.
			if (TrackNo == BattleCinema.TRACK_NO.LINK_ATTACK)
			{
				var action = CinemaCutin.RandAttackVoice(
					mChildTrack[mNowCount].Order.Atk.MainArms,
					mChildTrack[mNowCount].Order.Atk,
					mChildTrack[mNowCount].Order.Def);
				var gid = mChildTrack[mNowCount].Order.Atk.Girl.GID;
				SoundUtil.PlayGirlsVoice(gid, action, mNowCount);
			}
			++mNowCount;
		}
		// The stack is cleared even when the loop stops early for lack of children, so unused
		// stacks are not carried into the next call.
		mStackCount = 0;
	}
}
