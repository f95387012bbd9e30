/// <summary>
/// Names 92 integer constants, BACKBLACK through TEAMSWIPEAREA, numbered 0 to 91 with no gap or
/// repeat. Most names come in numbered runs, but the direction of each run varies. An index should
/// therefore be computed from a run's first value only after checking that run's order. These are
/// C# const values, fixed at compile time in the code that reads them.
/// </summary>
public class AeSortieProbeMemberBase

{
		public const int BACKBLACK=0;
		/// <summary>
		/// The orange, gray and black button names form three runs of three, at 1 to 3, 4 to 6 and
		/// 7 to 9. In the run starting at b, the button with suffix k is b + k - 1.
		/// </summary>
		public const int ORANGEBUTTON1=1;
		public const int ORANGEBUTTON2=2;
		public const int ORANGEBUTTON3=3;
		public const int GRAYBUTTON1=4;
		public const int GRAYBUTTON2=5;
		public const int GRAYBUTTON3=6;
		public const int BLACKBUTTON1=7;
		public const int BLACKBUTTON2=8;
		public const int BLACKBUTTON3=9;
		public const int PROBESTARTFONT = 10;
		public const int COSTLACKFONT = 11;
		public const int FAULTFONT = 12;
		public const int SORTIEINGFONT = 13;
		public const int PROBEWINDOW = 14;
		/// <summary>
		/// PROBESTAR1 to PROBESTAR5 are 15 to 19, so PROBESTARn is 14 + n.
		/// </summary>
		public const int PROBESTAR1 = 15;
		public const int PROBESTAR2 = 16;
		public const int PROBESTAR3 = 17;
		public const int PROBESTAR4 = 18;
		public const int PROBESTAR5 = 19;
		/// <summary>
		/// LEADERFLAME2 comes before LEADERFLAME1, unlike the STAMENFLAME, COSTFLAME and
		/// BRIEFINGFLAME runs, which rise with their suffix.
		/// </summary>
		public const int LEADERFLAME2 = 20;
		public const int LEADERFLAME1 = 21;
		public const int LEADERFONT = 22;
		/// <summary>
		/// STAMENFLAME01 to STAMENFLAME10 take 23 to 32, so STAMENFLAMEnn is 22 + nn. COSTFLAME01
		/// to COSTFLAME13 follow the same pattern from 39 (38 + nn), and BRIEFINGFLAME01 to
		/// BRIEFINGFLAME09 from 52 (51 + nn).
		/// </summary>
		public const int STAMENFLAME01 = 23;
		public const int STAMENFLAME02 = 24;
		public const int STAMENFLAME03 = 25;
		public const int STAMENFLAME04 = 26;
		public const int STAMENFLAME05 = 27;
		public const int STAMENFLAME06 = 28;
		public const int STAMENFLAME07 = 29;
		public const int STAMENFLAME08 = 30;
		public const int STAMENFLAME09 = 31;
		public const int STAMENFLAME10 = 32;
		public const int STAMENFONT = 33;
		public const int TEAM = 34;
		/// <summary>
		/// HINT3 to HINT1 rise from 35 to 37 as the suffix falls, so HINTk is 38 - k.
		/// </summary>
		public const int HINT3 = 35;
		public const int HINT2 = 36;
		public const int HINT1 = 37;
		public const int HINTFONT = 38;
		public const int COSTFLAME01 = 39;
		public const int COSTFLAME02 = 40;
		public const int COSTFLAME03 = 41;
		public const int COSTFLAME04 = 42;
		public const int COSTFLAME05 = 43;
		public const int COSTFLAME06 = 44;
		public const int COSTFLAME07 = 45;
		public const int COSTFLAME08 = 46;
		public const int COSTFLAME09 = 47;
		public const int COSTFLAME10 = 48;
		public const int COSTFLAME11 = 49;
		public const int COSTFLAME12 = 50;
		public const int COSTFLAME13 = 51;
		public const int BRIEFINGFLAME01 = 52;
		public const int BRIEFINGFLAME02 = 53;
		public const int BRIEFINGFLAME03 = 54;
		public const int BRIEFINGFLAME04 = 55;
		public const int BRIEFINGFLAME05 = 56;
		public const int BRIEFINGFLAME06 = 57;
		public const int BRIEFINGFLAME07 = 58;
		public const int BRIEFINGFLAME08 = 59;
		public const int BRIEFINGFLAME09 = 60;
		public const int BRIEFINGFONT = 61;
		public const int CONTENTFONT = 62;
		public const int PROBETIMEFONT = 63;
		/// <summary>
		/// The left arrow names take 64 to 66 and the right ones 67 to 69, so each right arrow is
		/// three above the left arrow with the same suffix.
		/// </summary>
		public const int TEAMSELECTARROWL1 = 64;
		public const int TEAMSELECTARROWL2 = 65;
		public const int TEAMSELECTARROWL3 = 66;
		public const int TEAMSELECTARROWR1 = 67;
		public const int TEAMSELECTARROWR2 = 68;
		public const int TEAMSELECTARROWR3 = 69;
		/// <summary>
		/// RESOURCE3, RESOURCE2 and RESOURCE1 take 70 to 72, and RESOURCE4 follows at 73, so no
		/// single formula maps the suffix to the index.
		/// </summary>
		public const int RESOURCE3 = 70;
		public const int RESOURCE2 = 71;
		public const int RESOURCE1 = 72;
		public const int RESOURCE4 = 73;
		public const int TEAMNAME = 74;
		public const int CONTENT = 75;
		/// <summary>
		/// The _2 set at 76 and the _1 set at 80 list RAREMETAL, PHOTON, GRAVITON and NANOMACHINE
		/// in the same order, so the same name differs by 4 between the two sets. The _PLUS set at
		/// 84 to 87 uses a different order, starting with GRAVITON.
		/// </summary>
		public const int RAREMETAL_2 = 76;
		public const int PHOTON_2 = 77;
		public const int GRAVITON_2 = 78;
		public const int NANOMACHINE_2 = 79;
		public const int RAREMETAL_1 = 80;
		public const int PHOTON_1 = 81;
		public const int GRAVITON_1 = 82;
		public const int NANOMACHINE_1 = 83;
		public const int GRAVITON_PLUS = 84;
		public const int PHOTON_PLUS = 85;
		public const int RAREMETAL_PLUS = 86;
		public const int NANOMACHINE_PLUS = 87;
		public const int GETITEMNAME = 88;
		public const int PROBETIME = 89;
		public const int PROBEBUTTONAREA = 90;
		public const int TEAMSWIPEAREA = 91;

}
