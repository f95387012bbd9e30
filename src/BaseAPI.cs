/*
 * Wraps the game's JSON web API: callers queue actions, a persistent queue task runs them one at a
 * time, and each request stores URL and POST, sends the body through JSON.ReadAsync and starts a
 * polling task that waits for the reply. SetJsonData parses the reply into ResultData and
 * MethodData, checks the URL and result field, and waitResponse then either runs the caller's
 * callback or opens a retry, restart, store, purchase or server-message window. All state is
 * static and shared, so one request is in flight at a time; IsConnect holds the queue while a
 * request or blocking window is active, and Clear resets the per-request fields. The getX and setX
 * helpers read typed values out of MethodData by the key names in s_Name and build comma-joined
 * strings for request bodies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using Garrimex;
using LitJson;

/// <summary>
/// Every member is static, so the class is one global connection state; the protected setters and
/// StartReadAsync/waitResponse are reachable from derived classes.
/// </summary>
public class BaseAPI
{
#pragma warning disable 414
	//! API通信リクエストエラーコード
	public enum CLIENT_ERROR {
		TIMEOUT,       //! time out
		WWW_ERROR,     //! WWWエラー
		PHP_ERROR,     //! サーバサイドエラー
		/// <summary>
		/// MAX is 3, the count of the entries before it; CLIENT_ERROR_STR also holds three strings,
		/// but ErrorDetail indexes it with literal numbers, not with these values.
		/// </summary>
		MAX
	};
#pragma warning restore 414

	//! Json DATA名
	public enum DATA {
		/// <summary>
		/// Each member is a key into s_Name, which gives the JSON field name that is sent or read;
		/// a member with no s_Name entry makes the getData helpers return null, because their catch
		/// also covers the dictionary lookup.
		/// </summary>
		RESULT,
		BODY,
		ERROR_CODE,
		HASH,
		VERSION,
		PKG,
		RETRY_NUM,
		ID,
		IDS,
		AREA,
		AREAS,
		STAGE_ID,
		AREA_ID,
		TERMINAL_ID,
		NICKNAME,
		MODEL,
		PILOT_TYPE,
		CODE,
		ORDER_ID,
		METHOD,
		PRICE,
		TYPE,
		CAMPAING_ID,
		HOLDER_ID,
		LV,
		EXP,
		FATIGUE,
		FATIGUES,
		SP,
		PHYSICAL,
		ENERGY,
		GRAVITY,
		SHOOT,
		MELEE,
		DEFENCE,
		SEARCH,
		ELECT,
		DEXT,
		LUCK,
		STARCLASS,
		DEAD,
		NO,
		NAME,
		PILOT_IDS,
		ROBOT_IDS,
		ARMS_IDS,
		POSITION,
		STAR,
		STAR_DISTRIBUTE,
		STAR_BUY,
		MAP_NO,
		TEAM_NO,
		POINT_NOW,
		POINT_NEXT,
		PASSING,
		STG_STATE,
		HOLDER_MAX_ROBOT,
		HOLDER_MAX_PILOT,
		HOLDER_MAX_ARMS,
		HOLDER_MAX_ITEM,
		HOLDER_MAX_MATERIALS,
		HOLDER_MAX_RESOURCE,
		HOLDER_MAX_TEAM,
		HOLDER_MAX_BUILD,
		HOLDER_MAX_REPAIR,
		HOLDER_MAX_OBSERVE,
		HOLDER_MAX_FRIEND,
		RESOURCE,
		RESOURCE_ADD,
		RESOURCE_GRAVITY,
		RESOURCE_PHOTON,
		RESOURCE_RAREMETAL,
		RESOURCE_NANOMACHINE,
		BUILD_NO,
		BUILD_STATE,
		BUILD_AT,
		COST_G,
		COST_R,
		COST_N,
		COST_P,
		SERVER_AT,
		REPAIR_NO,
		REPAIR_STATE,
		REPAIR_AT,
		DIRECTION,
		OBSERVE_NO,
		OBSERVE_STATE,
		OBSERVE_AT,
		STAGE_ID_EXP,
		RANK,
		ANALISYS,
		BUILD_PERMISSION,
		MVP_ID,
		DROP_ID,
		EXP_ID,
		TYPES,
		HPS,
		DEAD_IDS,
		DEAD_TYPES,
		HP,
		BROKEN,
		ROBOT_BUILD,
		ROBOT_REPAIR,
		ROBOT_SCRAP,
		NUM,
		NUM1,
		NUM2,
		NUM3,
		NUM4,
		QUANTITY,
		QUANTITYS,
		FRIEND_SEARCH_ID,
		LVS,
		NICKNAMES,
		ID1,
		ID2,
		ID3,
		ID4,
		SKILL,
		FLAG,
		MAP_POINT,
		SCORE,
		ENEMY,
		STATUS,
		ROBOT_HPS,
		USER_LV,
		USER_EXP,
		PILOT,
		PILOT_ARRAY,
		TYPE1,
		TYPE2,
		TYPE3,
		TYPE4,
		MATERIAL1,
		MATERIAL2,
		MATERIAL3,
		MATERIAL4,
		QUANTITY1,
		QUANTITY2,
		QUANTITY3,
		QUANTITY4,
		COOK_ID,
		TARGET_COOK_ID,
		TICKET,
		HOLDER_IDS,
		TIMES,
		RELY,
		END_AT,
		ENABLE,
		RECIPE,
		AMAOUNT,
		ADD_AMOUNT,
		COLUMN,
		FLAG_STATE,
		TARGET_ID,
		SOURCE_IDS,
		SUCCESS,
		CREDIT,
		NEW_ROBOT_HID,
		NEW_PILOT_HID,
		NEW_MATERIAL_HID,
		ROBOT_NEW,
		PILOT_NEW,
		MATERIAL_NEW,
		MATERIAL_TYPE_ALL,
		FOOD_NEW,
		OTHER_NEW,
		RARE,
		DISCOUNT,
		PERCENTAGE,
		SORTIE,
		COUNT,
		MATERIALS,
		PARAM1,
		PARAM2,
		PARAM3,
		PARAM4,
		VALUE,
		PLANET_USER_ID,
		STG,
		BATTLE_TEAM_IDS,
		ENEMY_SET_NO,
		FIRST_DISTANCE,
		LOGIN_COUNT,
		PROBE_NO,
		PROBE_AREA_ID,
		PROBE_AT,
		PROBE_STATE,
		CANCEL,
		BATTLE_TIMES,
		MISSION_START,
		BATTLE_WIN_TIMES,
		PROBE_WIN_TIMES,
		LOGIN_KEEP_COUNT,
		VOTE_GET_TIMES,
		VOTE_USE_TIMES,
		BATTLE_LOTTERY,
		POINT,
		REWARD,
		REWARD_TYPE,
		REWARD_ID,
		REWARD_NUM,
		USE_ITEM,
		ITEM,
		ITEM_TYPE,
		ROBOT,
		ARMS1,
		ARMS2,
		USER,
		ELAPSED_AT,
		CLASS,
		CP,
		PLANET_PILOT_FATIGUE,
		PLANET_ROBOT_HP,
		FRIEND_SEARCH,
		MAIL_ID,
		READ,
		TITLE,
		HEADING,
		TEXT,
		DELIVERY_AT,
		DELETE_AT,
		REQUEST_ID,
		FRIEND_ID,
		FRIEND,
		PURCHASELOG_ID,
		RECEIPT_BASE64_DATA,
		PURCHASE_TOKEN,
		PRODUCT_ID,
		DAILY,
		WEEKLY,
		MONTHLY,
		EVENT,
		LIMIT,
		ENEMY_DROP,
		WORD,
		TUTORIAL,
		PLANET,
		GT_RESULT,
		OS,
		DEVICE_TOKEN,
		BATTLE_EXT_DATA,
		USE_FOOD,
		NOTIFICATION_OBSERV_END,
		NOTIFICATION_GGEAR_REPAIR_END,
		NOTIFICATION_EXPLORATION_COMPLETE,
		NOTIFICATION_ANNOUNCE,
		NOTIFICATION_GACHA_EVENT_ANNOUNCE,
		NOTIFICATION_INSTANT_MISSION_ANNOUNCE,
		NOTIFICATION_EVENT_MISSION_ANNOUNCE,
		NOTIFICATION_BATTLE_POINT_RECOVER,
		LOTTERY_IDS,
		LOTTERY_PILOT_ID,
		SP_GAUGE,
		SKIP_MODE,
		TGS_MODE,
		DISMISSAL_PILOT_ID,
		CHECK,
		MAINTENANCE_MESSAGE,
		DESTORY_BOSS_PARTS,
		CHARA_EVENT_ID,
		FLAG_RESULT,
		TEAM,
		ROBOT_ARRAY,
		ARMS_ARRAY,
		OBSERVE_CHECK_CCC,
		REPAIR_CHECK_CCC,
		ARMSRECIPE_CHECK_CCC,
		CHALLENGE_CHECK_CCC,
		DEAD_CHECK_CCC,
		API_DATA,
		FIND,
		DROP_BONUS,
		SKILL_LV1,
		SKILL_LV2,
		SKILL_LV3,
		USED,
		TOTAL_PLAY_TIME,
		REMODEL_LV,
		ARMS_VERSION,
		ADD_GRAVITY,
		ADD_PHOTON,
		ADD_RAREMETAL,
		ADD_NANOMACHINE,
		ARMS,
		ENUM_ID,
		TICKER_MESSAGE,
		CHALLENGE_COMPLETE,
		EVENT_LOGIN_BONUS,
		EVENT_TITLE,
		EVENT_PREFIX,
		DIFFICULTY,
		GIRL_ID,
		GIRLS,
		TIME,
		OBSERVE,
		GT_EVENT,
		GT_NORMAL,
		GT_MATERIAL,
		TIMES1,
		TIMES2,
		TIMES3,
		TIMES4,
		RESET1,
		RESET2,
		RESET3,
		RESET4,
		ENABLE1,
		ENABLE2,
		ENABLE3,
		ENABLE4,
		/// <summary>
		/// DATA.MAX maps to the field "max" and is an ordinary key, unlike CLIENT_ERROR.MAX which
		/// counts entries; more keys follow it.
		/// </summary>
		MAX,
		PASS,
		MESSAGE,
		LABEL,
		JUMP,
		IS_MAINTENANCE,
		TAB1,
		TAB2,
		TAB3,
		TAB4,
		TAB5,
		BANNER,
		DISCOUNT_TYPE,
		DISCOUNT_PRICE,
		BUTTON1,
		BUTTON2,
		BUTTON3,
		BUTTON4,
		NOTICE_FRIEND_REQUEST,
		NOTICE_MAIL,
		NOTICE_REPAIR,
		REPAIR_COMPLETE,
		NOTICE_OBSERVE,
		NOTICE_CHALLENGE,
		NOTICE_EVENT,
		BUTTON_NUM,
		FATIGUE_PILOT_IDS,
		DAY,
		APPLE_MNY,
		GOOGLE_MNY,
		APPLE_ID,
		GOOGLE_ID,
		ITEM_NUM,
		PAY_TYPE,
		PAY_ID,
		PAY_PRICE,
		RECEIVE_NUM,
		COUNT_LIMIT,
		COUNT_REM,
		TIME_LIMIT,
		RECEIVE,
		ICON,
		SIMPLE_SHOP,
		USE,
		GET,
		VIP,
		TAG,
		DISP_COUNT,
		JOIN,
		MAX_NUM,
		RESET,
		URL,
		PRIZE,
		PRIZE_NUM,
		EFFECT,
		COMBAT_POWER,
		BATTLE_POINT,
		RECOVER_AT,
		RECOVER_MINUTE,
		BP_ARRAY,
		USER_OPPONENT,
		BATTLE_LOG,
		CREATED_AT,
		TOP_RANKER_LIST,
		OPPONENT_LIST,
		WIN,
		WITHDRAW,
		GIRL,
		GIRL_LV,
		PERIOD,
		OPEN,
		LOG_PTN,
		ENEMY_USER_ID,
		USER_ID,
		LAST_RANKING,
		RESULT_DISP,
		TOTAL_RP,
		RP,
		ENEMY_RP,
		RP_CHANGE,
		ENEMY_RP_CHANGE,
		ARENA_ID,
		TOTAL_RP_REWAED_LIST,
		RANKING_REWARD_LIST,
		ARENA_REWARD_ID,
		RANK_TOP,
		RANK_BOTTOM,
		EVENT_NUM,
		EVENTS,
		INTERRUPT_RESULT,
		PILOT_ID,
		ROBOT_ID,
		ARMS1_ID,
		ARMS2_ID,
		RESERVE,
		UNIT,
		CHALLENGE_ID,
		JUMP_PARAM,
		RECEIVED,
		CLEAR,
		CHALLENGES,
		REWARD_NAME,
		SORT_ID,
		REWARD1,
		REWARD2,
		REWARD3,
		REWARD4,
		DROP_LIST,
		DROP_LIST_COUNT,
		DROP,
		UPDATED_AT,
		EXIST,
		CHALLENGE_NUM,
		AGGREGATE,
		EXP_BOOST_NUM,
		EXP_BOOST,
		PERCENT,
		BONUS_FLAG,
		RESULT_TEXT,
		BOX_ID,
		ITEM_ID,
		MINI_BANNER,
		BIG_BANNER,
		STAMP_NUM,
		DIFFICULTY_MAX,
		SKIP,
		GIRL_LEVEL,
		ROBOT_LEVEL,
		TIMEOVER,
		GETUNITS,
		COMPLETE_MISSION,
		RELEASE_AREA,
		GET_PROBE_STATE,
		CHECK_S_RANK,
		CHECK_NOW_BOOST,
		DEAD_CHECK_TITLE_TO_CCC,
		GET_TICKER,
		EVENT_LOGIN_BOARD_CHECK,
		LOGIN_BOARD_CHECK,
		PROBE_CHECK,
		NOTICE_CHECK_APIS,
		EVOL_NEXT,
		GIRL_DATA,
		ROBOT_DATA,
		ARMS_DATA,
		GET_COOK,
		GET_REPAIR_STATE,
		GET_MATERIAL,
		FOOD,
	};

	//! 通信リトライ可能回数
	const int CONNECTION_RETRY = 2;

	//! Json DATA名の変換テーブル
	protected static readonly Dictionary<DATA,string> s_Name = new Dictionary<DATA,string>{
		{DATA.RESULT,"result"
		},{DATA.BODY,"body"
		},{DATA.ERROR_CODE,"error"
		},{DATA.HASH,"hash"
		},{DATA.PKG,"pkg_version"
		},{DATA.VERSION,"res_version"
		},{DATA.RETRY_NUM,"retry_num"
		},{DATA.ID,"id"
		},{DATA.IDS,"ids"
		},{DATA.AREA,"area"
		},{DATA.AREAS,"areas"
		},{DATA.STAGE_ID,"stage_id"
		},{DATA.AREA_ID,"area_id"
		},{DATA.TERMINAL_ID,"terminal_id"
		},{DATA.NICKNAME,"nickname"
		},{DATA.MODEL,"model"
		},{DATA.PILOT_TYPE,"set_type"
		},{DATA.CODE,"code"
		},{DATA.ORDER_ID,"order_id"
		},{DATA.METHOD,"method"
		},{DATA.PRICE,"price"
		},{DATA.TYPE,"type"
		},{DATA.CAMPAING_ID,"campaign_id"
		},{DATA.HOLDER_ID,"holder_id"
		// UserData
		},{DATA.LV,"lv"
		},{DATA.EXP,"exp"
		},{DATA.FATIGUE,"fatigue"
		},{DATA.FATIGUES,"fatigues"
		},{DATA.SP,"sp"
		},{DATA.PHYSICAL,"physical"
		},{DATA.ENERGY,"energy"
		},{DATA.GRAVITY,"gravity"
		},{DATA.SHOOT,"shoot"
		},{DATA.MELEE,"melee"
		},{DATA.DEFENCE,"defence"
		},{DATA.SEARCH,"search"
		},{DATA.ELECT,"elect"
		},{DATA.DEXT,"dext"
		},{DATA.LUCK,"lucky"
		},{DATA.STARCLASS,"starclass"
		},{DATA.DEAD,"dead"
		},{DATA.NO,"no"
		},{DATA.NAME,"name"
		},{DATA.PILOT_IDS,"pilot_ids"
		},{DATA.ROBOT_IDS,"robot_ids"
		},{DATA.ARMS_IDS,"arms_ids"
		},{DATA.POSITION,"position"
		},{DATA.STAR,"star"
		},{DATA.STAR_DISTRIBUTE,"distribute"
		},{DATA.STAR_BUY,"buy"
		},{DATA.MAP_NO,"map_no"
		},{DATA.TEAM_NO,"team_no"
		},{DATA.POINT_NOW,"point_now"
		},{DATA.POINT_NEXT,"point_next"
		},{DATA.PASSING,"passing"
		},{DATA.STG_STATE,"state"
		},{DATA.HOLDER_MAX_ROBOT,"robot_holder_max"
		},{DATA.HOLDER_MAX_PILOT,"pilot_holder_max"
		},{DATA.HOLDER_MAX_ARMS,"arms_holder_max"
		},{DATA.HOLDER_MAX_ITEM,"item_holder_max"
		},{DATA.HOLDER_MAX_MATERIALS,"material_holder_max"
		},{DATA.HOLDER_MAX_RESOURCE,"resource_max"
		},{DATA.HOLDER_MAX_TEAM,"team_list_max"
		},{DATA.HOLDER_MAX_BUILD,"build_holder_max"
		},{DATA.HOLDER_MAX_REPAIR,"repair_holder_max"
		},{DATA.HOLDER_MAX_OBSERVE,"observe_holder_max"
		},{DATA.HOLDER_MAX_FRIEND,"friend_holder_max"
		},{DATA.RESOURCE,"resource"
		},{DATA.RESOURCE_ADD,"resource_add"
		},{DATA.RESOURCE_GRAVITY,"gravity"
		},{DATA.RESOURCE_PHOTON,"photon"
		},{DATA.RESOURCE_RAREMETAL,"raremetal"
		},{DATA.RESOURCE_NANOMACHINE,"nanomachine"
		},{DATA.BUILD_NO,"build_no"
		},{DATA.BUILD_STATE,"build_state"
		},{DATA.BUILD_AT,"build_at"
		},{DATA.COST_G,"costg"
		},{DATA.COST_R,"costr"
		},{DATA.COST_N,"costn"
		},{DATA.COST_P,"costp"
		},{DATA.SERVER_AT, "server_at"
		},{DATA.REPAIR_NO,"repair_no"
		},{DATA.REPAIR_STATE,"repair_state"
		},{DATA.REPAIR_AT,"repair_at"
		},{DATA.DIRECTION,"direction"
		},{DATA.OBSERVE_NO,"observe_no"
		},{DATA.OBSERVE_STATE,"observe_state"
		},{DATA.OBSERVE_AT,"observed_at"
		},{DATA.STAGE_ID_EXP,"stage_id_exp"
		},{DATA.RANK,"rank"
		},{DATA.ANALISYS,"analysis"
		},{DATA.BUILD_PERMISSION,"build"
		},{DATA.MVP_ID,"mvp_id"
		},{DATA.DROP_ID,"drop_id"
		},{DATA.EXP_ID,"exp_id"
		},{DATA.TYPES,"types"
		},{DATA.HPS,"hps"
		},{DATA.DEAD_IDS,"dead_ids"
		},{DATA.DEAD_TYPES,"dead_types"
		},{DATA.HP,"hp"
		},{DATA.BROKEN,"broken"
		},{DATA.ROBOT_BUILD,"robot_build"
		},{DATA.ROBOT_REPAIR,"robot_repair"
		},{DATA.ROBOT_SCRAP,"robot_scrap"
		},{DATA.NUM,"num"
		},{DATA.NUM1,"num1"
		},{DATA.NUM2,"num2"
		},{DATA.NUM3,"num3"
		},{DATA.NUM4,"num4"
		},{DATA.QUANTITY,"quantity"
		},{DATA.QUANTITYS,"quantitys"
		},{DATA.FRIEND_SEARCH_ID,"friend_search_id"
		},{DATA.LVS,"lvs"
		},{DATA.NICKNAMES,"nicknames"
		},{DATA.ID1,"id1"
		},{DATA.ID2,"id2"
		},{DATA.ID3,"id3"
		},{DATA.ID4,"id4"
		},{DATA.SKILL,"skill"
		},{DATA.FLAG,"flag"
		},{DATA.MAP_POINT,"map_point"
		},{DATA.SCORE,"score"
		},{DATA.ENEMY,"enemy"
		},{DATA.STATUS,"status"
		},{DATA.ROBOT_HPS,"robot_hps"
		},{DATA.USER_LV,"user_lv"
		},{DATA.USER_EXP,"user_exp"
		},{DATA.PILOT,"pilot"
		},{DATA.PILOT_ARRAY,"pilot_array"
		},{DATA.TYPE1,"type1"
		},{DATA.TYPE2,"type2"
		},{DATA.TYPE3,"type3"
		},{DATA.TYPE4,"type4"
		},{DATA.MATERIAL1,"material1"
		},{DATA.MATERIAL2,"material2"
		},{DATA.MATERIAL3,"material3"
		},{DATA.MATERIAL4,"material4"
		},{DATA.QUANTITY1,"quantity1"
		},{DATA.QUANTITY2,"quantity2"
		},{DATA.QUANTITY3,"quantity3"
		},{DATA.QUANTITY4,"quantity4"
		},{DATA.COOK_ID,"cook_id"
		},{DATA.TARGET_COOK_ID,"target_cook_id"
		},{DATA.TICKET,"ticket"
		},{DATA.HOLDER_IDS,"holder_ids"
		},{DATA.TIMES,"times"
		},{DATA.RELY,"rely"
		},{DATA.END_AT,"end_at"
		},{DATA.ENABLE,"enable"
		},{DATA.RECIPE,"recipe"
		},{DATA.AMAOUNT,"amount"
		},{DATA.ADD_AMOUNT,"add_amount"
		},{DATA.COLUMN,"column"
		},{DATA.FLAG_STATE,"state"
		},{DATA.TARGET_ID,"target_id"
		},{DATA.SOURCE_IDS,"source_ids"
		},{DATA.SUCCESS,"success"
		},{DATA.CREDIT,"credit"
		},{DATA.NEW_ROBOT_HID,"new_robot_hid"
		},{DATA.NEW_PILOT_HID,"new_pilot_hid"
		},{DATA.NEW_MATERIAL_HID,"new_material_hid"
		},{DATA.ROBOT_NEW,"robot_new"
		},{DATA.PILOT_NEW,"pilot_new"
		},{DATA.MATERIAL_NEW,"material_new"
		},{DATA.MATERIAL_TYPE_ALL,"material_type_all"
		},{DATA.FOOD_NEW,"food_new"
		},{DATA.OTHER_NEW,"other_new"
		},{DATA.DISCOUNT,"discount"
		},{DATA.PERCENTAGE,"percentage"
		},{DATA.SORTIE,"sortie"
		},{DATA.COUNT,"count"
		},{DATA.MATERIALS,"materials"
		},{DATA.PARAM1,"param1"
		},{DATA.PARAM2,"param2"
		},{DATA.PARAM3,"param3"
		},{DATA.PARAM4,"param4"
		},{DATA.VALUE,"value"
		},{DATA.PLANET_USER_ID,"planet_user_id"
		},{DATA.STG,"stg"
		},{DATA.BATTLE_TEAM_IDS,"battle_team_ids"
		},{DATA.ENEMY_SET_NO,"enemy_set_no"
		},{DATA.FIRST_DISTANCE,"first_distance"
		},{DATA.LOGIN_COUNT,"login_count"
		},{DATA.PROBE_NO,"probe_no"
		},{DATA.PROBE_AREA_ID,"probe_area_id"
		},{DATA.PROBE_AT,"probe_at"
		},{DATA.PROBE_STATE,"probe_state"
		},{DATA.CANCEL, "cancel"
		},{DATA.BATTLE_TIMES,"battle_times"
		},{DATA.MISSION_START, "mission_start"
		},{DATA.BATTLE_WIN_TIMES,"battle_win_times"
		},{DATA.PROBE_WIN_TIMES,"probe_win_times"
		},{DATA.LOGIN_KEEP_COUNT,"login_keep_count"
		},{DATA.VOTE_GET_TIMES,"vote_get_times"
		},{DATA.VOTE_USE_TIMES,"vote_use_times"
		},{DATA.RARE,"rare"
		},{DATA.BATTLE_LOTTERY, "battle_lottery"
		},{DATA.POINT,"point"
		},{DATA.REWARD,"reward"
		},{DATA.REWARD_TYPE,"reward_type"
		},{DATA.REWARD_ID,"reward_id"
		},{DATA.REWARD_NUM,"reward_num"
		},{DATA.USE_ITEM,"use_item"
		},{DATA.ITEM,"item"
		},{DATA.ITEM_TYPE,"item_type"
		},{DATA.ROBOT,"robot"
		},{DATA.ARMS1,"arms1"
		},{DATA.ARMS2,"arms2"
		},{DATA.USER,"user"
		},{DATA.ELAPSED_AT,"elapsed_at"
		},{DATA.CLASS,"class"
		},{DATA.CP,"cp"
		},{DATA.PLANET_PILOT_FATIGUE,"planet_pilot_fatigue"
		},{DATA.PLANET_ROBOT_HP,"planet_robot_hp"
		},{DATA.FRIEND_SEARCH,"friend_search"
		},{DATA.MAIL_ID,"mail_id"
		},{DATA.READ,"read"
		},{DATA.TITLE,"title"
		},{DATA.HEADING,"heading"
		},{DATA.TEXT,"text"
		},{DATA.DELIVERY_AT,"delivery_at"
		},{DATA.DELETE_AT,"delete_at"
		},{DATA.REQUEST_ID,"request_id"
		},{DATA.FRIEND_ID,"friend_id"
		},{DATA.FRIEND,"friend"
		},{DATA.PURCHASELOG_ID,"purchaselog_id"
		},{DATA.RECEIPT_BASE64_DATA,"receiptBase64Data"
		},{DATA.PURCHASE_TOKEN,"purchase_token"
		},{DATA.PRODUCT_ID,"product_id"
		},{DATA.DAILY,"daily"
		},{DATA.WEEKLY,"weekly"
		},{DATA.MONTHLY,"monthly"
		},{DATA.EVENT,"event"
		},{DATA.LIMIT,"limit"
		},{DATA.ENEMY_DROP,"enemy_drop"
		},{DATA.WORD,"word"
		},{DATA.TUTORIAL,"tutorial"
		},{DATA.PLANET, "planet"
		},{DATA.GT_RESULT,"gt_result"
		},{DATA.OS,"os"
		},{DATA.DEVICE_TOKEN, "device_token"
		},{DATA.BATTLE_EXT_DATA, "battle_ext_data"
		},{DATA.USE_FOOD, "use_food"
		},{DATA.NOTIFICATION_OBSERV_END, "notification_observ_end"
		},{DATA.NOTIFICATION_GGEAR_REPAIR_END, "notification_ggear_repair_end"
		},{DATA.NOTIFICATION_ANNOUNCE,"notification_announce"
		},{DATA.NOTIFICATION_EXPLORATION_COMPLETE,"notification_exploration_complete"
		},{DATA.NOTIFICATION_GACHA_EVENT_ANNOUNCE,"notification_gacha_ivent_announce"
		},{DATA.NOTIFICATION_INSTANT_MISSION_ANNOUNCE,"notification_instant_mission_announce"
		},{DATA.NOTIFICATION_EVENT_MISSION_ANNOUNCE,"notification_event_mission_announce"
		},{DATA.NOTIFICATION_BATTLE_POINT_RECOVER,"notification_battle_point_recover"
		},{DATA.LOTTERY_IDS,"lottery_ids"
		},{DATA.LOTTERY_PILOT_ID,"lottery_pilot_id"
		},{DATA.SP_GAUGE,"sp_gauge"
		},{DATA.SKIP_MODE,"skip_mode"
		},{DATA.TGS_MODE,"tgs_mode"
		},{DATA.DISMISSAL_PILOT_ID,"dismissal_pilot_id"
		},{DATA.CHECK,"check"
		},{DATA.MAINTENANCE_MESSAGE,"maintenance_message"
		},{DATA.DESTORY_BOSS_PARTS,"destroy_boss_parts"
		},{DATA.CHARA_EVENT_ID,"chara_event_id"
		},{DATA.FLAG_RESULT,"flag_result"
		},{DATA.TEAM, "team"
		},{DATA.ROBOT_ARRAY, "robot_array"
		},{DATA.ARMS_ARRAY, "arms_array"
		},{DATA.OBSERVE_CHECK_CCC, "observe_check_ccc"
		},{DATA.REPAIR_CHECK_CCC, "repair_check_ccc"
		},{DATA.ARMSRECIPE_CHECK_CCC, "armsrecipe_check_ccc"
		},{DATA.CHALLENGE_CHECK_CCC, "challenge_check_ccc"
		},{DATA.DEAD_CHECK_CCC, "dead_check_ccc"
		},{DATA.API_DATA,"api_data"
		},{DATA.FIND,"find"
		},{DATA.DROP_BONUS, "drop_bonus"
		},{DATA.SKILL_LV1, "skill_lv1"
		},{DATA.SKILL_LV2, "skill_lv2"
		},{DATA.SKILL_LV3, "skill_lv3"
		},{DATA.USED, "used"
		},{DATA.TOTAL_PLAY_TIME,"total_play_time"
		},{DATA.REMODEL_LV,"remodel_lv"
		},{DATA.ARMS_VERSION,"arms_version"
		},{DATA.ADD_GRAVITY, "add_gravity"
		},{DATA.ADD_PHOTON, "add_photon"
		},{DATA.ADD_RAREMETAL, "add_raremetal"
		},{DATA.ADD_NANOMACHINE, "add_nanomachine"
		},{DATA.ARMS, "arms"
		},{DATA.ENUM_ID, "enum_id"
		},{DATA.TICKER_MESSAGE, "ticker_message"
		},{DATA.CHALLENGE_COMPLETE, "challenge_complete"
		},{DATA.EVENT_LOGIN_BONUS, "event_login_bonus"
		},{DATA.EVENT_TITLE, "event_title"
		},{DATA.EVENT_PREFIX, "event_prefix"
		},{DATA.DIFFICULTY, "difficulty"
		},{DATA.GIRL_ID, "girl_id"
		},{DATA.GIRLS, "girls"
		},{DATA.TIME, "time"
		},{DATA.OBSERVE, "observe"
		},{DATA.GT_EVENT, "gt_event"
		},{DATA.GT_NORMAL, "gt_normal"
		},{DATA.GT_MATERIAL, "gt_material"
		},{DATA.TIMES1, "times1"
		},{DATA.TIMES2, "times2"
		},{DATA.TIMES3, "times3"
		},{DATA.TIMES4, "times4"
		},{DATA.RESET1, "reset1"
		},{DATA.RESET2, "reset2"
		},{DATA.RESET3, "reset3"
		},{DATA.RESET4, "reset4"
		},{DATA.ENABLE1, "enable1"
		},{DATA.ENABLE2, "enable2"
		},{DATA.ENABLE3, "enable3"
		},{DATA.ENABLE4, "enable4"
		},{DATA.MAX, "max"
		},{DATA.PASS, "pass"
		},{DATA.MESSAGE, "message"
		},{DATA.LABEL, "label"
		},{DATA.JUMP, "jump"
		},{DATA.IS_MAINTENANCE, "is_maintenance"
		},{DATA.TAB1, "tab1"
		},{DATA.TAB2, "tab2"
		},{DATA.TAB3, "tab3"
		},{DATA.TAB4, "tab4"
		},{DATA.TAB5, "tab5"
		},{DATA.BANNER, "banner"
		},{DATA.DISCOUNT_TYPE, "discount_type"
		},{DATA.DISCOUNT_PRICE, "discount_price"
		},{DATA.BUTTON1, "button1"
		},{DATA.BUTTON2, "button2"
		},{DATA.BUTTON3, "button3"
		},{DATA.BUTTON4, "button4"
		},{DATA.NOTICE_FRIEND_REQUEST, "notice_friend_request"
		},{DATA.NOTICE_MAIL, "notice_mail"
		},{DATA.NOTICE_REPAIR, "notice_repair"
		},{DATA.REPAIR_COMPLETE, "repair_complete"
		},{DATA.NOTICE_OBSERVE, "notice_observe"
		},{DATA.NOTICE_CHALLENGE, "notice_challenge"
		},{DATA.NOTICE_EVENT, "notice_event"
		},{DATA.BUTTON_NUM, "button_num"
		},{DATA.FATIGUE_PILOT_IDS, "fatigue_pilot_ids"
		},//銀貨購入用 Jsonパラメータ
		  {DATA.DAY,"day"
		},{DATA.APPLE_MNY,"apple_mny"
		},{DATA.GOOGLE_MNY,"google_mny"
		},{DATA.APPLE_ID,"apple_id"
		},{DATA.GOOGLE_ID,"google_id"
		},{DATA.ITEM_NUM,"item_num"
		},{DATA.PAY_TYPE,"pay_type"
		},{DATA.PAY_ID,"pay_id"
		},{DATA.PAY_PRICE,"pay_price"
		},{DATA.RECEIVE_NUM,"receive_num"
		},{DATA.COUNT_LIMIT,"count_limit"
		},{DATA.COUNT_REM,"count_rem"
		},{DATA.TIME_LIMIT,"time_limit"
		},{DATA.RECEIVE,"receive"
		},{DATA.ICON,"icon"
		},{DATA.SIMPLE_SHOP,"simple_shop"
		},{DATA.USE,"use"
		},{DATA.GET , "get"
		},{DATA.VIP , "vip"
		},{DATA.TAG , "tag"
		},{DATA.DISP_COUNT , "disp_count"
		},{DATA.JOIN , "join"
		},{DATA.MAX_NUM , "max_num"
		},{DATA.RESET , "reset"
		},{DATA.URL , "url"
		},{DATA.PRIZE , "prize"
		},{DATA.PRIZE_NUM , "prize_num"
		},{DATA.EFFECT , "effect"
		// 以下、ランキングマッチ
		},{DATA.COMBAT_POWER , "combat_power"
		},{DATA.BATTLE_POINT , "battle_point"
		},{DATA.RECOVER_AT , "recover_at"
		},{DATA.RECOVER_MINUTE, "recover_minute"
		},{DATA.BP_ARRAY , "bp_array"
		},{DATA.USER_OPPONENT , "user_opponent"
		},{DATA.BATTLE_LOG , "battle_log"
		},{DATA.CREATED_AT , "created_at"
		},{DATA.TOP_RANKER_LIST , "top_ranker_list"
		},{DATA.OPPONENT_LIST , "opponent_list"
		},{DATA.WIN , "win"
		},{DATA.WITHDRAW , "withdraw"
		},{DATA.GIRL , "girl"
		},{DATA.GIRL_LV , "girl_lv"
		},{DATA.PERIOD , "period"
		},{DATA.OPEN , "open"
		},{DATA.LOG_PTN , "log_ptn"
		},{DATA.ENEMY_USER_ID , "enemy_user_id"
		},{DATA.USER_ID , "user_id"
		},{DATA.LAST_RANKING , "last_ranking"
		},{DATA.RESULT_DISP , "result_disp"
		// ↑ランマチ
		// 以下、新ランキングマッチ
		},{DATA.TOTAL_RP , "total_rp"
		},{DATA.RP , "rp"
		},{DATA.ENEMY_RP , "enemy_rp"
		},{DATA.RP_CHANGE , "rp_change"
		},{DATA.ENEMY_RP_CHANGE , "enemy_rp_change"
		},{DATA.ARENA_ID , "arena_id"
		},{DATA.TOTAL_RP_REWAED_LIST , "total_rp_reward_list"
		},{DATA.RANKING_REWARD_LIST , "ranking_reward_list"
		},{DATA.ARENA_REWARD_ID , "arena_reward_id"
		},{DATA.RANK_TOP, "rank_top"
		},{DATA.RANK_BOTTOM, "rank_bottom"
		// ↑ランマチ
		},{DATA.EVENT_NUM , "event_num"
		},{DATA.EVENTS , "events"
		},{DATA.INTERRUPT_RESULT ,"interrupt_result"
		},{DATA.PILOT_ID , "pilot_id"
		},{DATA.ROBOT_ID , "robot_id"
		},{DATA.ARMS1_ID , "arms1_id"
		},{DATA.ARMS2_ID , "arms2_id"
		},{DATA.RESERVE , "reserve"
		},{DATA.UNIT , "unit"
		},{DATA.CHALLENGE_ID , "challenge_id"
		},{DATA.JUMP_PARAM , "jump_param"
		},{DATA.RECEIVED , "received"
		},{DATA.CLEAR , "clear"
		},{DATA.CHALLENGES , "challenges"
		},{DATA.REWARD_NAME , "reward_name"
		},{DATA.SORT_ID , "sort_id"
		},{DATA.REWARD1 , "reward1"
		},{DATA.REWARD2 , "reward2"
		},{DATA.REWARD3 , "reward3"
		},{DATA.REWARD4 , "reward4"
		},{DATA.DROP_LIST , "drop_list"
		},{DATA.DROP_LIST_COUNT , "drop_list_count"
		},{DATA.DROP , "drop"
		},{DATA.UPDATED_AT , "updated_at"
		},{DATA.EXIST , "exist"
		},{DATA.CHALLENGE_NUM , "challenge_num"
		},{DATA.AGGREGATE , "aggregate"
		},{DATA.EXP_BOOST_NUM , "exp_boost_num"
		},{DATA.EXP_BOOST , "exp_boost"
		},{DATA.PERCENT , "percent"
		},{DATA.BONUS_FLAG , "bonus_flag"
		},{DATA.RESULT_TEXT , "result_text"
		},{DATA.BOX_ID , "box_id"
		},{DATA.ITEM_ID , "item_id"
		},{DATA.MINI_BANNER , "mini_banner"
		},{DATA.BIG_BANNER , "big_banner"
		},{DATA.STAMP_NUM , "stampnum"
		},{DATA.DIFFICULTY_MAX , "difficulty_max"
		},{DATA.SKIP , "skip"
		},{DATA.GIRL_LEVEL , "girl_level"
		},{DATA.ROBOT_LEVEL , "robot_level"
		},{DATA.TIMEOVER , "timeover"
		},{DATA.GETUNITS , "getunits"
		},{DATA.COMPLETE_MISSION , "complete_mission"
		},{DATA.RELEASE_AREA , "release_area"
		},{DATA.GET_PROBE_STATE , "get_probe_state"
		},{DATA.CHECK_S_RANK , "check_s_rank"
		},{DATA.CHECK_NOW_BOOST , "check_now_boost"
		},{DATA.DEAD_CHECK_TITLE_TO_CCC , "dead_check_title_to_ccc"
		},{DATA.GET_TICKER , "get_ticker"
		},{DATA.EVENT_LOGIN_BOARD_CHECK , "event_login_board_check"
		},{DATA.LOGIN_BOARD_CHECK , "login_board_check"
		},{DATA.PROBE_CHECK , "probe_check"
		},{DATA.NOTICE_CHECK_APIS , "notice_check_apis"
		},{DATA.EVOL_NEXT , "evol_next"
		},{DATA.GIRL_DATA , "girl_data"
		},{DATA.ROBOT_DATA, "robot_data"
		},{DATA.ARMS_DATA , "arms_data"
		},{DATA.GET_COOK , "get_cook"
		},{DATA.GET_REPAIR_STATE , "get_repair_state"
		},{DATA.GET_MATERIAL , "get_material"
		},{DATA.FOOD , "food"
		}
	};

	/// <summary>
	/// CONTROL and METHOD must equal the last two path segments of the request URL, folder then
	/// file, or url_check rejects the reply as INVALID_CONTENTS; Clear sets both back to null.
	/// </summary>
	public static string CONTROL { get; protected set; }
	public static string METHOD  { get; protected set; }

	//! API通信エラーコード
	public enum BASE_API_ERROR{
		/// <summary>
		/// Error keeps the reason for the last failed SetJsonData; ErrorDetail maps
		/// JSON_ERROR_TIMEOUT and INVALID_JSON_DATA to their own client codes and every other value
		/// to one shared code.
		/// </summary>
		NO_ERROR = 0,
		JSON_BUSY,  //! 既に処理中です。
		JSON_ERROR, //! 処理中にエラーが発生しました。
		JSON_ERROR_TIMEOUT,	//! タイムアウトになりました。
		/// <summary>
		/// Only this value triggers the silent resend in waitResponse; SetJsonData sets it when the
		/// transport error starts with "The network connection was lost".
		/// </summary>
		JSON_ERROR_TIMEOUT_IOS,	//! タイムアウトになりました。 //iOS11対応
		INVALID_JSON_DATA,  //! 不正なデータです。
		INVALID_CONTENTS,   //! 異なったデータが来ました。
		RESULT_ERROR,   //! サーバ側でエラーが発生しました。
	};
	/// <summary>
	/// Clear sets it back to NO_ERROR at the start of each fresh state.
	/// </summary>
	public static BaseAPI.BASE_API_ERROR Error { get; protected set; }
	//! サーバから帰ってきたエラーコード
	public static string ServerError { get; protected set; }

	//! サーバー上のリソースバージョン
	public static string ResVersion { get; protected set; }

	/// <summary>
	/// Null until Init and again after OnDestroy; IsBusy, AddQueue, QueueExec and QueueClear all
	/// use it without a null check, so Init must run first.
	/// </summary>
	private static Queue<Action> APIQueue = null;	//! 通信キュー

	//! Jsonデータリザルトコード
	public enum RESULT_CODE {
		/// <summary>
		/// SetJsonData casts the server's integer straight to this enum, so numbers with no named
		/// member still become RESULT_CODE values and reach the default branch of waitResponse.
		/// </summary>
		ERROR_API = -1,      //! エラー
		NONE = 0,            //! 特になし
		NORMAL,              //! 正常終了
		MAINTNANCE,          //! メンテナンス
		// グローバルコード
		INVALID_PKG = 300,   //! パッケージバージョン
		INVALID_RES,         //! リソースバージョン
		USER_AUTH_ERROR = 400, //! 認証エラー新規誘導ダイアログ
		INVALID_API_VER,     //! APIバージョン
		// Card&Mapコード
		INVALID_SORTIE = 501,//! 出撃不可処理
		INVALID_BATTLE,      //! 戦闘中断処理(アプリ起動後、initした状態になる)
		INVALID_EVENT,       //! イベント中断処理
		RETRY_ERROR,         //! リトライボタン不可
		// 課金エラーコード
		PURCHASE_ERROR = 600,//! 課金エラー
		// サーバメッセージ
		SERVER_MSG = 900,    //! サーバメッセージ
	};

	//! 結果コード
	public static BaseAPI.RESULT_CODE ResultCode { get; protected set; }

	//! 部分だけ戻すページ出てこなくする為
	private static Task task_error_ = null;
	/// <summary>
	/// Holds the retry action of the latest OpenErrorWindow for its polling task in task_error_;
	/// opening another error window overwrites both fields, so only one pending retry action is
	/// kept.
	/// </summary>
	private static Action error_callback_ = null;

	//! 一回目通信失敗の場合再度通信する
	private static int retry_count_ = 0;

	/// <summary>
	/// URL and POST keep the last request so waitResponse can send it again unchanged except for
	/// retry_num.
	/// </summary>
	public static string URL { get; protected set; }
	public static JsonData POST { get; protected set; }
	/// <summary>
	/// ResultData is the first element of the reply, or the whole reply when it is an object, and
	/// carries result, error and res_version; MethodData is the second element, replaced by its
	/// decoded body.
	/// </summary>
	public static JsonData ResultData { get; protected set; }

	//! 受け取ったJSONデータ
	public static JsonData MethodData { get; protected set; }
	//! JSONデータ配列数
	public static int Length{ get{ return MethodData != null && MethodData.IsArray ? MethodData.Count : -1; } }

	//! 通信タスク
	private static Task task_;

	//! キュー処理
	public static bool IsBusy { get { return IsConnect || APIQueue.Count > 0; } }

	//! 初期化
	public static void Init() {
		//! キュー初期化
		APIQueue = new Queue<Action>();

		/*! クエリータスク(全ての通信はキックしておいてこのタスクが再生するようにする。)
			タスクの最後で次の通信を開始するので別のタスクよりも優先順位を高く設定してある。   */
		task_ = new Task( UpdateQueue, Priority.USER_WEBAPI_QUEUE );

		// Runs after the queue and task exist, so IsBusy starts false: IsConnect is cleared and
		// the queue is empty.
		Clear();
	}

	//! 破棄
	public static void OnDestroy() {
		//! Queueの破棄
		if( APIQueue != null ) {
			APIQueue.Clear();
			// After this, IsBusy, AddQueue and QueueExec cannot be used until Init creates a new
			// queue.
			APIQueue = null;
		}
		//! Queueだけになるので破棄して問題ない
		if( task_ != null ) {
			// Stops UpdateQueue from being polled; polling tasks already started by waitResponse
			// are separate and keep running.
			task_.Clear();
			task_ = null;
		}
	}

	/// <summary>
	/// Polled by task_, it drains as many queued actions as it can in one call: an action that
	/// starts a request sets IsConnect through waitResponse and stops the loop until that reply is
	/// handled, while actions that finish without a request let the next one run at once.
	/// </summary>
	private static void UpdateQueue() {
		while( APIQueue.Count > 0 ) {
			// 通信中ならそのまますぐに抜け、終わったら次回以降に回す、
			// キュー実行先でsetIs_Connectを実行したら抜けるだけです。
			if( IsConnect ) {
				break;
			}

			// キュー実行
			QueueExec();

			// キュー終了というってもキューは先に削除せれているので
			// APIQueue.Count==0でキュー終了でいける。
			if( APIQueue.Count == 0 ) {
				// Saves user data when the last queued action has just been started; that action's
				// reply may still be pending at this point.
				UserData.Save(); //ユーザデータをセーブ
			}
		}
	}

	/// <summary>
	/// Null actions are dropped; actions run in the order they were added.
	/// </summary>
	public static void AddQueue( Action cb ) {
		if( cb != null ) {
			APIQueue.Enqueue( cb );
		}
	}

	//! キューの実行
	public static void QueueExec() {
		// Does nothing on an empty queue; the action is removed before it runs, so an action that
		// calls AddQueue or QueueClear sees the queue without itself.
		if( APIQueue.Count > 0 ) {
			Action API = APIQueue.Dequeue();
			API();
		}
	}

	//! キューのクリア
	public static void QueueClear() {
		// Drops pending actions but not the request already in flight; waitResponse calls it
		// before each restart-type window so no queued request starts against the reset state.
		APIQueue.Clear();
	}

	//! 初期化
	public static void Clear() {
		// メンバー変数初期化
		CONTROL = null;
		METHOD = null;
		URL = null;
		POST = null;
		Error = BASE_API_ERROR.NO_ERROR;
		// Clearing IsConnect lets UpdateQueue resume; the windows opened after Clear in
		// waitResponse set it back to true to hold the queue while they are shown.
		IsConnect = false;
		ServerError = string.Empty;

		// JsonData.Clear empties the object before the reference is dropped, so any caller still
		// holding the same ResultData or MethodData sees it empty too.
		if( ResultData != null ) {
			ResultData.Clear();
			ResultData = null;
		}
		if( MethodData != null ) {
			MethodData.Clear();
			MethodData = null;
		}
	}

	//! 通信中か
	public static bool IsConnect { get; protected set; }

	/**
	 * API通信で共通して送るデータを作成する
	 */
	public static JsonData CreateCommonData() {
		// Every request body starts from these fields: hash carries the user ID, res_version and
		// pkg_version the client versions, os the device OS, and retry_num 0, which waitResponse
		// raises on each retry the user confirms.
		JsonData ret = new JsonData();
		ret[s_Name[DATA.HASH]] = UserData.Root.UserID;
		ret[s_Name[DATA.VERSION]] = UserData.Root.VERSION_RES;
		ret[s_Name[DATA.PKG]] = UserData.Root.VERSION_PKG;
		ret[s_Name[DATA.OS]] = UserData.Device.OS;
		ret[s_Name[DATA.RETRY_NUM]] = 0;
		return ret;
	}

	/// <summary>
	/// Stores URL and POST before sending so a later resend can reuse them, wraps the body with
	/// jsonDataToPost and passes a timeout argument of 20.0; waitResponse then marks the connection
	/// busy and starts polling for the reply.
	/// </summary>
	protected static void StartReadAsync( string _url, JsonData _post, Action _callback ) {
		URL = _url;
		POST = _post;
		byte[] postData = jsonDataToPost( _post );
		// The overload without body bytes is used only when no post data was produced.
		if( postData != null ) {
			JSON.ReadAsync( URL, postData, 20.0f );
		}
		else {
			JSON.ReadAsync( URL, 20.0f );
		}

		waitResponse( _callback );
	}

	/// <summary>
	/// Forwards to the three-argument StartReadAsync with the online callback.
	/// </summary>
	protected static void StartReadAsync( string _url, JsonData _post, Action _online_cb, Action _offline_cb, bool force_offline = false ) {
		StartReadAsync( _url, _post, _online_cb );
	}

	/// <summary>
	/// Builds the retry dialog text: the fixed Japanese message, then an ErrorCode line that
	/// prefers the server's error string; only when that is empty is a client code picked from
	/// CLIENT_ERROR_STR by Error, index 0 for timeout, 2 for bad JSON and 1 for all else.
	/// </summary>
	protected static string ErrorDetail() {
		string error_detail = string.Empty;
		error_detail = "通信エラーが発生しました。\n電波状況の良い所でプレイしてください。\nボタンを押すと再通信します。";
		// Example: ServerError "123" gives the message, a blank line and "ErrorCode=123".
		if( !string.IsNullOrEmpty( ServerError ) ) {
			// サーバから来たエラーを返す
			error_detail += "\n\nErrorCode=" + ServerError.ToString() + "\n";
		}
		else {
			// クライアイアント側のエラーを返す
			if( Error == BASE_API_ERROR.JSON_ERROR_TIMEOUT ) {
				error_detail += "\n\nErrorCode=" + CLIENT_ERROR_STR[0] + "\n";
			}
			else if( Error == BASE_API_ERROR.INVALID_JSON_DATA ) {
				error_detail += "\n\nErrorCode=" + CLIENT_ERROR_STR[2] + "\n";
			}
			else {
				// JSON_ERROR, JSON_ERROR_TIMEOUT_IOS, INVALID_CONTENTS, JSON_BUSY and RESULT_ERROR
				// with an empty server code all end up here.
				error_detail += "\n\nErrorCode=" + CLIENT_ERROR_STR[1] + "\n";
			}
		}
		return error_detail;
	}

	// error message table
	private static readonly string[] CLIENT_ERROR_STR = new string[]{
		"Timeout.",
		"E99-00-01",
		"E99-00-02",
	};

	/**
	 * レスポンスまで待つ
	 */
	protected static void waitResponse( Action callback = null ) {
		// Sets IsConnect so UpdateQueue holds further actions, then starts a polling task that
		// returns early until JSON.IsDone and, once done, handles the reply and removes itself
		// with Task.ClearSelf.
		IsConnect = true;
		new Task( delegate() {
			if (!JSON.IsDone) {
				return;
			}
			// SetJsonData must run before JSON.Close, since it reads JSON.Text, JSON.URL and the
			// transport error state.
			bool isJson = SetJsonData();
			JSON.Close();
			if(!isJson) { //Jsonデータがおかしかったら再度通信してみる
				// Only the lost-connection error is resent without asking; with CONNECTION_RETRY
				// at 2 a request goes out at most three times before the dialog appears, and
				// retry_count_ returns to 0 when a reply parses or the dialog opens.
				if((Error == BASE_API_ERROR.JSON_ERROR_TIMEOUT_IOS) && retry_count_ < CONNECTION_RETRY) {
					retry_count_++;
					// IsConnect stays true across the resend and the new waitResponse starts a
					// fresh polling task, while this one still removes itself below.
					StartReadAsync( URL, POST, callback );
				} else {
					retry_count_ = 0;
					// The connecting icon is hidden while the dialog is up and shown again when
					// the user taps retry.
					ConnectingIcon.Visible = false;
					OpenErrorWindow(ErrorDetail(), delegate {
						ConnectingIcon.Visible = true;
						// retry_num is read as int and raised in the shared POST, so the server
						// sees 1 on the first manual retry, 2 on the next and so on; POST must
						// already hold retry_num, as CreateCommonData sets it.
						POST[s_Name[DATA.RETRY_NUM]] = (int)POST[s_Name[DATA.RETRY_NUM]]+1;
						StartReadAsync( URL, POST, callback );
					} );
				}
			} else {
				// A reply that parses resets the automatic retry count whatever its result code.
				retry_count_ = 0;
				switch( ResultCode ) {
				case BaseAPI.RESULT_CODE.NORMAL:
					// IsConnect is cleared before the callback runs, so the callback may start the
					// next request and UpdateQueue can move on.
					IsConnect = false;
					if( callback != null ) {
						callback();
					}
					break;

				// 以下、スタート地点に戻す特殊パターン
				case BaseAPI.RESULT_CODE.MAINTNANCE:
					// Maintenance resets queue and state, blacks out the screen and disables the
					// loaders, then sets IsConnect again to hold the queue while a
					// restart-priority task waits for BaseLoader to go idle and loads the
					// Maintenance scene.
					QueueClear();
					Clear();
					Fade.Out( 0.0f );
					Loader.Screen.Off();
					BaseLoader.Enable = false;
					MainMenu.Enable = false;
					IsConnect = true;
					new Task( delegate() {
						if( BaseLoader.IsBusy ) {
							return;
						}
						IsConnect = false;
						SceneManager.LoadScene( "Maintenance" );
						Task.ClearSelf();
					}, Priority.USER_RESTART_TASK );
					break;

				// 戻れるエラーウィンドウ処理
				case BaseAPI.RESULT_CODE.ERROR_API:
					ConnectingIcon.Visible = false;
					OpenErrorWindow(ErrorDetail(), delegate ()
					{
						POST[s_Name[DATA.RETRY_NUM]] = (int)POST[s_Name[DATA.RETRY_NUM]]+1;
						StartReadAsync( URL, POST, callback );
					} );
					break;

				// 戻れない強制リスタートエラーウィンドウ処理
				case BaseAPI.RESULT_CODE.INVALID_PKG:
					// The restart-type codes below empty the queue and request state first, then
					// open a window that keeps IsConnect true until the user taps OK.
					QueueClear();
					Clear();
					OpenStoreWindow();
					break;

				// SetJsonData has already stored ResVersion for this code; the window leads to the
				// Restart scene.
				case BaseAPI.RESULT_CODE.INVALID_RES:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Restart", "RESTART_TEXT" );
					break;

				case BaseAPI.RESULT_CODE.USER_AUTH_ERROR:
					QueueClear();
					Clear();
					OpenNewGameWindow();
					break;

				// INVALID_API_VER, RETRY_ERROR and the default case show the same restart text.
				case BaseAPI.RESULT_CODE.INVALID_API_VER:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Restart", "NETWORK_RETRY_ERROR" );
					break;

				// Battle and sortie failures go back to the Title scene and event failures to the
				// CCC scene, each with its own text key.
				case BaseAPI.RESULT_CODE.INVALID_BATTLE:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Title", "NETWORK_BATTLE_ERROR" );
					break;

				case BaseAPI.RESULT_CODE.INVALID_SORTIE:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Title", "NETWORK_SORTIE_ERROR" );
					break;

				case BaseAPI.RESULT_CODE.INVALID_EVENT:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "CCC", "NETWORK_EVENT_ERROR" );
					break;

				case BaseAPI.RESULT_CODE.RETRY_ERROR:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Restart", "NETWORK_RETRY_ERROR" );
					break;

				case BaseAPI.RESULT_CODE.PURCHASE_ERROR:
					QueueClear();
					Clear();
					OpenPurchaseError();
					break;

				// Server messages skip QueueClear and Clear here, because OpenResultServerMsg
				// reads message, label and jump from MethodData; it clears queue and state itself
				// after the tap.
				case BaseAPI.RESULT_CODE.SERVER_MSG:
					OpenResultServerMsg();
					break;

				// Any other code, including NONE (0) and numbers with no named member, sends the
				// player to the Restart scene.
				default:
					QueueClear();
					Clear();
					OpenResultErrorWindow( "Restart", "NETWORK_RETRY_ERROR" );
					break;
				}
			}
			// Runs on every completed pass, including resends, since each resend starts its own
			// polling task.
			Task.ClearSelf();
		}, Priority.USER_WEBAPI_MAIN );
	}

	/// <summary>
	/// Shows a one-button retry dialog and a popup-priority task that waits for OK, plays the tap
	/// sound, removes itself and calls the stored action; unlike the other windows it leaves
	/// IsConnect and the scene as they are, and with a null action, as from the value parsers, only
	/// the window closes.
	/// </summary>
	private static void OpenErrorWindow( string msg, Action callback = null ) {
		error_callback_ = callback;
		task_error_ = new Task( delegate()
		{
			if( SysWindow.Tap == SysWindow.TAP.OK ) {
				SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
				// The polling task is cleared before the callback, so one OK tap runs the callback
				// only once.
				task_error_.Clear();
				task_error_ = null;

				if( error_callback_ != null ) {
					error_callback_();
				}
			}
		}, Priority.USER_POPUP_MAIN );
		// The polling task above sees the OK tap through SysWindow.Tap once the window is built,
		// filled and displayed.
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = msg;
		SysWindow.LabelOk = "リトライ";
		SysWindow.Disp( true );
	}

	/**
	 * ストアに移動するウィンドウを表示
	 */
	public static void OpenStoreWindow()
	{
		// Blacks out the screen, hides loading UI, disables BaseLoader and sets IsConnect to hold
		// the queue; on OK it releases IsConnect and opens the store page through
		// Application.OpenURL, staying in the current scene.
		Fade.Out( 0.0f );
		Loader.Screen.Off();
		IsConnect = true;
		ConnectingIcon.Visible = false;
		BaseLoader.Enable = false;
		task_error_ = new Task( delegate()
		{
			if( SysWindow.Tap == SysWindow.TAP.OK ) {
				SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
				task_error_.Clear();
				task_error_ = null;

				IsConnect = false;
				ConnectingIcon.Visible = true;
				Application.OpenURL("market://details?id=jp.example.starlygirls&hl=ja");
			}
		}, Priority.USER_POPUP_MAIN );
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = "新しいバージョンのアプリがあります。\nストアでアプリを更新してください。";
		SysWindow.LabelOk = "はい";
		SysWindow.Disp( true );
	}

	/// <summary>
	/// Same pattern as the store window, but on OK it also stops BGM and loads the Restart scene;
	/// the text comes from SysTexts under NETWORK_USER_AUTH_ERROR.
	/// </summary>
	private static void OpenNewGameWindow() {
		Fade.Out( 0.0f );
		Loader.Screen.Off();
		IsConnect = true;
		ConnectingIcon.Visible = false;
		BaseLoader.Enable = false;
		task_error_ = new Task( delegate()
		{
			if( SysWindow.Tap == SysWindow.TAP.OK ) {
				SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
				BgmPlayer.Stop( 0.0f );

				task_error_.Clear();
				task_error_ = null;

				IsConnect = false;
				ConnectingIcon.Visible = true;
				SceneManager.LoadScene( "Restart" );
			}
		}, Priority.USER_POPUP_MAIN );
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = OriginData.SysTexts["NETWORK_USER_AUTH_ERROR"];
		SysWindow.LabelOk = OriginData.SysTexts["YES"];
		SysWindow.Disp( true );
	}

	/// <summary>
	/// jump_scene names the scene loaded on OK and text_id a SysTexts key, for example ("Title",
	/// "NETWORK_BATTLE_ERROR") for INVALID_BATTLE; the task runs at restart priority.
	/// </summary>
	private static void OpenResultErrorWindow( string jump_scene, string text_id ) {
		Fade.Out( 0.0f );
		Loader.Screen.Off();
		IsConnect = true;
		ConnectingIcon.Visible = false;
		BaseLoader.Enable = false;
		task_error_ = new Task( delegate()
		{
			// Taps are ignored while BaseLoader is busy, so the scene change waits for any load
			// already running.
			if( BaseLoader.IsBusy ) {
				return;
			}
			if( SysWindow.Tap == SysWindow.TAP.OK ) {
				SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
				BgmPlayer.Stop( 0.0f );

				task_error_.Clear();
				task_error_ = null;

				IsConnect = false;
				ConnectingIcon.Visible = true;
				SceneManager.LoadScene( jump_scene );
			}
		}, Priority.USER_RESTART_TASK );
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = OriginData.SysTexts[text_id];
		SysWindow.LabelOk = OriginData.SysTexts["YES"];
		SysWindow.Disp( true );
	}

	/// <summary>
	/// Same blocking window as the restart errors, but on OK it opens the contact page instead of
	/// changing scene, after releasing IsConnect and restoring the icon.
	/// </summary>
	private static void OpenPurchaseError() {
		Fade.Out( 0.0f );
		Loader.Screen.Off();
		IsConnect = true;
		ConnectingIcon.Visible = false;
		BaseLoader.Enable = false;
		task_error_ = new Task( delegate() {
			if( BaseLoader.IsBusy ) {
				return;
			}
			if( SysWindow.Tap == SysWindow.TAP.OK ) {
				SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
				BgmPlayer.Stop( 0.0f );

				task_error_.Clear();
				task_error_ = null;

				IsConnect = false;
				ConnectingIcon.Visible = true;

				// お問い合わせURL
				string strOption = string.Format("?device={0}&os={1}&user_name={2}&friend_id={3}",WWW.EscapeURL(SystemInfo.deviceModel),WWW.EscapeURL(SystemInfo.operatingSystem),WWW.EscapeURL(UserData.Root.UserName),WWW.EscapeURL(UserData.Root.FriendSearchId));
				string strUrl = OriginData.Url.ServerSwitch("CONTACT");
				Application.OpenURL(strUrl + strOption);
			}
		}, Priority.USER_RESTART_TASK );
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = OriginData.SysTexts["NETWORK_PURCHASE_ERROR"];
		SysWindow.LabelOk = OriginData.SysTexts["NETWORK_PURCHASE_ERROR_BTN"];
		SysWindow.Disp( true );
	}

	/// <summary>
	/// Holds the queue and hides the loading UI, then shows the server's message; getString returns
	/// an empty string for missing keys, so a missing label falls back to a default caption.
	/// </summary>
	private static void OpenResultServerMsg() {
		IsConnect = true;
		ConnectingIcon.Visible = false;
		BaseLoader.Enable = false;
		// サーバメッセージはリスタートせずに遷移する
		string msg = getString(DATA.MESSAGE);
		string label = getString(DATA.LABEL);
		string jump = getString(DATA.JUMP);
		// A non-empty jump blacks out the screen now because a scene change follows the OK tap.
		if (!string.IsNullOrEmpty(jump)) {
			Fade.Out( 0.0f );
			Loader.Screen.Off();
		}
		if( string.IsNullOrEmpty(label) ) {
			label = "はい";
		}
		SysWindow.Create( SysWindow.STYLE.OK, true );
		SysWindow.Text = msg;
		SysWindow.LabelOk = label;
		SysWindow.Disp( true );
		// The polling task starts after the window is shown and uses the named update method
		// below.
		task_error_ = new Task(OpenResultServerMsgUpdate, Priority.USER_RESTART_TASK );
	}

	/// <summary>
	/// Waits while BaseLoader is busy; after OK it reads jump again from MethodData, which is still
	/// intact, and with an empty jump only the window closes and the player stays in the current
	/// scene.
	/// </summary>
	private static void OpenResultServerMsgUpdate() {
		if( BaseLoader.IsBusy ) {
			return;
		}

		if( SysWindow.Tap == SysWindow.TAP.OK ) {
			SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
			BgmPlayer.Stop( 0.0f );

			task_error_.Clear();
			task_error_ = null;

			IsConnect = false;
			ConnectingIcon.Visible = true;

			string scene_name = getString( DATA.JUMP );
			if(!string.IsNullOrEmpty(scene_name)) {
				// SceneManager.LoadScene takes effect after the current frame, so the QueueClear
				// and Clear below still run.
				SceneManager.LoadScene( scene_name );
			}

			// シーン切り替えした時にキューに通信が残っていた時のおまじない
			QueueClear();
			Clear();
		}
	}

	/**
	 * JSONデータを受け取る
	 */
	public static bool ConvertJsonData() {
		// Parses JSON.Text and splits the reply: an array of two or more puts element 0 in
		// ResultData and element 1 in MethodData, a shorter array fills only ResultData, and an
		// object becomes ResultData itself; example: [{"result":"1"},{"body":"..."}] fills both,
		// {"result":"1"} leaves MethodData null.
		JsonData jsonData = null;
		try {
			jsonData = JsonMapper.ToObject( JSON.Text );
		}
		catch( JsonException ) {
			// A parse failure returns false before ResultData and MethodData are touched, so they
			// still hold the previous reply.
			return false;
		}

		// 1回目の事はある得ないのでどっちでもいいけど
		// 2回目以降の読み込み時、関係のないデータが残るのを防ぐ為
		if( ResultData != null ) {
			// The previous objects are emptied in place before the references are replaced.
			ResultData.Clear();
		}
		if( MethodData != null ) {
			MethodData.Clear();
		}

		// result + method (+alternative)
		if( jsonData.IsArray && jsonData.Count > 1 ) {
			ResultData = jsonData[0];
			MethodData = jsonData[1];
		}
		// result + alternative
		else if( jsonData.IsArray ) {
			ResultData = jsonData[0];
			MethodData = null;
		}
		// result
		else {
			ResultData = jsonData;
			MethodData = null;
		}
		return true;
	}

	/**
	 * @~japanese
	 * @brief URLが正しいかチェック
	 * @~
	 */
	static bool url_check() {
		// Cuts JSON.URL at its last two slashes and compares the folder part with CONTROL and the
		// file part with METHOD; example: ".../user/login" gives method_path "user" and
		// method_file "login", and any query string stays part of method_file.
		string url = JSON.URL;
		string method_file = url.Substring(url.LastIndexOf("/")+1);
		url = url.Substring(0,url.LastIndexOf("/"));
		string method_path = url.Substring(url.LastIndexOf("/")+1);
		return CONTROL == method_path && METHOD == method_file;
	}

	/**
	 * @~japanese
	 * @brief 渡されたJSONデータを解析する
	 */
	public static bool SetJsonData() {
		// 未通信
		if( !JSON.IsDone ) {
			// Checks the reply in a fixed order (completion, transport error, JSON parse, URL
			// match, result field, result code) and stops at the first failure, recording the
			// reason in Error.
			Error = BASE_API_ERROR.JSON_BUSY;
			return false;
		}
		// 通信に失敗(タイムアウトなど)
		if( !string.IsNullOrEmpty( JSON.ErrorMsg ) ) {
			// Timeouts and host-resolution failures both become JSON_ERROR_TIMEOUT, which is not
			// resent automatically; only a lost connection becomes JSON_ERROR_TIMEOUT_IOS.
			if( JSON.IsTimeOut ) {
				Error = BASE_API_ERROR.JSON_ERROR_TIMEOUT;
			} else if(JSON.ErrorMsg.StartsWith("Could not resolve host")) { //! iOS11 名前解決失敗
				Error = BASE_API_ERROR.JSON_ERROR_TIMEOUT;
			} else if(JSON.ErrorMsg.StartsWith("The network connection was lost")) { //! iOS11 タイムアウト
				Error = BASE_API_ERROR.JSON_ERROR_TIMEOUT_IOS;
			} else {
				Error = BASE_API_ERROR.JSON_ERROR;
			}
			return false;
		}
		// 受け取ったJSONデータの解析に失敗
		if( !ConvertJsonData() ) {
			Error = BASE_API_ERROR.INVALID_JSON_DATA;
			return false;
		}
		// ContentsのURLが違う
		if( !url_check() ) {
			Error = BASE_API_ERROR.INVALID_CONTENTS;
			return false;
		}
		// Resultを調べる
		try {
			// result must be a JSON string holding an integer: "1" becomes NORMAL and "900"
			// SERVER_MSG, while a non-integer string marks the reply as ERROR_API with
			// INVALID_JSON_DATA.
			string result = (string)ResultData[s_Name[DATA.RESULT]];
			// intが帰ってこない場合はresultcodeはERROR_API
			int val;
			if( !int.TryParse( result, out val ) ) {
				Error = BASE_API_ERROR.INVALID_JSON_DATA;
				ResultCode = RESULT_CODE.ERROR_API;
				return false;
			}
			ResultCode = (RESULT_CODE)val;
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
			// A reply with no result field is treated as invalid data.
			Error = BASE_API_ERROR.INVALID_JSON_DATA;
			return false;
		}

		// Web側でエラーが発生した時
		if( ResultCode == RESULT_CODE.ERROR_API ) {
			// A server-side error stores the error field from ResultData in ServerError for
			// ErrorDetail and returns false, which sends waitResponse to its retry-dialog branch.
			Error = BASE_API_ERROR.RESULT_ERROR;
			ServerError = getString( ResultData, DATA.ERROR_CODE );
			return false;
		}

		// リソースバージョンが古い
		if( ResultCode == RESULT_CODE.INVALID_RES ) {
			// For an outdated resource version the body is not decoded: res_version is read from
			// MethodData as received, and the call counts as parsed so waitResponse reaches its
			// INVALID_RES case.
			ResVersion = getString( DATA.VERSION );
			return true;
		}

		// Bodyを調べる
		if( MethodData != null ) {
			// MethodData is replaced by the JSON its body carries; when the body is missing,
			// unparseable or "true" it becomes null, and the reply still counts as parsed.
			MethodData = DecodeJson( MethodData );
		}

		return true;
	}

	/// <summary>
	/// Reads body as a string and parses it as JSON; returns null when the key is missing, when the
	/// body is the literal "true", or when parsing fails.
	/// </summary>
	private static JsonData DecodeJson( JsonData _jsonData ) {
		string txtBody;
		try {
			txtBody = (string)_jsonData[s_Name[DATA.BODY]];
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
			return null;
		}

		if (txtBody == "true") {
			return null;
		}

		JsonData jsonBody = null;
		try {
			jsonBody = JsonMapper.ToObject( txtBody );
		}
		catch( JsonException ) {
			return null;
		}
		return jsonBody;
	}

	/**
	 * @~japanese
	 * @brief JsonDataからPOST用のbyte配列に変換します。
	 * @~
	 */
	public static byte[] jsonDataToPost( JsonData _jsonData ) {
		// Encodes the request twice: the whole JsonData becomes a JSON string, that string is
		// stored as body in a new object, and the object is serialized and turned into bytes with
		// Encoding.Default; example: {"hash":"u"} is sent as {"body":"{\"hash\":\"u\"}"}.
		string temp = _jsonData.ToJson();
		JsonData postData = new JsonData();
		postData[s_Name[DATA.BODY]] = temp;
		temp = postData.ToJson();
		byte[] bin2 = Encoding.Default.GetBytes( temp );
		return bin2;
	}

	/**
	 * @~japanese
	 * @brief 復号化を実行します。
	 * @param[in]	prm_key				鍵
	 * @param[in]	prm_iv				鍵(IV)
	 * @param[in]	prm_text_to_decrypt	encodeされたテキスト
	 * @~
	 */
	private static string Decrypt( string prm_key, string prm_iv, string prm_text_to_decrypt ){
		// Reverses Encrypt: Base64-decodes the text and runs it through a Rijndael CBC decryptor
		// with 256-bit key and block and zero padding; key and IV are the UTF-8 bytes of the given
		// strings, so each must encode to 32 bytes.
		string returnStr = prm_text_to_decrypt;
		RijndaelManaged rijndael = new RijndaelManaged();

		// パディングはサーバサイドの実装に合わせています
		rijndael.Padding = PaddingMode.Zeros;
		rijndael.Mode = CipherMode.CBC;
		rijndael.KeySize = 256;
		rijndael.BlockSize = 256;

		byte[] key = Encoding.UTF8.GetBytes( prm_key );
		byte[] IV = Encoding.UTF8.GetBytes( prm_iv );

		ICryptoTransform decryptor = rijndael.CreateDecryptor( key, IV );

		// バイナリ文字列からバイナリ配列に変換
		byte[] encryptBytes = Convert.FromBase64String( returnStr );

		// 複合化されたバイナリ配列
		byte[] decryptBytes = new byte[encryptBytes.Length]; 

		// 複合化して平文を復元する
		MemoryStream msDecrypt = new MemoryStream( encryptBytes );
		CryptoStream csDecrypt = new CryptoStream( msDecrypt, decryptor, CryptoStreamMode.Read );
		csDecrypt.Read( decryptBytes, 0, decryptBytes.Length );

		// バイナリ配列を文字列に変換
		returnStr = Encoding.UTF8.GetString( decryptBytes );
		return returnStr;
	}

	/**
	 * @~japanese
	 * @brief 暗号化を実行します。
	 * @param[in]	prm_key				鍵
	 * @param[in]	prm_iv				鍵(IV)
	 * @param[in]	prm_text_to_encrypt	暗号化する文字列
	 * @~
	 */
	private static string Encrypt( string prm_key, string prm_iv, string prm_text_to_encrypt ){
		// 暗号化した結果を返すための変数
		string returnStr = prm_text_to_encrypt;
		// Encrypts the UTF-8 text with the same Rijndael settings as Decrypt and returns Base64;
		// zero padding rounds up to 32-byte blocks, so 40 bytes of text give 64 bytes of
		// ciphertext and exactly 32 bytes give 32.
		byte[] encryptBytes; 
		byte[] txtByte;

		// RijndaelManaged クラスを使います。
		RijndaelManaged rijndael = new RijndaelManaged();

		// パディングはサーバサイドの実装に合わせています
		rijndael.Padding = PaddingMode.Zeros;
		rijndael.Mode = CipherMode.CBC;
		rijndael.KeySize = 256;
		rijndael.BlockSize = 256;

		byte[] key = Encoding.UTF8.GetBytes( prm_key );
		byte[] IV = Encoding.UTF8.GetBytes( prm_iv );

		// 暗号化するためのオブジェクトを作る
		ICryptoTransform encryptor = rijndael.CreateEncryptor( key, IV );

		// 暗号化された文字列を流すためのストリーム
		MemoryStream msEncrypt = new MemoryStream();

		// 暗号化してストリームにながす
		CryptoStream csEncrypt = new CryptoStream( msEncrypt, encryptor, CryptoStreamMode.Write );
		txtByte = Encoding.UTF8.GetBytes( returnStr );
		csEncrypt.Write( txtByte, 0, txtByte.Length );
		// FlushFinalBlock must come before ToArray, or the padded last block would be missing from
		// the output.
		csEncrypt.FlushFinalBlock();
		encryptBytes = msEncrypt.ToArray();

		// バイナリ配列を文字列に変換
		returnStr = Convert.ToBase64String( encryptBytes );
		return returnStr;
	} 

	/**
	  MethodDataから対象のデータを取り出す
	 **/
	public static JsonData getData( DATA _data ) {
		// Looks up the key's JSON name in MethodData and returns null when s_Name or MethodData
		// lacks it; MethodData itself must not be null.
		JsonData data = null;
		try
		{
			data = MethodData[s_Name[_data]];
			return data;
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
		}
		return data;
	}
	/// <summary>
	/// Index form for array replies: returns null when MethodData is not an array, and index must
	/// be below MethodData.Count.
	/// </summary>
	public static JsonData getData( int index, DATA _data ) {
		if( !MethodData.IsArray ) {
			return null;
		}
		JsonData data = null;
		try
		{
			data = MethodData[index][s_Name[_data]];
			return data;
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
		}
		return data;
	}
	/// <summary>
	/// Same lookup against a caller-supplied object, for nested data such as one element taken from
	/// a list.
	/// </summary>
	public static JsonData getData( JsonData json, DATA _data ) {
		JsonData data = null;
		try
		{
			data = json[s_Name[_data]];
			return data;
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
		}
		return data;
	}
	/// <summary>
	/// Same as the MethodData index form, but against a caller-supplied array.
	/// </summary>
	public static JsonData getData( JsonData array, int index, DATA _data ) {
		if( !array.IsArray ) {
			return null;
		}
		JsonData data = null;
		try
		{
			data = array[index][s_Name[_data]];
			return data;
		}
		catch( System.Collections.Generic.KeyNotFoundException ) {
		}
		return data;
	}

	// group処理
	public static int getIntCore( JsonData data,DATA _data ) {
		// Converts a looked-up value to int: a numeric string is parsed, a non-numeric one opens
		// an error dialog naming key and value and yields -1, a non-string value is cast, and a
		// missing one yields -1; example: "12" and 12 give 12, "1a" gives -1 plus the dialog.
		if( data != null ) {
			if( data.IsString ) {
				int ret;
				if( int.TryParse( (string)data, out ret ) ) {
					return ret;
				}
				OpenErrorWindow("サーバの値["
				                +_data.ToString()+"="+(string)data+"]が不正です。", null );
				return -1;
			}
			else {
				return (int)data;
			}
		}
		return -1;
	}

	/// <summary>
	/// Each getInt overload resolves the value with the matching getData overload and then applies
	/// getIntCore's rules.
	/// </summary>
	public static int getInt( DATA _data ) {
		JsonData data = getData( _data );
		return getIntCore( data, _data );
	}
	public static int getInt( JsonData json, DATA _data ) {
		JsonData data = getData( json, _data );
		return getIntCore( data, _data );
	}
	/// <summary>
	/// Missing or bad values give 0.0f rather than -1; strings are parsed with the invariant
	/// culture, so the decimal separator is a dot on every device, and numbers are converted from
	/// double, int or long.
	/// </summary>
	public static float getFloat( JsonData json, DATA _data ) {
		JsonData data = getData( json, _data );
		if( data != null ) {
			if( data.IsString ) {
				float ret;
				if( float.TryParse( (string)data, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out ret ) ) {
					return ret;
				}
				OpenErrorWindow("サーバの値["
				                +_data.ToString()+"="+(string)data+"]が不正です。", null );
				return 0.0f;
			}
			else if( data.IsDouble ) {
				return (float)(double)data;
			}
			else if( data.IsInt ) {
				return (int)data;
			}
			else {
				return (long)data;
			}
		}
		return 0.0f;
	}
	public static int getInt( int index, DATA _data ) {
		JsonData data = getData( index, _data );
		return getIntCore( data, _data );
	}
	public static int getInt( JsonData array, int index, DATA _data ) {
		JsonData data = getData( array, index, _data );
		return getIntCore( data, _data );
	}

	/// <summary>
	/// Returns string.Empty for a missing key; the value is cast directly, so it must be a JSON
	/// string.
	/// </summary>
	public static string getString( DATA _data ) {
		JsonData data = getData( _data );
		if( data != null ) {
			return (string)data;
		}
		return string.Empty;
	}
	/// <summary>
	/// The other getString overloads differ only in which getData overload they use.
	/// </summary>
	public static string getString( int index, DATA _data ) {
		JsonData data = getData( index, _data );
		if( data != null ) {
			return (string)data;
		}
		return string.Empty;
	}
	public static string getString( JsonData array, int index, DATA _data ) {
		JsonData data = getData( array, index, _data );
		if( data != null ) {
			return (string)data;
		}
		return string.Empty;
	}
	public static string getString( JsonData json, DATA _data ) {
		JsonData data = getData( json, _data );
		if( data != null ) {
			return (string)data;
		}
		return string.Empty;
	}

	/// <summary>
	/// Parses a comma-separated string such as "3,5,8" into {3,5,8}; a missing or empty value gives
	/// null, and any part int.TryParse rejects, for example the empty part in "3,,5", opens the
	/// error dialog with the whole string and gives null.
	/// </summary>
	public static int[] getIntArray( DATA _data ) {
		JsonData data = getData( _data );
		if( data != null ) {
			string temp = (string)data;
			if(!string.IsNullOrEmpty(temp)) {
				string[] s = temp.Split(',');
				int[] i = new int[s.Length];
				for(int ii=0;ii<s.Length;++ii) {
					int temp2;
					if(int.TryParse(s[ii],out temp2)) {
						i[ii] = temp2;
					}
					else {
						OpenErrorWindow("サーバの値["
						                +_data.ToString()+"="+(string)data+"]が不正です。", null );
						return null;
					}
				}
				return i;
			}
		}
		return null;
	}
	/// <summary>
	/// Same parsing as the MethodData form, reading the string from one element of the MethodData
	/// array.
	/// </summary>
	public static int[] getIntArray( int index, DATA _data ) {
		JsonData data = getData( index, _data );
		if( data != null ) {
			string temp = (string)data;
			if(!string.IsNullOrEmpty(temp)) {
				string[] s = temp.Split(',');
				int[] i = new int[s.Length];
				for(int ii=0;ii<s.Length;++ii) {
					int temp2;
					if(int.TryParse(s[ii],out temp2)) {
						i[ii] = temp2;
					}
					else {
						OpenErrorWindow("サーバの値["
						                +_data.ToString()+"="+(string)data+"]が不正です。", null );
						return null;
					}
				}
				return i;
			}
		}
		return null;
	}
	/// <summary>
	/// Same parsing, reading the string from a caller-supplied object.
	/// </summary>
	public static int[] getIntArray( JsonData json, DATA _data ) {
		JsonData data = getData( json, _data );
		if( data != null ) {
			string temp = (string)data;
			if(!string.IsNullOrEmpty(temp)) {
				string[] s = temp.Split(',');
				int[] i = new int[s.Length];
				for(int ii=0;ii<s.Length;++ii) {
					int temp2;
					if(int.TryParse(s[ii],out temp2)) {
						i[ii] = temp2;
					}
					else {
						OpenErrorWindow("サーバの値["
						                +_data.ToString()+"="+(string)data+"]が不正です。", null );
						return null;
					}
				}
				return i;
			}
		}
		return null;
	}
	/// <summary>
	/// Inverse of getIntArray: {3,5,8} becomes "3,5,8" and an empty array an empty string.
	/// </summary>
	public static string setIntArray( int[] array ) {
		string strVal = string.Empty;
		for( int ii=0;ii<array.Length;++ii ) {
			if( ii != 0 ) {
				strVal += ",";
			}
			strVal += array[ii].ToString();
		}
		return strVal;
	}
	/// <summary>
	/// Flattens a jagged array into one comma list with no marker between rows: {{1,2},{3}} becomes
	/// "1,2,3"; the separator test looks at the built string, so empty rows add no extra commas.
	/// </summary>
	public static string setIntArray2( int[][] array ) {
		string strVal = string.Empty;
		for( int ii=0;ii<array.Length;++ii ) {
			for( int jj=0;jj<array[ii].Length;++jj ) {
				if( strVal != string.Empty ) {
					strVal += ",";
				}
				strVal += array[ii][jj].ToString();
			}
		}
		return strVal;
	}

	/// <summary>
	/// Joins the strings with commas as given, without escaping, so a comma inside an element reads
	/// back as an extra part when split.
	/// </summary>
	public static string setStringArray( string[] array ) {
		string strVal = string.Empty;
		for( int ii=0;ii<array.Length;++ii ) {
			if( ii != 0 ) {
				strVal += ",";
			}
			strVal += array[ii];
		}
		return strVal;
	}
	/// <summary>
	/// Takes int rows and gives the same result as setIntArray2; each int is formatted by string
	/// concatenation.
	/// </summary>
	public static string setStringArray2( int[][] array ) {
		string strVal = string.Empty;
		for( int ii=0;ii<array.Length;++ii ) {
			for( int jj=0;jj<array[ii].Length;++jj ) {
				if( strVal != string.Empty ) {
					strVal += ",";
				}
				strVal += array[ii][jj];
			}
		}
		return strVal;
	}

	/// <summary>
	/// Only "1" is true; "0", "true", an empty string and null all give false, and boolToStr writes
	/// the matching "1" or "0".
	/// </summary>
	public static bool strToBool( string strVal ) {
		return strVal == "1" ? true : false;
	}
	public static string boolToStr( bool boolVal ) {
		return boolVal ? "1" : "0";
	}

	//! JsonData配列変換
	public static JsonData arrayToData( JsonData[] arrayVal ) {
		// Builds a JSON array by Add, which makes the new JsonData an array on the first element;
		// an empty input leaves it without any type set.
		JsonData val = new JsonData();
		foreach( JsonData M in arrayVal ) {
			val.Add( M );
		}
		return val;
	}

	//! ログテキスト出力(ビルドシンボル記述)
	[System.Diagnostics.Conditional("WRITE_LOG")]
	public static void WriteLog( string txt ) {
		StreamWriter sw;
		sw = new StreamWriter( "BaseAPI_Log.txt", true );    // true:追記 false:上書き
		sw.WriteLine( txt );
		sw.Flush();
		sw.Close();
	}
}
