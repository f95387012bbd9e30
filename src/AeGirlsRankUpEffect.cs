//---------------------------------
//              定数
//---------------------------------
public class AeGirlsRankUpEffect {
    /// <summary>
    /// Layer indices for the rank-up effect, numbered from 0 with no gaps up to 121. Each value
    /// picks one layer of the animation, so a new layer appended after 121 leaves the others
    /// unchanged, while one inserted in the middle shifts every index after it.
    /// </summary>
    public const int BG = 0;                    //背景
    public const int CIRCLE01BR = 1;            //丸1右下
    public const int CIRCLE01TR = 2;            //丸1右上
    public const int CIRCLE01BL = 3;            //丸1左下
    public const int CIRCLE01TL = 4;            //丸1左上
    public const int CIRCLE02BR = 5;            //丸2右下
    public const int CIRCLE02TR = 6;            //丸2右上
    public const int CIRCLE02BL = 7;            //丸2左下
    public const int CIRCLE02TL = 8;            //丸2左上
    public const int CIRCLE02R = 9;             //丸2右
    public const int CIRCLE02B = 10;            //丸2下
    public const int CIRCLE02L = 11;            //丸2左
    public const int CIRCLE02T = 12;            //丸2上
    public const int CIRCLE03R = 13;            //丸3右
    public const int CIRCLE03B = 14;            //丸3下     
    public const int CIRCLE03L = 15;            //丸3左
    public const int CIRCLE03T = 16;            //丸3上
    /// <summary>
    /// Particle groups count downward as the index rises: PARTICLES16 is 26 and PARTICLES01 is 41.
    /// The number in a name cannot be used as an offset from the first index of its group.
    /// </summary>
    public const int CIRCLE06R = 17;            //丸6右
    public const int CIRCLE06B = 18;            //丸6下
    public const int CIRCLE06L = 19;            //丸6左
    public const int CIRCLE06T = 20;            //丸6上
    public const int FLASHWHITE = 21;           //フラッシュ白
    public const int CIRCLE04BR = 22;           //丸4右下
    public const int CIRCLE04TR = 23;           //丸4右上
    public const int CIRCLE04BL = 24;           //丸4左下
    public const int CIRCLE04TL = 25;           //丸4左上
    public const int PARTICLES16 = 26;          //極小16
    public const int PARTICLES15 = 27;          //極小15
    public const int PARTICLES14 = 28;          //極小14
    public const int PARTICLES13 = 29;          //極小13
    public const int PARTICLES12 = 30;          //極小12
    public const int PARTICLES11 = 31;          //極小11
    public const int PARTICLES10 = 32;          //極小10
    public const int PARTICLES09 = 33;          //極小9
    public const int PARTICLES08 = 34;          //極小8
    public const int PARTICLES07 = 35;          //極小7
    public const int PARTICLES06 = 36;          //極小6
    public const int PARTICLES05 = 37;          //極小5
    public const int PARTICLES04 = 38;          //極小4
    public const int PARTICLES03 = 39;          //極小3
    public const int PARTICLES02 = 40;          //極小2
    public const int PARTICLES01 = 41;          //極小1
    public const int PARTICLEM16 = 42;          //小16
    public const int PARTICLEM15 = 43;          //小15
    public const int PARTICLEM14 = 44;          //小14
    public const int PARTICLEM13 = 45;          //小13
    public const int PARTICLEM12 = 46;          //小12
    public const int PARTICLEM11 = 47;          //小11
    public const int PARTICLEM10 = 48;          //小10
    /// <summary>
    /// The large particles run 15, 16, 17, 18 and then 14 down to 01. Only 15 to 18 are ascending,
    /// so the index cannot be computed from the number; always use the named constant.
    /// </summary>
    public const int PARTICLEM09 = 49;          //小9
    public const int PARTICLEM08 = 50;          //小8
    public const int PARTICLEM07 = 51;          //小7
    public const int PARTICLEM06 = 52;          //小6
    public const int PARTICLEM05 = 53;          //小5
    public const int PARTICLEM04 = 54;          //小4
    public const int PARTICLEM03 = 55;          //小3
    public const int PARTICLEM02 = 56;          //小2
    public const int PARTICLEM01 = 57;          //小1
    public const int PARTICLEL15 = 58;          //大15
    public const int PARTICLEL16 = 59;          //大16
    public const int PARTICLEL17 = 60;          //大17
    public const int PARTICLEL18 = 61;          //大18
    public const int PARTICLEL14 = 62;          //大14
    public const int PARTICLEL13 = 63;          //大13
    public const int PARTICLEL12 = 64;          //大12
    public const int PARTICLEL11 = 65;          //大11
    public const int PARTICLEL10 = 66;          //大10
    public const int PARTICLEL09 = 67;          //大9
    public const int PARTICLEL08 = 68;          //大8
    public const int PARTICLEL07 = 69;          //大7
    public const int PARTICLEL06 = 70;          //大6
    /// <summary>
    /// The star particles are the only ascending run, so STARPARTICLEn equals 79 + n. For example
    /// STARPARTICLE01 is 80 and STARPARTICLE42 is 121.
    /// </summary>
    public const int PARTICLEL05 = 71;          //大5
    public const int PARTICLEL04 = 72;          //大4
    public const int PARTICLEL03 = 73;          //大3
    public const int PARTICLEL02 = 74;          //大2
    public const int PARTICLEL01 = 75;          //大1
    public const int CIRCLE05BR = 76;           //丸5右下
    public const int CIRCLE05TR = 77;           //丸5右上
    public const int CIRCLE05BL = 78;           //丸5左下
    public const int CIRCLE05TL = 79;           //丸5左上

    public const int STARPARTICLE01 = 80;       //光1
    public const int STARPARTICLE02 = 81;       //光2
    public const int STARPARTICLE03 = 82;       //光3
    public const int STARPARTICLE04 = 83;       //光4
    public const int STARPARTICLE05 = 84;       //光5
    public const int STARPARTICLE06 = 85;       //光6
    public const int STARPARTICLE07 = 86;       //光7
    public const int STARPARTICLE08 = 87;       //光8
    public const int STARPARTICLE09 = 88;       //光9
    public const int STARPARTICLE10 = 89;       //光10
    public const int STARPARTICLE11 = 90;       //光11
    public const int STARPARTICLE12 = 91;       //光12
    public const int STARPARTICLE13 = 92;       //光13
    public const int STARPARTICLE14 = 93;       //光14
    public const int STARPARTICLE15 = 94;       //光15
    public const int STARPARTICLE16 = 95;       //光16
    public const int STARPARTICLE17 = 96;       //光17
    public const int STARPARTICLE18 = 97;       //光18
    public const int STARPARTICLE19 = 98;       //光19
    public const int STARPARTICLE20 = 99;       //光20
    public const int STARPARTICLE21 = 100;      //光21
    public const int STARPARTICLE22 = 101;      //光22
    public const int STARPARTICLE23 = 102;      //光23
    public const int STARPARTICLE24 = 103;      //光24
    public const int STARPARTICLE25 = 104;      //光25
    public const int STARPARTICLE26 = 105;      //光26
    public const int STARPARTICLE27 = 106;      //光27
    public const int STARPARTICLE28 = 107;      //光28
    public const int STARPARTICLE29 = 108;      //光29
    public const int STARPARTICLE30 = 109;      //光30
    public const int STARPARTICLE31 = 110;      //光31
    public const int STARPARTICLE32 = 111;      //光32
    public const int STARPARTICLE33 = 112;      //光33
    public const int STARPARTICLE34 = 113;      //光34
    public const int STARPARTICLE35 = 114;      //光35
    public const int STARPARTICLE36 = 115;      //光36
    public const int STARPARTICLE37 = 116;      //光37
    public const int STARPARTICLE38 = 117;      //光38
    public const int STARPARTICLE39 = 118;      //光39
    public const int STARPARTICLE40 = 119;      //光40
    public const int STARPARTICLE41 = 120;      //光41
    public const int STARPARTICLE42 = 121;      //光42
}
