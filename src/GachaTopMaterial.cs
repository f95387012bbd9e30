/*
 * Runs a screen where the player spends credit on a material lottery. DispStart works out whether
 * one draw at PRICE, or a multi draw of up to ten, is affordable. It sets the button labels and
 * shows the GachaBtnG1 or GachaBtnG2 layer for any draw that cannot be afforded. UpdateMain then
 * steps a state machine from IDLE through a holder capacity check to CreditGacha, and from there
 * to the cinema or result room. CreditGacha refreshes credit and materials from the server reply
 * and fills mGetList before its callback sets TO_CINEMA. ResourceLoad must finish before
 * DispStart, because DispStart reads mAe and mAtlas.
 */
#define SG_TRACK_ON

using UnityEngine;

using Garrimex;
using System;
using System.Collections.Generic;

//================================================================================
public class GachaTopMaterial : BaseRoom
{
	//============================================================
	const int PRICE = 1000;

	//============================================================
	[SerializeField]GachaCinemaRoom	mGachaCinema;

	//============================================================
	enum STATE
	{
		NONE=0,

		IDLE,
		CHECK,
		WEBVIEW,
		HOLDERCHK,

		MATERIAL_OVER,
		WAREHOUSE_BUY,

		STAR_BADGE_NONE,

		TO_CINEMA,
		TO_FACTORY,
		TO_SHOP,
	};
	/// <summary>
	/// Drives UpdateMain; NONE has no case, so the room sits idle while a server request is in
	/// flight.
	/// </summary>
	STATE					mState;

	int						mGachaNum;
	List<CommonListEvent.EventPrize>	mGetList;
	bool					canSingle;
	bool					canMulti;
	/// <summary>
	/// Only set when at least two draws are affordable, and capped at ten.
	/// </summary>
	int						mMultiNum;
	UIHolderCheck		mUIHolderCheck;

	//============================================================
	enum AE{ TOP=0, MAX, };

	/// <summary>
	/// The default material atlas; its first frame is shown as MainProduct.
	/// </summary>
	Atlas mAtlas;

	//============================================================
	protected override void Init ()
	{
	}

	protected override void Quit ()
	{
	}

	//============================================================
	protected override void UpdateMain(){
		if(IsActive == true){
			switch(mState){
			case STATE.IDLE:	// トップページ
				// canSingle and canMulti come from DispStart, so an unaffordable button ignores
				// taps even if tapped.
				if(canSingle &&
				   mAe[0]["GachaBtn1"].Tap ){		// 1回ボタン
					TouchEffect.Se = "Se/sysse0002";
					mGachaNum = 1;
					mState = STATE.CHECK;
				}else if( canMulti &&
				   mAe[0]["GachaBtn2"].Tap){		// 10回ボタン
					TouchEffect.Se = "Se/sysse0002";
					mGachaNum = mMultiNum;
					mState = STATE.CHECK;
				}
				break;
			case STATE.WEBVIEW:
				break;
			case STATE.CHECK:	// ガチャ実行
				// Only the material capacity flag is checked; the passed callback leaves for the
				// StarBadgeShop scene. A null result means the draw can go ahead.
				mUIHolderCheck = UIHolderCheck.Check(
					false,	// キャラクター
					false,	// ロイスパートナー
					true,	// マテリアル
					false,	// スタービット
					() => {
						IsActive = false;
						ChangeScene = "StarBadgeShop";
					}
				);
				if(mUIHolderCheck == null)
				{
					// Moving to NONE before the request stops CHECK from running again next frame
					// and sending a second lottery call.
					mState = STATE.NONE;
					CreditGacha( mGachaNum, () => mState = STATE.TO_CINEMA );
				}
				else
				{
					mState = STATE.HOLDERCHK;
					// Each button either returns to the top page or goes to the Factory scene.
					mUIHolderCheck.OpenMsgBox(
						() => mState = STATE.IDLE,				// YES
						() => mState = STATE.TO_FACTORY,		// OK
						() => mState = STATE.IDLE				// NO
					);
				}
				break;
			case STATE.HOLDERCHK:	// 容量チェック
				// Drives the message box each frame until one of its callbacks changes mState.
				mUIHolderCheck.Update();
				break;
			case STATE.TO_CINEMA:
				IsActive = false;
				// With skipping off, the cinema room plays first; the result room also gets the
				// prizes so it can show them afterwards and return to MATERIAL_TOP.
				if(UserData.Option.GachaSkip == false)
				{
					ChangeRoom = 9;	// GachaCinemaRoom
					GachaCinemaRoom.GetResult = mGetList.ToArray();
					GachaCinemaRoom.NextRoom = Gacha.ROOM.MATERIAL_RESULT;
					// 演出スキップ押してもしなくてもスキップ
					GachaCinemaRoom.GetResult = mGetList.ToArray();
					GachaResultMaterial.NextRoom = Gacha.ROOM.MATERIAL_TOP;
					GachaResultMaterial.GetResult = mGetList.ToArray();
				}
				else	// 演出スキップ
				{
					// With skipping on, the cinema is bypassed and the result room gets the prizes
					// directly.
					ChangeRoom = 6;
					GachaResultMaterial.NextRoom = Gacha.ROOM.MATERIAL_TOP;
					GachaResultMaterial.GetResult = mGetList.ToArray();
				}
				break;
			case STATE.TO_FACTORY:	// 合成画面に飛ばす
				IsActive = false;
				ChangeScene = "Factory";
				break;
			case STATE.TO_SHOP:
				IsActive = false;
				ChangeScene = "StarBadgeShop";
				break;
			}
		}

		// 表示
		if(gameObject.activeSelf == true){
			// Drawing runs whenever the object is active, even while IsActive is false.
			Graphic.SetLayer( Layer.MAIN );
			mAe[0].Disp();
		}
	}

	/* ================================================ */
	public override void ResourceLoad()
	{
		mAe = new AePlayer[(int)AE.MAX];

		// Loaded with no callback, only so the AePlayer below can reference the atlas by name.
		Loader.Atlas.CreateAsync(
			"Atlas/GachaCommon",
			(System.Action<Atlas>)null,
			true,
			true
		);

		Loader.AePlayer.CreateAsync(
			"Ae/GachaMain_Material",
			"Atlas/GachaCommon",
			ap => mAe[(int)AE.TOP] = ap
		);

		// 混合用のアトラス読み込み
		Loader.Atlas.CreateAsync(
			"Atlas/GachaMaterial/default",
			atlas => mAtlas = atlas,
			true,
			true
		);

		mGachaCinema.GachaCinemaLoad();
	}

	/* ================================================ */
	public override void ResourceDelete()
	{
		if(mAe != null){
			for(int i=0; i<(int)AE.MAX; i++){
				if(mAe[i] != null){
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if(mAtlas != null){
			mAtlas.Delete();
		}
	}

	/* ================================================ */
	public override void DispStart(){

		mState = STATE.IDLE;

		// A fresh list per display keeps earlier results from piling into the next draw.
		mGetList = new List<CommonListEvent.EventPrize>();

		canSingle = false;
		canMulti = false;

		MainMenu.TEvParam( "ReturnButton",		false,	true,	true );
		MainMenu.TEvParam( "GachaButton",		true,	true,	true );

		mAe[(int)AE.TOP].Play();
		mAe[(int)AE.TOP]["MainProduct"].Texture = mAtlas[0];

		mAe[(int)AE.TOP]["GachaNum1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], PRICE );
		mAe[(int)AE.TOP]["GachaBtnFont1"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], 1 );
		if(UserData.Root.Credit >= PRICE)
		{
			canSingle = true;
			mAe[(int)AE.TOP]["GachaBtnG1"].Visible = false;
		}
		else
		{
			mAe[(int)AE.TOP]["GachaBtnG1"].Visible = true;
		}
		// For example, 3500 credit gives 3, so the multi button offers 3 draws for 3000; 25000
		// gives 25, which is capped to 10.
		int temp_multi = UserData.Root.Credit / PRICE;
		if(temp_multi > 10)
		{
			temp_multi = 10;
		}
		if(temp_multi > 1)
		{
			canMulti = true;
			mMultiNum = temp_multi;
			mAe[(int)AE.TOP]["GachaBtnG2"].Visible = false;
			mAe[(int)AE.TOP]["GachaNum2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], PRICE*temp_multi );
			mAe[(int)AE.TOP]["GachaBtnFont2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], temp_multi );
		}
		else
		{
			// Below two affordable draws, the disabled button still shows the full ten-draw label
			// and price.
			mAe[(int)AE.TOP]["GachaBtnG2"].Visible = true;
			mAe[(int)AE.TOP]["GachaNum2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_PRICE"], 10000 );
			mAe[(int)AE.TOP]["GachaBtnFont2"].String = string.Format( OriginData.SysTexts["GAHCA_TEXT_NUM"], 10 );
		}
		mAe[(int)AE.TOP]["GachaDetailBtn"].Visible = false;

		SetActive(true);
	}

	/* ================================================ */
	public override void DispEnd(){
		MainMenu.TEvParam( "ReturnButton",		false,	false,	false );
		MainMenu.TEvParam( "GachaButton",		true,	false,	true );
		mAe[0].Stop();
		SetActive(false);
	}

	/* ================================================ */
	public override void UpdateStart(){
		IsActive = true;
		ChangeRoom = -1;
	}
	public override void UpdateEnd(){
		IsActive = false;
		ChangeRoom = -1;
	}

	/* ================================================ */
	public override void ReturnEnd(){
		IsActive = false;
		ChangeRoom = 0;
	}

	/* ================================================ */
	void CreditGacha(int gacha_num, System.Action cb)
	{
		// The tracking event is pushed before the request, whatever the server answers.
		TrackEvent.Open("af_spent_credits");
		TrackEvent.Add("af_content_id", "CreditGacha");
		TrackEvent.Add("af_content_type", "Credit");
		TrackEvent.Add("af_price", gacha_num.ToString());
		TrackEvent.Push();

		WebAPI.GT_Material.lottery_multi(
			gacha_num,
			// 成功
			() =>
			{
				// Credit is replaced with the server value, passed through CreditLimit.
				UserData.Root.Credit = UserData.Root.CreditLimit(BaseAPI.getInt(BaseAPI.DATA.CREDIT));
				LitJson.JsonData material_new = BaseAPI.getData(BaseAPI.DATA.MATERIAL_NEW);
				LitJson.JsonData types = BaseAPI.getData(BaseAPI.DATA.MATERIAL_TYPE_ALL);

				List<HoldMaterial> resultList = new List<HoldMaterial>();
				// Each new material entry in the reply is parsed into a HoldMaterial.
				if(material_new != null)
				{
					for(int i=0;i<material_new.Count;i++)
					{
						HoldMaterial temp = new HoldMaterial();
						temp.SetServerData(material_new[i]);
						resultList.Add(temp);
					}
				}

				if(types != null)
				{
					for(int i=0;i<types.Count;i++)
					{
						string temp_mid = (string)types[i];
						// Each MID in the type list is matched with the first parsed entry that
						// has the same MID.
						HoldMaterial temphold = resultList.Find((HoldMaterial a)=>{return a.MID==temp_mid;});
						// When bit 0x0002 of the book flag is clear, the prize is marked new.
						bool is_new_mtrl = (UserData.ULog.MaterialsBook[temphold.MID].Flag & 0x0002) == 0;
						UserData.Materials.Set(
							temphold
						);
						mGetList.Add(
							new CommonListEvent.EventPrize(
								REWORD.REWARD_MATERIAL,
								temphold.MID,
								temphold.DUID,
								is_new_mtrl,
								false,
								0,
								0,
								1
							)
						);
					}
				}

				// Only the success path calls cb; the error callback is null, so a failed request
				// leaves mState at NONE.
				if(cb != null)
				{
					cb();
				}
			},
			null
		);
	}
}
