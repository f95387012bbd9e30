/*
 * Keeps a list of experience boost entries and refreshes it from the server. ServerRead first
 * clears every entry's IsUpdate flag, then queues a request. When the response arrives, each boost
 * from the server either updates the held entry with the same ID or is added as a new one. Entries
 * whose IsUpdate is still false are then removed.
 */
using Dalrenex;
using System;
using System.Collections.Generic;
using DATA = BaseAPI.DATA;

/// <summary>
/// 経験値ブースト用クラス
/// </summary>
public class EXP_UP {
	public List<ExpUpChild> Holder;

	public EXP_UP() {
		Holder = new List<ExpUpChild>();
	}

	public int HOLDER_CNT {
		 get {return Holder.Count;}
	}

	/// <summary>
	/// Checks every entry rather than stopping at the first match. It is false for an empty list.
	/// </summary>
	public bool CheckActive {
		get {
			bool result = false;
			for(int i=0; i<Holder.Count; ++i) {
				result |= Holder[i].CheckActive;
			}
			return result;
		}
	}

	public ExpUpChild this[int index] {
		get {
			return (Holder[index]);
		}
	}

	public ExpUpChild GetExpUpByType(ITEMBOOST_TYPE type) {
		foreach (ExpUpChild expup in Holder) {
			if (type == expup.Type) return expup;
		}
		return null;
	}

	public void OnDestroy() {
		if(Holder != null) {
			Holder.Clear();
			Holder = null;
		}
	}

	public void ServerRead() {
		foreach (ExpUpChild childgirl in this.Holder)
			childgirl.IsUpdate = false;
		BaseAPI.AddQueue(() => WebAPI.Exp_boost.check_now_boost(() => {
			int big = BaseAPI.getInt(DATA.EXP_BOOST_NUM);
			DateTime server_at = BaseAPI.getString(DATA.SERVER_AT).ToDateTime();
			var holder = BaseAPI.getData(DATA.EXP_BOOST);
			// The count the server reports sets the loop bound, and the check below caps it at the
			// entries actually returned. For example, a count of 3 with 2 entries processes only
			// 2.
			for(int i=0; i<big; ++i) {
				if(i >= holder.Count) break;
				var targetid = BaseAPI.getInt(holder[i], DATA.ID);
				var index = this.Holder.FindIndex(a_ => a_.ID == targetid);
				if (index >= 0) this.Holder[index].Set(server_at, holder[i]);
				else {
					var hold = new ExpUpChild();
					hold.Set(server_at, holder[i]);
					this.Holder.Add(hold);
				}
			}
			{
				// Removal goes through a snapshot because removing from Holder while enumerating
				// it would throw.
				var userdata_copy = new List<ExpUpChild>(this.Holder);
				foreach (var userdata in userdata_copy)
					if (!userdata.IsUpdate) this.Holder.Remove(userdata);
			}
		}));
	}
}
