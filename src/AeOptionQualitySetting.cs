/// <summary>
/// Index table for the quality options screen: post effect 0-12, environment mapping 13-25, shadow
/// 26-38, then the tab and text.
/// </summary>
public class AeOptionQualitySetting {

    /// <summary>
    /// Each group lists its elements in the same order, so the same element in the next group is 13
    /// higher.
    /// </summary>
    public const int POSTEFFECTLABEL3 = 0;	//外ラインラベル
    public const int POSTEFFECTLABEL2 = 1;	//真ん中ラベル
    public const int POSTEFFECTLABEL1 = 2;	//内ラインラベル
    public const int POSTEFFECTFONT = 3;	//ポストエフェクトテキスト
    public const int POSTEFFECTFRAMEC = 4;	//真ん中枠
    public const int POSTEFFECTFRAMEL = 5;	//左枠
    public const int POSTEFFECTFRAMER = 6;	//右枠
    public const int POSTEFFECTONFONT = 7;	//ポストエフエフェクトオン
    public const int POSTEFFECTOFFFONT = 8;	//ポストエフエフェクトオフ
    public const int POSTEFFECTOFF = 9;		//ポストエフェクトオフ
    public const int POSTEFFECTON = 10;		//ポストエフェクトオン
    public const int POSTEFFECTOFFBTN = 11;	//ポストエフェクトオフボタン
    public const int POSTEFFECTONBTN = 12;	//ポストエフェクトオンボタン

    public const int ENVMAPPINGLABEL3 = 13;		//外ラインラベル
    public const int ENVMAPPINGLABEL2 = 14;		//真ん中ラベル
    public const int ENVMAPPINGLABEL1 = 15;		//内ラインラベル
    public const int ENVMAPPINGFONT = 16;		//環境マッピングテキスト
    public const int ENVMAPPINGFRAMEC = 17;		//真ん中枠
    public const int ENVMAPPINGFRAMEL = 18;		//左枠
    public const int ENVMAPPINGFRAMER = 19;		//右枠
    public const int ENVMAPPINGONFONT = 20;		//環境マッピングオン
    public const int ENVMAPPINGOFFFONT = 21;	//環境マッピングオフ
    public const int ENVMAPPINGOFF = 22;		//環境マッピングオフ
    public const int ENVMAPPINGON = 23;			//環境マッピングオン
    public const int ENVMAPPINGOFFBTN = 24;		//環境マッピングオフボタン
    public const int ENVMAPPINGONBTN = 25;		//環境マッピングオンボタン

    public const int SHADOWLABEL3 = 26;		//外ラインラベル
    public const int SHADOWLABEL2 = 27;		//真ん中ラベル
    public const int SHADOWLABEL1 = 28;		//内ラインラベル
    public const int SHADOWFONT = 29;		//影テキスト
    public const int SHADOWFRAMEC = 30;		//真ん中枠
    public const int SHADOWFRAMEL = 31;		//左枠
    public const int SHADOWFRAMER = 32;		//右枠
    public const int SHADOWONFONT = 33;		//影オン
    public const int SHADOWOFFFONT = 34;	//影オフ
    public const int SHADOWOFF = 35;		//影オフ
    public const int SHADOWON = 36;			//影オン
    public const int SHADOWOFFBTN = 37;		//影オフボタン
    public const int SHADOWONBTN = 38;		//影オンボタン

    /// <summary>
    /// These two follow the shadow group and sit outside the 13-step pattern.
    /// </summary>
    public const int QUALITYTAB = 39;		//品質タブ
    public const int QUALITYFONT = 40;		//品質テキスト

}
