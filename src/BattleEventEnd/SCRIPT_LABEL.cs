/*
 * Lists the script labels of the end-of-battle event scripts as enum values numbered in order,
 * from an entry label at 0 up to MAX_LABEL. MAX_LABEL equals the count of labels before it. The
 * start-of-battle enum shares most of these names but not all of their numbers.
 */
namespace BattleEventEnd
{
	public enum SCRIPT_LABEL
	{
		/// <summary>
		/// This is the only explicit value, and each later member is one more than the one before
		/// it. Inserting or reordering a member therefore shifts every value after it.
		/// </summary>
		actManagerBattleEventEnd = 0,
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
		/// <summary>
		/// FINISH is 23 both here and in the start-of-battle enum. From LABEL_SKIP on, the two
		/// enums' numbers diverge.
		/// </summary>
		FINISH,
		LABEL_SKIP,
		ep1_01_2_30BE_tower,
		ep1_01_4_30BE_EV_Executioner,
		ep1_02_2_30BE_EV_Persuader,
		ep1_02_4_30BE_EV_Fool,
		ep1_03_2_30BE_EV_Speedstar,
		ep1_03_4_30BE_EV_Executioner,
		ep1_04_1_30BE_EV_Lazy,
		ep1_04_4_30BE_EV_Death,
		ep1_05_2_30BE_EV_Persuader,
		ep1_05_4_30BE_EV_Fool,
		ep1_06_2_30BE_EV_Brightman,
		ep1_06_4_30BE_EV_Death,
		ep1_07_1_30BE_EV_Speedstar,
		ep1_07_3_30BE_EV_Lazy,
		ep1_07_4_30BE_tower,
		ep1_08_2_30BE_EV_Rusher,
		ep1_08_4_30BE_EV_Brightman,
		ep1_09_1_30BE_EV_Magnate,
		ep1_09_2_30BE_EV_Magnate,
		ep1_09_3_30BE_EV_Magnate,
		ep1_09_4_30BE_EV_HighPriestess,
		ep1_10_1_30BE_EV_Party,
		ep1_10_4_30BE_EV_Rusher,
		ep1_11_3_30BE_EV_Strategist,
		ep1_11_4_30BE_EV_Justice,
		ep1_12_2_30BE_EV_Desperateness,
		ep1_12_4_30BE_EV_Justice,
		ep1_13_2_30BE_EV_Party,
		ep1_13_4_30BE_EV_Magician,
		ep1_14_2_30BE_EV_Strategist,
		ep1_14_4_30BE_EV_Justice,
		ep1_15_2_30BE_EV_Desperateness,
		ep1_15_4_30BE_EV_HighPriestess,
		ep1_16_1_30BE_EV_NoMercy,
		ep1_16_2_30BE_EV_Desperateness,
		ep1_16_3_30BE_EV_Magnate,
		ep1_16_4_30BE_EV_Magician,
		EV_003_famitsu_30BE,
		EV_SG01_StarGazer_30BE,
		EV_SG02_StarGazer_30BE,
		EV_SG03_StarGazer_30BE,
		EV_SG04_sdust_30BE,
		EV_SG05_alpha_30BE,
		EV_SG06_alpha_30BE,
		EV_SG07_alpha_30BE,
		EV_SG08_alpha_30BE,
		/// <summary>
		/// Equals 71, the number of labels before it.
		/// </summary>
		MAX_LABEL
	}
}
