/*
 * Lists the script labels of the start-of-battle event scripts as enum values numbered in order,
 * from 0 to MAX_LABEL. The members match the end-of-battle enum up to FINISH. SCRIPT_END comes
 * next, so every later shared name is one higher here.
 */
namespace BattleEventStart
{
	public enum SCRIPT_LABEL
	{
		actManagerBattleEventStart = 0,
		FG_MM_40104,
		FG_MM_40204,
		FG_MM_40304,
		FG_MM_40404,
		FG_MM_40504,
		FG_MM_40604,
		FG_MM_40704,
		FG_MM_40804,
		FG_MM_30304,
		FG_MM_102,
		FG_MM_104,
		FG_MM_202,
		FG_MM_204,
		FG_MM_302,
		FG_MM_304,
		FG_MM_401,
		FG_MM_404,
		FG_MM_502,
		FG_MM_504,
		FG_MM_602,
		FG_MM_604,
		FG_MM_704,
		FINISH,
		/// <summary>
		/// This member exists only in this enum. It pushes LABEL_SKIP to 25 here, against 24 in the
		/// end-of-battle enum. So casting the end enum's LABEL_SKIP (24) to this enum gives
		/// SCRIPT_END.
		/// </summary>
		SCRIPT_END,
		LABEL_SKIP,
		ep1_01_2_20BS_tower,
		ep1_01_4_20BS_EV_Executioner,
		ep1_02_2_20BS_EV_Persuader,
		ep1_02_4_20BS_EV_Fool,
		ep1_03_2_20BS_EV_Speedstar,
		ep1_03_4_20BS_EV_Executioner,
		ep1_04_1_20BS_EV_Lazy,
		ep1_04_4_20BS_EV_Death,
		ep1_05_2_20BS_EV_Persuader,
		ep1_05_4_20BS_EV_Fool,
		ep1_06_2_20BS_EV_Brightman,
		ep1_06_4_20BS_EV_Death,
		ep1_07_1_20BS_EV_Speedstar,
		ep1_07_3_20BS_EV_Lazy,
		ep1_07_4_20BS_tower,
		ep1_08_2_20BS_EV_Rusher,
		ep1_08_4_20BS_EV_Brightman,
		ep1_09_1_20BS_EV_Magnate,
		ep1_09_2_20BS_EV_Magnate,
		ep1_09_3_20BS_EV_Magnate,
		ep1_09_4_20BS_EV_HighPriestess,
		ep1_10_1_20BS_EV_Party,
		ep1_10_4_20BS_EV_Rusher,
		ep1_11_3_20BS_EV_Strategist,
		ep1_11_4_20BS_EV_Justice,
		ep1_12_2_20BS_EV_Desperateness,
		ep1_12_4_20BS_EV_Justice,
		ep1_13_2_20BS_EV_Party,
		ep1_13_4_20BS_EV_Magician,
		ep1_14_2_20BS_EV_Strategist,
		ep1_14_4_20BS_EV_Justice,
		ep1_15_2_20BS_EV_Desperateness,
		ep1_15_4_20BS_EV_HighPriestess,
		ep1_16_1_20BS_EV_NoMercy,
		ep1_16_2_20BS_EV_Desperateness,
		ep1_16_3_20BS_EV_Magnate,
		ep1_16_4_20BS_EV_Magician,
		EV_003_famitsu_20BS,
		EV_SG01_StarGazer_20BS,
		EV_SG02_StarGazer_20BS,
		EV_SG03_StarGazer_20BS,
		EV_SG04_sdust_20BS,
		EV_SG05_alpha_20BS,
		EV_SG06_alpha_20BS,
		EV_SG07_alpha_20BS,
		EV_SG08_alpha_20BS,
		/// <summary>
		/// Equals 72, the number of labels before it.
		/// </summary>
		MAX_LABEL
	}
}
