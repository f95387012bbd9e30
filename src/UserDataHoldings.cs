using System;
using System.Collections.Generic;
using UnityEngine;

public class ITEMS
{
	Dictionary<string, HoldItem> Data;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ITEMS"/> class.
	/// </summary>
	public ITEMS() {
		Data = new Dictionary<string, HoldItem>();
		// Makes one entry for every item in the master list, starting at count 0. Indexers can
		// then look up any master key without checking first.
		foreach (string key in OriginData.Items.List.Keys) {
			Data.Add(key, new HoldItem(key, 0));
		}
	}
	
	/// <summary>
	/// Gets the DA t_ max.
	/// </summary>
	/// <value>The DA t_ max.</value>
	public int DATA_MAX {
		get { return Data.Count; }
	}
	
	/// <summary>
	/// Gets the list.
	/// </summary>
	/// <value>The list.</value>
	public Dictionary<string, HoldItem> List {
		get { return Data; }
	}
	
	/// <summary>
	/// Gets the <see cref="ITEMS"/> with the specified key.
	/// </summary>
	/// <param name="key">Key.</param>
	public HoldItem this[string key] {
		get { return Data[key]; }
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public void OnDestroy() {
		if (Data != null) { Data.Clear(); Data = null; }
	}
	
	#region セーブ＆ロード
	#region バージョン 0001
	public void LoadVer0001(Garrimex.BinaryReader reader)
	{
		int num = reader.GetInt();
		for (int i = 0; i < num; ++i) {
			// Each stored item is read so the stream moves forward, but the result is thrown away.
			// Counts come from the server instead.
			HoldItem.LoadVer0001(reader);
		}
	}
	
	public void SaveVer0001(Garrimex.BinaryBuilder writer)
	{
		// The count goes first so that load knows how many records follow. It must match the
		// number of records written.
		writer.Add(DATA_MAX);
		foreach (HoldItem item in Data.Values) {
			HoldItem.SaveVer0001(item, writer);
		}
	}
	#endregion
	#endregion

	#region サーバー通信
	public void ServerRead(Action cb = null) {
		BaseAPI.AddQueue(delegate {
			WebAPI.Item.get_data(delegate {
				for (int i = 0; i < BaseAPI.Length; i++) {
					string ItemId = BaseAPI.getString(i, BaseAPI.DATA.TYPE);
					int Count = BaseAPI.getInt(i, BaseAPI.DATA.QUANTITY);
					// An item ID from the server that is not in the master list throws
					// KeyNotFoundException.
					UserData.Items[ItemId].Count = Count;
					UserData.Items[ItemId].Get = true;
				}
				
				if (cb != null) cb.Invoke();
			}, null);
		});
	}
	
	public HoldItem SetServerData(LitJson.JsonData data) {
		string ItemId = BaseAPI.getString(data, BaseAPI.DATA.TYPE);
		int Count = BaseAPI.getInt(data, BaseAPI.DATA.QUANTITY);
		UserData.Items[ItemId].Count = Count;
		UserData.Root.SetUserExpandItem(ItemId, data);
		UserData.Items[ItemId].Get = true;
		return UserData.Items[ItemId];
	}
	
	/// <summary>
	/// Create the specified id and quantity.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="quantity">Quantity.</param>
	/// <param name="cb">Cb.</param>
	public void Create(string id = null, int quantity = 1, Action cb = null) {
		// The server sends back the resulting total, not the change, so Count is set directly.
		WebAPI.Debug.item_increase(id, quantity, delegate {
				string ItemId = BaseAPI.getString(BaseAPI.DATA.TYPE);
				int Count = BaseAPI.getInt(BaseAPI.DATA.QUANTITY);
				UserData.Items[ItemId].Count = Count;
				if(cb != null) cb.Invoke();
			}, null
		);
	}
	#endregion

	/// <summary>
	/// Props the new flag off.
	/// </summary>
	public void NewFlagOff() {
		foreach(HoldItem item in List.Values) {
			if(item == null) continue;
			// NewFlagRead moves held items from NEW to READ. This step clears READ back to NONE.
			if(item.NewState == UserData.NEW_FLAG.READ) {
				item.NewState = UserData.NEW_FLAG.NONE;
			}
		}
	}
	
	/// <summary>
	/// Props the new flag read.
	/// </summary>
	public void NewFlagRead() {
		foreach(HoldItem item in List.Values) {
			if(item == null) continue;
			if(item.Count == 0) continue;
			
			if(item.NewState == UserData.NEW_FLAG.NEW) {
				item.NewState = UserData.NEW_FLAG.READ;
			}
		}
	}
}

/// <summary>
/// メール個別
/// </summary>
public class HoldMail
{
	public bool IsUpdate;

	/// <summary>
	/// Initializes a new instance of the <see cref="HoldMail"/> class.
	/// </summary>
	public HoldMail()
	{
		IsNew = true;
		IsRead = false;
		DUID = -1;
		MailID = -1;
		Title = string.Empty;
		Heading = string.Empty;
		Text = string.Empty;
		// Three blank rewards by default, so RewardID and the Ver0003 loop always have slots to
		// work on.
		Rewards = new RewardItem[] {
			new RewardItem(REWORD.NONE, string.Empty, 0),
			new RewardItem(REWORD.NONE, string.Empty, 0),
			new RewardItem(REWORD.NONE, string.Empty, 0)
		};
		RewardNumber = 0;
		RewardID = string.Empty;
		DeliveryAt = default(DateTime);
		DeleteAt = default(TimeSpan);
		IsUpdate = true;
	}

	/// <summary>
	/// Gets a value indicating whether this instance has new.
	/// </summary>
	/// <value><c>true</c> if this instance has new; otherwise, <c>false</c>.</value>
	public bool IsNew { get; set; }
	
	/// <summary>
	/// Gets a value indicating whether this instance was newly read.
	/// </summary>
	/// <value><c>true</c> if this instance is read; otherwise, <c>false</c>.</value>
	public bool IsRead { get; set; }

	/// <summary>
	/// DBのデータ取得用のID(サーバー通信用)
	/// </summary>
	public int DUID { get; private set; }

	/// <summary>
	/// メールの内容
	/// </summary>
	public int MailID { get; private set; }
	public string Title { get; private set; }
	public string Heading { get; private set; }
	public string Text { get; private set; }

	/// <summary>
	/// Gets the reward identifier.
	/// </summary>
	/// <value>The reward identifier.</value>
	public string RewardID
	{
		// Reads and writes go to the first reward slot. "NONE" comes back only when the mail has
		// no rewards.
		get { if (Rewards.Length > 0) return Rewards[0].Reward; return "NONE"; }
		set { if (Rewards.Length > 0) Rewards[0].Reward = value; }
	}

	/// <summary>
	/// Gets the reward number.
	/// </summary>
	/// <value>The reward number.</value>
	public int RewardNumber { get; private set; }

	/// <summary>
	/// Gets the rewards.
	/// </summary>
	/// <value>The rewards.</value>
	public RewardItem[] Rewards { get; private set; }
	
	/// <summary>
	/// Gets the time of the mail delivery.
	/// </summary>
	/// <value>The mail delivery DateTime.</value>
	public DateTime DeliveryAt { get; private set; }

	/// <summary>
	/// Gets the remaining time until the deletion of the mail.
	/// </summary>
	/// <value>The deletion remaining time.</value>
	public TimeSpan DeleteAt { get; private set; }

	/// <summary>
	/// Sets the server data.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetServerData(LitJson.JsonData data)
	{
		IsRead = BaseAPI.getInt(data, BaseAPI.DATA.READ) == 0 ? false : true;
		DUID = BaseAPI.getInt(data, BaseAPI.DATA.ID);

		MailID = BaseAPI.getInt(data, BaseAPI.DATA.MAIL_ID);
		Title = BaseAPI.getString(data, BaseAPI.DATA.TITLE);
		Heading = BaseAPI.getString(data, BaseAPI.DATA.HEADING);
		Text = BaseAPI.getString(data, BaseAPI.DATA.TEXT);
		DeliveryAt = Dalrenex.Utility.ToDateTime(BaseAPI.getString(data, BaseAPI.DATA.DELIVERY_AT));
		DeleteAt = Dalrenex.Utility.ToTimeSpan(BaseAPI.getString(data, BaseAPI.DATA.DELETE_AT));

		RewardNumber = BaseAPI.getInt(data, BaseAPI.DATA.REWARD_NUM);
		LitJson.JsonData rewardData = BaseAPI.getData(data, BaseAPI.DATA.REWARD);
		// The array is resized to the server's count. A count of 0 leaves it empty, so RewardID
		// then returns "NONE".
		Rewards = new RewardItem[RewardNumber];
		for (int i = 0; i < RewardNumber; i++)
		{
			if (i < Rewards.Length)
			{
				Rewards[i] = new RewardItem(
					(REWORD)BaseAPI.getInt(rewardData, i, BaseAPI.DATA.TYPE),
					BaseAPI.getString(rewardData, i, BaseAPI.DATA.ID),
					BaseAPI.getInt(rewardData, i, BaseAPI.DATA.NUM));
			}
		}
	}

	#region セーブ＆ロード
	#region 基本部分のロード＆セーブ
	/// <summary>
	/// Loads the mail data using the specified reader, including basic.
	/// </summary>
	/// <returns>The base.</returns>
	/// <param name="reader">Reader.</param>
	public static HoldMail LoadBase(Garrimex.BinaryReader reader)
	{
		HoldMail mail = new HoldMail();
		// The field order must match SaveBase exactly, because the format has no tags.
		mail.IsNew = reader.GetInt() == 1 ? true : false;
		mail.IsRead = reader.GetInt() == 1 ? true : false;
		mail.DUID = reader.GetInt();
		mail.MailID = reader.GetInt();
		mail.Title = reader.GetString();
		mail.Heading = reader.GetString();
		mail.Text = reader.GetString();
		mail.RewardID = reader.GetString();
		mail.DeliveryAt = Dalrenex.Utility.ToDateTime(reader.GetString());
		// DeleteAt is stored as raw ticks. The delivery time goes as a formatted string.
		mail.DeleteAt = new TimeSpan(reader.GetLong());
		return mail;
	}

	/// <summary>
	/// 基本部分のセーブ用
	/// </summary>
	/// <param name="mail">Mail.</param>
	/// <param name="writer">Writer.</param>
	public static void SaveBase(HoldMail mail, Garrimex.BinaryBuilder writer)
	{
		writer.Add(mail.IsNew ? 1 : 0);
		writer.Add(mail.IsRead ? 1 : 0);
		writer.Add(mail.DUID);
		writer.Add(mail.MailID);
		writer.Add(mail.Title);
		writer.Add(mail.Heading);
		writer.Add(mail.Text);
		// RewardID is the first reward's name. In Ver0003 it is written again inside the reward
		// list.
		writer.Add(mail.RewardID);
		writer.Add(mail.DeliveryAt.ToString("yyyy-MM-dd HH:mm:ss"));
		writer.Add(mail.DeleteAt.Ticks);
	}
	#endregion
	
	/// <summary>
	/// バージョン0001 メールのデータを独自形式でローカルファイルからロード
	/// </summary>
	/// <param name="reader">Reader.</param>
	public static HoldMail LoadVer0001(Garrimex.BinaryReader reader)
	{
		HoldMail mail = LoadBase( reader );
		return mail;
	}

	/// <summary>
	/// バージョン01000001 メールのデータを独自形式でローカルファイルからロード
	/// </summary>
	/// <param name="reader">Reader.</param>
	public static HoldMail LoadVer0003(Garrimex.BinaryReader reader)
	{
		HoldMail mail = LoadBase(reader);
		
		mail.RewardNumber = reader.GetInt();
		
		// Loops over the default three slots whatever the stored RewardNumber is. This matches
		// SaveVer0003, which always writes three records.
		for (int i = 0; i < mail.Rewards.Length; i++)
		{
			mail.Rewards[i].Type = (REWORD)reader.GetInt();
			mail.Rewards[i].Name = reader.GetString();
			mail.Rewards[i].Num = reader.GetInt();
		}
		return mail;
	}
	
	/// <summary>
	/// バージョン0001 メールのデータを独自形式でローカルファイルにセーブ
	/// </summary>
	/// <param name="mail">Mail.</param>
	/// <param name="writer">Writer.</param>
	public static void SaveVer0001(HoldMail mail, Garrimex.BinaryBuilder writer)
	{
		if (mail == null) mail = new HoldMail();
		SaveBase( mail, writer );
	}

	/// <summary>
	/// バージョン01000001 メールのデータを独自形式でローカルファイルにセーブ
	/// </summary>
	/// <param name="mail">Mail.</param>
	/// <param name="writer">Writer.</param>
	public static void SaveVer0003(HoldMail mail, Garrimex.BinaryBuilder writer)
	{
		if (mail == null) mail = new HoldMail();
		SaveBase( mail, writer );
		
		writer.Add(mail.RewardNumber);
		// Always three records, padded with blanks, whatever RewardNumber is. Load reads back as
		// many as the new mail's array holds.
		for(int i = 0; i < 3; i++)
		{
			RewardItem reward = i < mail.Rewards.Length ? mail.Rewards[i] : new RewardItem(REWORD.NONE, string.Empty, 0);
			writer.Add((int)reward.Type);
			writer.Add(reward.Name);
			writer.Add(reward.Num);
		}
	}
	#endregion
}

/// <summary>
/// メールの所持情報を保持。送られてきたメールはここに格納
/// </summary>
public class MAILS
{
	private Dictionary<int, HoldMail> Holder;

	/// <summary>
	/// Initializes a new instance of the <see cref="MAILS"/> class.
	/// </summary>
	public MAILS()
	{
		Holder = new Dictionary<int, HoldMail>();
	}

	/// <summary>
	/// Gets the DA t_ max.
	/// </summary>
	/// <value>The DA t_ max.</value>
	public int DATA_MAX {
		get { return Holder.Count; }
	}

	/// <summary>
	/// 未読メールがあるかどうかを確認するプロパティ
	/// </summary>
	/// <value>The is new.</value>
	public bool IsNew
	{
		get
		{
			bool IsUnReadMail = false;
			
			foreach (HoldMail mail in Holder.Values)
			{
				// True if any held mail is unread. An empty holder gives false.
				IsUnReadMail |= mail.IsRead ? false : true;
			}
			
			return IsUnReadMail;
		}
	}
	
	public void OnDestroy() {
		if (Holder != null) { Holder.Clear(); Holder = null; }
	}
	
	/// <summary>
	/// Gets the list.
	/// </summary>
	/// <value>The list.</value>
	public Dictionary<int, HoldMail> List {
		get { return Holder; }
	}
	
	/// <summary>
	/// メイルハンドラのインデクサ
	/// </summary>
	/// <param name="key">Key.</param>
	public HoldMail this[int key] {
		get { return Holder[key]; }
	}

	/// <summary>
	/// Delete the specified Mail.
	/// </summary>
	/// <param name="duid">Duid.</param>
	public void Delete(int duid) {
		if (Holder.ContainsKey(duid) && Holder[duid] != null)
		{
			Holder.Remove(duid);
		}
	}

	/// <summary>
	/// Set the specified data.
	/// </summary>
	/// <param name="data">Data.</param>
	public HoldMail Set(LitJson.JsonData data)
	{
		int dbId = BaseAPI.getInt(data, BaseAPI.DATA.ID);

		if (Holder.ContainsKey(dbId))
		{
			Holder[dbId].SetServerData(data);

			return Holder[dbId];
		}
		else
		{
			HoldMail mail = new HoldMail();

			mail.SetServerData(data);
			// The key is the DUID that was parsed into the mail, which equals dbId above.
			Holder.Add(mail.DUID, mail);

			return mail;
		}
	}
	
	#region セーブ＆ロード
	#region バージョン 0001
	/// <summary>
	/// 独自形式のメールのバージョン0001 を Loadする
	/// </summary>
	/// <param name="reader">Reader.</param>
	public void LoadVer0001(Garrimex.BinaryReader reader)
	{
		int num = reader.GetInt();
		for (int i = 0; i < num; ++i)
		{
			HoldMail mail = HoldMail.LoadVer0001(reader);
			// Add throws if two saved mails share a DUID.
			Holder.Add(mail.DUID, mail);
		}
	}

	/// <summary>
	/// 独自形式のメールのバージョン01000001 を Loadする
	/// </summary>
	/// <param name="reader">Reader.</param>
	public void LoadVer0003(Garrimex.BinaryReader reader)
	{
		int num = reader.GetInt();
		for (int i = 0; i < num; ++i)
		{
			HoldMail mail = HoldMail.LoadVer0003(reader);
			Holder.Add(mail.DUID, mail);
		}
	}

	/// <summary>
	/// バージョン 0001 を Save
	/// </summary>
	/// <param name="writer">Writer.</param>
	public void SaveVer0001(Garrimex.BinaryBuilder writer)
	{
		writer.Add(DATA_MAX);
		foreach (HoldMail mail in Holder.Values)
		{
			HoldMail.SaveVer0001(mail, writer);
		}
	}

	/// <summary>
	/// バージョン 01000001 を Save
	/// </summary>
	/// <param name="writer">Writer.</param>
	public void SaveVer0003(Garrimex.BinaryBuilder writer)
	{
		writer.Add(DATA_MAX);
		foreach (HoldMail mail in Holder.Values)
		{
			HoldMail.SaveVer0003(mail, writer);
		}
	}
	#endregion
	#endregion

	#region サーバー通信
	/// <summary>
	/// Server the read.
	/// </summary>
	/// <param name="cb">Cb.</param>
	public void ServerRead(Action cb = null) {
		BaseAPI.AddQueue(delegate {
			WebAPI.Mail.check(delegate {
				this.ServerRead_Recv(BaseAPI.MethodData);
				
				if (cb != null) cb.Invoke();
			}, null);
		});
	}
	
	/// <summary>
	/// RAWメール一覧の、返答を処理
	/// </summary>
	/// <param name="data">Data.</param>
	public void ServerRead_Recv(LitJson.JsonData data) {
		// Mark and sweep: every mail is marked stale, the server list marks the current ones, and
		// stale ones are removed afterward.
		foreach (HoldMail mail in Holder.Values) {
			mail.IsUpdate = false;
		}
		
		// A boolean reply stands for an empty list, so every held mail is then deleted.
		if (data != null && data.IsBoolean == false)
		{
			for (int i = 0; i < data.Count; i++)
			{
				HoldMail mail = this.Set(data[i]);
				mail.IsUpdate = true;
			}
		}
		
		// Works on a snapshot, because Delete changes the dictionary while it is being looped
		// over.
		List<HoldMail> list = new List<HoldMail>(Holder.Values);
		foreach (HoldMail mail in list)
		{
			if (!mail.IsUpdate)
			{
				this.Delete(mail.DUID);
			}
		}
	}
	#endregion
}

/// <summary>
/// 素材個別
/// </summary>
public class HoldMaterial
{
	/// <summary>
	/// コピーコンストラクタ
	/// </summary>
	/// <param name="_item">Item.</param>
	public HoldMaterial(HoldMaterial _item)
	{
		DUID = _item.DUID;
		MID = _item.MID;
		Count = _item.Count;
		NewState = _item.NewState;
	}
	
	public HoldMaterial()
	{
		Init();
	}
	
	/// <summary>
	/// hno is not used. DUID and NewState stay at their default values here, since Init is not
	/// called.
	/// </summary>
	public HoldMaterial( int hno, string mid )
	{
		MID = mid;
		Count = 1;
	}
	
	/// <summary>
	/// Gets the duid.
	/// </summary>
	/// <value>The D.</value>
	public int DUID { get; private set; }
	
	/// <summary>
	/// mid
	/// </summary>
	/// <value>The identifier.</value>
	public string MID { get; private set; }
	
	/// <summary>
	/// 個数
	/// </summary>
	/// <value>The count.</value>
	public int Count { get; private set; }

	/// <summary>
	/// Gets or sets the state of the new.
	/// </summary>
	/// <value>The state of the new flag.</value>
	public UserData.NEW_FLAG NewState { get; set; }
	
	/// <summary>
	/// Gets a value indicating whether this instance has new.
	/// </summary>
	/// <value><c>true</c> if this instance has new; otherwise, <c>false</c>.</value>
	public bool IsNew { get { return NewState != UserData.NEW_FLAG.NONE; } }

	/// <summary>
	/// Init this instance.
	/// </summary>
	void Init()
	{
		DUID = -1;
		MID = "NONE";
		Count = 0;
		NewState = UserData.NEW_FLAG.NEW;
	}
	
	
	#region セーブ＆ロード
	#region バージョン 0001
	public static HoldMaterial LoadVer0001(Garrimex.BinaryReader reader)
	{
		HoldMaterial material = new HoldMaterial();
		material.DUID = reader.GetInt();
		material.MID = reader.GetString();
		material.Count = reader.GetInt();
		// 新規フラグ
		material.NewState = (UserData.NEW_FLAG)reader.GetInt();
		return material;
	}
	
	public static void SaveVer0001(HoldMaterial material, Garrimex.BinaryBuilder writer)
	{
		if (material == null) material = new HoldMaterial();
		writer.Add(material.DUID);
		writer.Add(material.MID);
		writer.Add(material.Count);
		// 新規フラグ
		writer.Add((int)material.NewState);
	}
	#endregion
	#endregion


	public void SetServerData(LitJson.JsonData data)
	{
		DUID = BaseAPI.getInt(data, BaseAPI.DATA.ID);
		MID = BaseAPI.getString(data, BaseAPI.DATA.TYPE);
		Count = BaseAPI.getInt(data, BaseAPI.DATA.QUANTITY);
	}

	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
	}
	
	/// <summary>
	/// アイテムの増加(js)
	/// </summary>
	/// <param name="count">Count.</param>
	public void AddLocal(int count = 1)
	{
		Count += count;
		// Additions are capped at 99.
		if (Count >= 99) Count = 99;
	}
	
	/// <summary>
	/// アイテムの消費(js)
	/// </summary>
	/// <param name="value">Value.</param>
	public int Use(int value)
	{
		int i = value;
		// Again all or nothing: an amount larger than the count takes nothing and returns 0.
		if ((Count - i) < 0) i = 0;
		Count -= i;
		return i;
	}
}

/// <summary>
/// リソースの個別の種類情報を保持するクラス
/// </summary>
public class HoldResource
{
	int		mNow;
	float	ServerSetTime;
	
	//====================================================================================================
	// 作成系
	//====================================================================================================
	public HoldResource() {
		Init();
	}
	
	public HoldResource( string id, RESOURCE_TYPE type, int cnt = 0 ) {
		Init();
		ID = id;
		TYPE = type;
		Set( cnt );
	}
	
	//====================================================================================================
	// プロパティ
	//====================================================================================================
	public string ID { get; private set; }
	public RESOURCE_TYPE TYPE { get; private set; }

	// 現在値
	public int Now {
		get {
			// Units refilled since the last Set: whole elapsed intervals times the per-interval
			// amount. Example: 250 s elapsed, interval 60, add 1 gives 4 units. Elapsed time is
			// counted from realtimeSinceStartup, so it resets when the app restarts.
			int r = (int)((Time.realtimeSinceStartup-ServerSetTime)/GameCalc.ResourceAddMin(TYPE))*GameCalc.ResourceAdd(TYPE);
			// Refill only brings the value up to Max. Example: mNow 95, Max 100, r 10 gives r 5. A
			// value already above Max through Add gets no refill, but it is not cut back down.
			if (mNow+r>Max)	r = Mathf.Max(Max-mNow, 0);
			// The final clamp to Limit, not Max, so Add can take the value past Max but never past
			// Limit.
			return Mathf.Clamp(mNow+r, 0, Limit);
		}
	}
	// リソース種別番号
	public int TNo { get { return (int)TYPE; } }
	// 通常最大値
	public int Max { get { return GameCalc.ResourceMax(TYPE, UserData.Root.UserLevel); } }
	// 上限値
	public int Limit { get { return GameCalc.ResourceLimit(TYPE, UserData.Root.UserLevel); } }
	
	
	//====================================================================================================
	// ローカル処理系
	//====================================================================================================
	// リソース情報クラスの初期化
	void Init()
	{
		ID = string.Empty;
		TYPE = RESOURCE_TYPE.NONE;
		Set( 0 );
	}

	
	//====================================================================================================
	// セーブ＆ロード
	//====================================================================================================
	
	//----------------------------------------------------------------------------------------------------
	// バージョン情報 0001
	//----------------------------------------------------------------------------------------------------
	public static HoldResource LoadVer0001( Garrimex.BinaryReader reader ) {
		HoldResource res = new HoldResource();
		res.ID = reader.GetString();
		res.TYPE = (RESOURCE_TYPE)reader.GetInt();
		res.Set(reader.GetInt());
		return res;
	}
	
	public static void SaveVer0001( HoldResource res, Garrimex.BinaryBuilder writer ) {
		if ( res==null )	res = new HoldResource();
		writer.Add( res.ID );
		writer.Add( (int)res.TYPE );
		// Saves the derived Now, including time-based refill, not the raw mNow. Load passes it to
		// Set, which restarts the refill clock from the load time.
		writer.Add( res.Now );
	}
	
	public void Clear() {
	}
	
	public void Set( int value ) {
		// Every Set stores a new base value and restarts the refill clock, so Use and Add keep the
		// refill earned so far by passing Now back in.
		mNow = Mathf.Clamp( value, 0, Limit );
		ServerSetTime = Time.realtimeSinceStartup;
	}
	
	public void Set( HoldResource value ) {
		// Copies only when both IDs match, and otherwise does nothing without a sign. It reads Now
		// from the other resource, so its refill carries over.
		if( ID == value.ID ) {
			Set( value.Now );
		}
	}
	
	public int Use( int value ) {
		int r = value;
		// Taking the whole amount is all or nothing. If it would go below zero, nothing is taken
		// and 0 is returned.
		if ( Now-r<0 )	r = 0;		// 減らせるリソースの保有量が無い場合
		Set( Now-r );
		return r;		// 減らすことに成功した量
	}
	
	public int Add( int value ) {
		int r = value;
		// Adds at most up to Limit and returns the amount really added, which may be less than
		// asked for.
		if ( Now+r>Limit )	r = Limit-Now;
		Set( Now+r );
		return r;		// 増やせた量
	}
	
	//====================================================================================================
	// サーバー通信
	//====================================================================================================
	public void ServerRead( Action cb = null ) {
		// A resource with TYPE NONE never goes to the server, but the callback still runs.
		if( TYPE != RESOURCE_TYPE.NONE )
		{
			BaseAPI.AddQueue(delegate {
				WebAPI.Resource.timeover( delegate {
					switch( TYPE ) {
						case RESOURCE_TYPE.GRAVITON:	Set( BaseAPI.getInt( BaseAPI.DATA.RESOURCE_GRAVITY ) );		break;
						case RESOURCE_TYPE.PHOTON:		Set( BaseAPI.getInt( BaseAPI.DATA.RESOURCE_PHOTON ) );		break;
						case RESOURCE_TYPE.RAREMETAL:	Set( BaseAPI.getInt( BaseAPI.DATA.RESOURCE_RAREMETAL ) );	break;
						case RESOURCE_TYPE.NANOMACHINE:	Set( BaseAPI.getInt( BaseAPI.DATA.RESOURCE_NANOMACHINE ) );	break;
					}
					if (cb != null) cb.Invoke();
				},
				delegate {
					if (cb != null) cb.Invoke();
				});
			});
		}
		else
		{
			if (cb != null) cb.Invoke();
		}
	}

	/// <summary>
	/// Servers the use.
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="cb">Cb.</param>
	public void ServerUse( int value, Action cb = null ) {
		// One slot per resource type, indexed by the TYPE value. A TYPE value of 4 or more would
		// be out of range for this array.
		int[] array = new int[4];
		array[(int)TYPE] = value;
		
		UserData.Resource.ServerUse( array, cb );
	}
}


/// <summary>
/// Hold robot.
/// </summary>
public class HoldRobot {
	int hpNow;
	
	public GGearSkills mGGearSkills;
	enum SERVER_READ_STATE : int {
		NONE,
		LIST,	// ロボット一覧取得により取得
		ALL,	// 個体取得により取得
	}
	SERVER_READ_STATE mState;
	
	/// <summary>
	/// Copies into a fresh Init'ed instance, so SkillRevamp gets its own array. mGGearSkills is not
	/// copied.
	/// </summary>
	public HoldRobot( HoldRobot _robot )
		: this()
	{
		DUID = _robot.DUID;
		RID = _robot.RID;
		Level = _robot.Level;
		Exp = _robot.Exp;
		Rank = _robot.Rank;
		SkillRevamp[0] = _robot.SkillRevamp[0];
		SkillRevamp[1] = _robot.SkillRevamp[1];
		SkillRevamp[2] = _robot.SkillRevamp[2];
		HpNow = _robot.HpNow;
		Lock = _robot.Lock;
		IsRepair = _robot.IsRepair;
		Army = _robot.Army;
		TeamNo = _robot.TeamNo;
		TeamPos = _robot.TeamPos;
		mState = _robot.mState;
		NewState = _robot.NewState;
		IsAutoRepair = _robot.IsAutoRepair;
	}
	
	// 自動修理設定
	public bool IsAutoRepair;
	
	//====================================================================================================
	// 作成系
	//====================================================================================================
	public HoldRobot() {
		Init();
	}
	
	public HoldRobot( string rid, int lv, int exp, int rank )
		: this()
	{
		RID = rid;
		Level = lv;
		Exp = exp;
		Rank = rank;
		HpNow = HpMax;
	}
	
	public HoldRobot( int duid, string rid, int lv, int exp, int rank )
		: this( rid, lv, exp, rank )
	{
		DUID = duid;
	}
	
	
	//====================================================================================================
	// プロパティ
	//====================================================================================================
	/// <summary>
	/// DB側のID
	/// </summary>
	/// <value>The D.</value>
	public int DUID {
		get; private set;
	}

	/// <summary>
	/// Gets the identifier.
	/// </summary>
	/// <value>The identifier.</value>
	public string RID {
		get; protected set;
	}

	/// <summary>
	/// Gets or sets the level.
	/// </summary>
	/// <value>The level.</value>
	public int Level {
		get; set;
	}

	/// <summary>
	/// Gets or sets the exp.
	/// </summary>
	/// <value>The exp.</value>
	public int Exp {
		get; set;
	}

	/// <summary>
	/// Gets or sets the ランク.
	/// </summary>
	/// <value>The ランク.</value>
	public int Rank {
		get; set;
	}
	
	public int[] SkillRevamp {
		get; set;
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance is broken.
	/// </summary>
	/// <value><c>true</c> if this instance is broken; otherwise, <c>false</c>.</value>
	public virtual bool IsBroken { get { return HpNow <= 0; } }
	
	/// <summary>
	/// Gets or sets the hp now.
	/// </summary>
	/// <value>The hp now.</value>
	public int HpNow {
		get {
			return hpNow;
		}
		set {
			// Only the top is capped at HpMax, and it is read from the current RID and Level. So
			// RID and Level must be set before HpNow. Negative values are kept as given.
			hpNow = value <= HpMax ? value : HpMax;
		}
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is lock.
	/// </summary>
	/// <value><c>true</c> if this instance is lock; otherwise, <c>false</c>.</value>
	public bool Lock {
		get; set;
	}

	/// <summary>
	/// Gets or sets a value indicating whether this instance is repair.
	/// </summary>
	/// <value><c>true</c> if this instance is repair; otherwise, <c>false</c>.</value>
	public bool IsRepair {
		get; set;
	}

	/// <summary>
	/// Gets or sets the army.
	/// </summary>
	/// <value>The army.</value>
	public int Army {
		get; set;
	}
	
	/// <summary>
	/// Props the new flag.
	/// </summary>
	/// <value>The new flag.</value>
	public UserData.NEW_FLAG NewState {
		get; set;
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance has new.
	/// </summary>
	/// <value><c>true</c> if this instance has new; otherwise, <c>false</c>.</value>
	public bool IsNew { get { return NewState != UserData.NEW_FLAG.NONE; } }
	
	//====================================================================================================
	// チーム系
	//====================================================================================================
	/// <summary>
	/// Gets the team no.
	/// </summary>
	/// <value>The team no.</value>
	public int TeamNo {
		get; private set;
	}

	/// <summary>
	/// Gets the team position.
	/// </summary>
	/// <value>The team position.</value>
	public int TeamPos {
		get; private set;
	}

	/// <summary>
	/// Gets a value indicating whether this instance is team.
	/// </summary>
	/// <value><c>true</c> if this instance is team; otherwise, <c>false</c>.</value>
	public bool IsTeam {
		get { return (TeamNo != -1) && (TeamPos != -1); }
	}

	/// <summary>
	/// Gets a value indicating whether this instance is team leader.
	/// </summary>
	/// <value><c>true</c> if this instance is team leader; otherwise, <c>false</c>.</value>
	public bool IsTeamLeader {
		get { return (TeamNo == 0) && (TeamPos == 0); }
	}
	
	//====================================================================================================
	// 通信系
	//====================================================================================================
	/// <summary>
	/// Gets a value indicating whether this instance is read all.
	/// </summary>
	/// <value><c>true</c> if this instance is read all; otherwise, <c>false</c>.</value>
	public bool IsReadAll { get { return mState == SERVER_READ_STATE.ALL; } }


	//====================================================================================================
	// ゲーム処理系
	//====================================================================================================
	/// <summary>
	/// LV1とLV99のパラメータ値と、現在のレベルから現在の経験値を算出する
	/// </summary>
	/// <returns>The per.</returns>
	/// <param name="lv99">GlobalVariables.LEVEL_99.</param>
	/// <param name="lv1">GlobalVariables.LEVEL_1.</param>
	/// <param name="_Level">game[rid].level.</param>
	public static int LvPer( int lv99, int lv1, int _Level )
	{
		// Straight-line interpolation from Lv1 to Lv99 over 98 steps, with the fraction cut off.
		// Example: lv1 100, lv99 1080, level 50 gives 980/98*49 + 100 = 590.
		return (int)(((lv99 - lv1) / 98f) * (_Level - 1)) + lv1;
	}

	public virtual string Name { get { return OriginData.Robots[RID].Name; } }
	public virtual string ModelNo { get { return OriginData.Robots[RID].ModelNo; } }
	public virtual string User { get { return OriginData.Robots[RID].User; } }
	public virtual ROBOT_TYPE RobotType { get { return OriginData.Robots[RID].RobotType; } }

	public virtual int HpMax
	{
		get { return LvPer( OriginData.Robots[RID].Hp_lv99, OriginData.Robots[RID].Hp_lv1, Level ); }
	}

	public virtual int Armor
	{
		get { return LvPer( OriginData.Robots[RID].Armor_lv99, OriginData.Robots[RID].Armor_lv1, Level ); }
	}

	public virtual int Thruster
	{
		get { return LvPer( OriginData.Robots[RID].Thruster_lv99, OriginData.Robots[RID].Thruster_lv1, Level ); }
	}
	
	public virtual int Consumption { get { return OriginData.Robots[RID].Fuel_consumption; } }
	public virtual string ContolollerType { get { return OriginData.Robots[RID].ContolollerType; } }
	
	public bool IsLevelMax {
		get { return CheckLevelMax( Level, Rank ); }
	}
	
	public static bool CheckLevelMax( int _level, int _rank ) {
		// Level max means the level exactly equals the cap for this rank. A level above the cap
		// does not count.
		return OriginData.RobotsLevelCaps[_rank].LevelCap == _level;
	}

	public bool IsSkillMax
	{
		get
		{
			bool skillMax = true;
			// Skills are maxed when every skill that is defined and already unlocked by level has
			// a revamp level of 4 or more. Skills that are locked or NONE do not count.
			for(int i = 0; i < 3; i++) 
			{
				if(OriginData.Robots[RID].Skill[i] != "NONE") 
				{
					if(OriginData.Robots[RID].Skill_getlv[i] <= Level) 
					{
						if(SkillRevamp[i] < 4)
						{
							skillMax = false;
						}
					}
				}
			}

			return skillMax;
		}
	}


	
	/// <summary>
	/// Init this instance.
	/// </summary>
	void Init()
	{
		DUID = -1;
		RID = "NONE";
		Level = 1;
		Exp = 0;
		Rank = 1;
		SkillRevamp = new int[3];
		SkillRevamp[0] = 0;
		SkillRevamp[1] = 0;
		SkillRevamp[2] = 0;
		hpNow = 0;
		Lock = false;
		IsRepair = false;
		Army = 0;
		TeamNo = -1;
		TeamPos = -1;
		mState = SERVER_READ_STATE.NONE;
		NewState = UserData.NEW_FLAG.NEW;
		IsAutoRepair = false;
	}
	
	
	#region セーブ＆ロード
	#region バージョン 0001
	public static HoldRobot LoadVer0001(Garrimex.BinaryReader reader)
	{
		HoldRobot robot = new HoldRobot();
		robot.DUID = reader.GetInt();
		robot.RID = reader.GetString();
		robot.Level = reader.GetInt();
		robot.Exp = reader.GetInt();
		robot.Rank = reader.GetInt();
		robot.SkillRevamp[0] = reader.GetInt();
		robot.SkillRevamp[1] = reader.GetInt();
		robot.SkillRevamp[2] = reader.GetInt();
		robot.HpNow = reader.GetInt();
		robot.Lock = reader.GetInt() == 1 ? true : false;
		robot.IsRepair = reader.GetInt() == 1;
		robot.Army = reader.GetInt();
		// 新規フラグ
		robot.NewState = (UserData.NEW_FLAG)reader.GetInt();
		return robot;
	}
	
	public static void SaveVer0001(HoldRobot robot, Garrimex.BinaryBuilder writer)
	{
		if (robot == null) robot = new HoldRobot();
		writer.Add(robot.DUID);
		writer.Add(robot.RID);
		writer.Add(robot.Level);
		writer.Add(robot.Exp);
		writer.Add(robot.Rank);
		writer.Add(robot.SkillRevamp[0]);
		writer.Add(robot.SkillRevamp[1]);
		writer.Add(robot.SkillRevamp[2]);
		writer.Add(robot.HpNow);
		writer.Add(robot.Lock ? 1 : 0);
		writer.Add(robot.IsRepair ? 1 : 0);
		writer.Add(robot.Army);
		// 新規フラグ保存
		writer.Add((int)robot.NewState);
	}
	#endregion
	#endregion

	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
	}

	/// <summary>
	/// Teams the set.
	/// </summary>
	/// <param name="no">No.</param>
	/// <param name="pos">Position.</param>
	public void TeamSet(int no, int pos) {
		TeamNo = no;
		TeamPos = pos;
	}

	/// <summary>
	/// Teams the del.
	/// </summary>
	public void TeamDel() {
		TeamNo = -1;
		TeamPos = -1;
	}

	/// <summary>
	/// Sets the server data.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetServerData(LitJson.JsonData data)
	{
		// State only moves upward: ALL is never lowered back to LIST by a later list update.
		if ((int)mState < (int)SERVER_READ_STATE.ALL)
			mState = SERVER_READ_STATE.ALL;

		DUID = BaseAPI.getInt(data, BaseAPI.DATA.ID);
		RID = BaseAPI.getString(data, BaseAPI.DATA.TYPE);
		Level = BaseAPI.getInt(data, BaseAPI.DATA.LV);
		Exp = BaseAPI.getInt(data, BaseAPI.DATA.EXP);
		Rank = BaseAPI.getInt(data, BaseAPI.DATA.RANK);
		SkillRevamp[0] = BaseAPI.getInt(data, BaseAPI.DATA.SKILL_LV1);
		SkillRevamp[1] = BaseAPI.getInt(data, BaseAPI.DATA.SKILL_LV2);
		SkillRevamp[2] = BaseAPI.getInt(data, BaseAPI.DATA.SKILL_LV3);
		HpNow = BaseAPI.getInt(data, BaseAPI.DATA.HP);
		IsRepair = BaseAPI.getInt(data, BaseAPI.DATA.REPAIR_STATE) != 0 ? true : false;
	}
	
	/// <summary>
	/// Sets the list data.
	/// </summary>
	/// <param name="duid">Duid.</param>
	/// <param name="rid">Rid.</param>
	public void SetListData(int duid, string rid) {
		// List data never lowers a robot that is already at ALL.
		if ((int)mState < (int)SERVER_READ_STATE.LIST)
			mState = SERVER_READ_STATE.LIST;
		
		this.DUID			= duid;
		this.RID			= rid;
	}
	
	/// <summary>
	/// Repair the specified value.
	/// </summary>
	/// <param name="value">Value.</param>
	public int Repair(int value)
	{
		// Sets HP to an absolute value, capped at HpMax, and returns the change. That change can
		// be negative if value is below the current HP.
		if (value > HpMax) value = HpMax;
		int diff = value - HpNow;
		
		HpNow = value;
		
		return diff;
	}

	/// <summary>
	/// Damage the specified number.
	/// </summary>
	/// <param name="value">Value.</param>
	public int Damage(int value, bool bBreak = true)
	{
		// Damage is capped at the current HP. With bBreak false the robot keeps 1 HP, and the
		// reported damage drops by one to match.
		int i = value;
		if (HpNow < i) i = HpNow;
		HpNow -= i;
		if (HpNow <= 0 && !bBreak) {
			HpNow = 1;
			i--;
		}
		return i;
	}
	
	/// <summary>
	/// Gets the skill.
	/// </summary>
	/// <returns>The skill.</returns>
	/// <param name="i">The index.</param>
	public virtual string GetSkill(int i) {
		int skl_lv = OriginData.Robots[RID].Skill_getlv[i];
		return Level >= skl_lv ? OriginData.Robots[RID].Skill[i] : "NONE";
	}

	/// <summary>
	/// Checks the robot user I.
	/// </summary>
	/// <returns>The robot user I.</returns>
	/// <param name="reserve_unit">Teams tmp</param>
	public string CheckRobotUserID(TeamUnit reserve_unit = null)
	{
		if (reserve_unit == null)
		{
			if (!IsTeam) return null;

			// Bounds are checked before indexing. The team has six slots.
			if ((TeamPos < 0) || (TeamPos >= 6)) return null;
			if ((TeamNo < 0) || (TeamNo >= UserData.Teams.LIST_MAX)) return null;

			// An empty slot gives null.
			TeamUnit team = UserData.Teams[TeamNo].Unit[TeamPos];
			// Answers only when this robot really sits in the slot it has recorded. A stale TeamNo
			// or TeamPos gives null.
			if (team == null || team.Robot != this) return null;
			
			if ((team != null) && (team.Girl != null) && (team.Robot != null))
			{
				foreach (DataRobotsUser robotsUser in OriginData.RobotsUsers.List.Values)
				{
					if ((robotsUser.Girl == team.Girl.GID) && (robotsUser.Robot == team.Robot.RID))
					{
						return robotsUser.ID;
					}
				}
			}
			return null;
		}
		else
		{
			if (reserve_unit.Robot != this) return null;

			if ((reserve_unit != null) && (reserve_unit.Girl != null) && (reserve_unit.Robot != null))
			{
				foreach (DataRobotsUser robotsUser in OriginData.RobotsUsers.List.Values)
				{
					if ((robotsUser.Girl == reserve_unit.Girl.GID) && (robotsUser.Robot == reserve_unit.Robot.RID))
					{
						return robotsUser.ID;
					}
				}
			}
			return null;
		}
	}
}

public class HoldRobot_Enemy : HoldRobot
{
	float		mHpMag;
	int			mHpMaxCorrect;
	
	public HoldRobot_Enemy( int duid, string rid, int lv, int exp, int rank, int hp_percent )
		: base( duid, rid, lv, exp, rank )
	{
		mHpMag = hp_percent/100f;
		// The enemy HP cap is the level-scaled HP times hp_percent. It is then rounded to tens, or
		// to hundreds above 999. Example: 1234 becomes 1200, 456 becomes 460, and anything under
		// 10 becomes 10.
		int max = (int)(mHpMag*HoldRobot.LvPer(OriginData.Robots[RID].Hp_lv99, OriginData.Robots[RID].Hp_lv1, Level));
		if( max < 10 ) {
			mHpMaxCorrect = 10;
		} else {
			float a = max/(max>999 ? 100f : 10f);
			a = Mathf.Round( a );
			mHpMaxCorrect = (int)a*(max>999 ? 100 : 10);
		}
		// Goes through the HpNow setter, which reads the overridden HpMax. So mHpMaxCorrect must
		// already be set here.
		HpNow = mHpMaxCorrect;
	}
	
	public override int HpMax {
		get { return mHpMaxCorrect; }
	}
}

public class HoldRobot_Boss : HoldRobot
{
	public class Core : HoldRobot
	{
		/// <summary>
		/// Runs the base Init first, then sets RID before HpNow so the part-based HpMax override
		/// can be read.
		/// </summary>
		public Core( string rid ) {
			RID = rid;
			HpNow = HpMax;
		}
		
		public override string Name		{ get { return OriginData.RobotsBossParts[RID].Name; } }
		public override string ModelNo	{ get { return null; } }
		public override string User		{ get { return null; } }
		public override ROBOT_TYPE RobotType		{ get { return ROBOT_TYPE.NONE; } }
		public override int HpMax		{ get { return OriginData.RobotsBossParts[RID].HP; } }
		public override int Armor		{ get { return OriginData.RobotsBossParts[RID].Armor; } }
		public override int Thruster	{ get { return OriginData.RobotsBossParts[RID].Thruster; } }
		public override int Consumption	{ get { return 0; } }
		public string Mesh	{ get { return OriginData.RobotsBossParts[RID].Mesh; } }
		public override string GetSkill( int i )	{ return OriginData.RobotsBossParts[RID].Skill[i]; }
	}
	
	public List<Core>			mCore	= new List<Core>();
	public readonly Core		mMainCore;
	int							mHpMax;
	ROBOT_TYPE					mRobotType;
	
	
	public HoldRobot_Boss( string rid, ROBOT_TYPE robot_type ) {
		RID = rid;
		
		mRobotType = robot_type;
		foreach( string r in OriginData.RobotsBoss[rid].Parts ) {
			if( r != "NONE" ) {
				Core core = new Core( r );
				mCore.Add( core );
				// The boss's total HP is the sum of all non-NONE part cores.
				mHpMax += core.HpMax;
			}
		}
		// Must come after the loop fills mHpMax, because the setter caps by HpMax.
		HpNow = HpMax;
		
		// Find returns null if no part is marked MainCore. IsBroken and Thruster then fail on the
		// null.
		mMainCore = mCore.Find( a => OriginData.RobotsBossParts[a.RID].MainCore );
	}
	/// <summary>
	/// The boss is broken when the main core is broken, even if the total HP is still above zero.
	/// </summary>
	public override bool IsBroken { get { return mMainCore.IsBroken || HpNow <= 0; } }
	public override string Name		{ get { return OriginData.RobotsBoss[RID].Name; } }
	public override string ModelNo	{ get { return null; } }
	public override string User		{ get { return null; } }
	public override ROBOT_TYPE RobotType		{ get { return mRobotType; } }
	public override int HpMax		{ get { return mHpMax; } }
	public override int Armor		{ get { return 0; } }
	public override int Thruster	{ get { return mMainCore.Thruster; } }
	public override int Consumption	{ get { return 0; } }
	
	public int Offset	{ get { return OriginData.RobotsBoss[RID].Offset; } }
	public override string GetSkill( int i )	{ return "NONE"; }
}
