using UnityEngine;

/// <summary>
/// NONE is -1, so BTL_SRC_START is 0 and LENGTH is the count. Values depend on position, so add new
/// triggers only directly before LENGTH to keep existing ones stable.
/// </summary>
public enum VOICE_TRIGGER
{
	NONE = -1,
		
	
	BTL_SRC_START,		//索敵開始
	BTL_MAIN_ARMS,		//主兵装
	BTL_ATK_CMN1,		//●攻撃1
	BTL_ATK_CMN2,		//●攻撃2
	BTL_ATK_FAR,		//遠距離攻撃
	BTL_ATK_NEAR,		//近距離攻撃
	BTL_ATK_FIGHT,		//格闘攻撃
	BTL_ATK_OPT,		//補助兵装
	BTL_ATK_BUFF,		//支援兵装
	BTL_ATK_SP_NAME,	//技名
	BTL_ATK_SP,			//固有技
	BTL_ATK_AVOID1,		//回避１
	BTL_ATK_AVOID2,		//回避２
	BTL_DAMAGED1,		//被ダメ1
	BTL_DAMAGED2,		//被ダメ2
	BTL_DAMAGED3,		//被ダメ3
	BTL_GUARD1,			//ガード1
	BTL_GG_BREAK,		//GG崩し
	BTL_SG_DEAD,		//戦死
	BTL_SG_RESERVE,		//リザーブ
	BTL_SG_MVP,			//ＭＶＰ
	BTL_MV_START,       //移動開始
	BTL_SPACEBURIAL,    //宇宙葬
    BTL_START,     //戦闘開始
    BTL_LAST_ONE,    //ラストワン
    BTL_MV_NEAR,    //移動・至近距離
    BTL_MV_FAR,        //移動・遠距離	
    BTL_MV_AROUND,    //移動・周辺
	BTL_TWITTER1,    //ツイート１
	BTL_TWITTER2,    //ツイート２
	BTL_TWITTER3,    //ツイート３
	/// <summary>
	/// CCC_LOGIN here is 31, but it has a different value in SYS_VOICE_TRIGGER. The enums are not
	/// interchangeable as ints.
	/// </summary>
	CCC_LOGIN,			//「CCC」ログイン
	
	CCC_SG_TOUCH1,			//「CCC」星護少女をタッチ
	CCC_SG_TOUCH2,			//「CCC」星護少女をタッチ
	CCC_SG_TOUCH3,			//「CCC」星護少女をタッチ
	CCC_AFK1,			//「CCC」放置
	CCC_AFK2,			//「CCC」放置
	CCC_AFK3,			//「CCC」放置
	CCC_TITLE_CALL,		//「CCC」タイトル呼び出し
	CCC_TITLE_CALL_SP,		//「CCC」タイトル呼び出しSP専用
	ORG_SET,			//オーガニック名セット
	ORG_FLAG,			//オーガニックフラグ
	SRT_START,			//索敵開始
	STAT_CHK,			//ステータス確認
	COOK_START,			//料理開始
    COOK_LEAVE,            //料理キャンセル
	COOK_OK,			//料理完成
	COOK_NG,			//料理失敗
    COOK_IDLE,            //料理確認	
	RBY_SG_GET,			//星護少女仮入手
	RBY_SG_PILE,			//星護少女育成追加
	RBY_SG_EVOL,			//星護少女の進化
	RBY_SG_RELEASE,		//脱隊
	CD_CHARGE,			//ゲージ溜め終わり
	CD_THANKS1,			//お礼1
	CD_THANKS2,			//お礼2
	CD_THANKS3,			//お礼3
	CD_ELECTION1,		//遺言1
	CD_ELECTION2,		//遺言2
	
	/// <summary>
	/// The EVENT01..EVENT11 and SUB_EVENT1..SUB_EVENT25 blocks are numbered runs. Code that
	/// computes a member by offset from the first one relies on them staying contiguous.
	/// </summary>
	EVENT01,
	EVENT02,
	EVENT03,
	EVENT04,
	EVENT05,
	EVENT06,
	EVENT07,
	EVENT08,
	EVENT09,
	EVENT10,
	EVENT11,
	EVENT_START,			//エベント開始音声
	MSN_START,			//作戦開始
	LOGIN_BONUS,
	RECOVERY_USER1,
	RECOVERY_USER2,
	RECOVERY_USER3,
	RECOVERY_USER4,
		
	CCC_TITLE_CALL2,
	CCC_TITLE_CALL2_SP,		//「CCC」タイトル呼び出し2(SP専用)
	CCC_TITLE_CALL3,
	CCC_TITLE_CALL3_SP,		//「CCC」タイトル呼び出し3(SP専用)
	CCC_TITLE_CALL4,
	CCC_TITLE_CALL4_SP,		//「CCC」タイトル呼び出し4(SP専用)
	
	SUB_EVENT1,
	SUB_EVENT2,
	SUB_EVENT3,
	SUB_EVENT4,
	SUB_EVENT5,
	SUB_EVENT6,
	SUB_EVENT7,
	SUB_EVENT8,
	SUB_EVENT9,
	SUB_EVENT10,
	SUB_EVENT11,
	SUB_EVENT12,
	SUB_EVENT13,
	SUB_EVENT14,
	SUB_EVENT15,
	SUB_EVENT16,
	SUB_EVENT17,
	SUB_EVENT18,
	SUB_EVENT19,
	SUB_EVENT20,
	SUB_EVENT21,
	SUB_EVENT22,
	SUB_EVENT23,
	SUB_EVENT24,
	SUB_EVENT25,

	//総数
	LENGTH,
}
