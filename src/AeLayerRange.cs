/*
 * Atlas layer that shows one texture out of a fixed set, picked by index through Range.
 */
using Garrimex;

//!-----------------------------------------------------.
//! レンジ型レイヤー
//!-----------------------------------------------------.
public class AeLayerRange : AeLayerAtlas
{
	public int RangeNo;
	Atlas.Texture[]		texs_;

	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerRange( params Atlas.Texture[] texs ) : base( texs[0] )
	{
		texs_ = texs;
		RangeNo = 0;
	}
	/// <summary>
	/// Looks up layerName+"1" to layerName+range, so Range 0 picks the "1" texture.
	/// </summary>
	public AeLayerRange( Atlas atlas, string layerName, int range) : base(atlas[layerName+"1"])
	{
		texs_ = new Atlas.Texture[range];
		for( int i = 0 ; i < range; ++i )
		{
			texs_[i] = atlas[layerName+(i+1).ToString()];
		}
		RangeNo = 0;
	}

	//!-------------------------------------------------.
	//! 取得/設定.
	//!-------------------------------------------------.
	public int Range
	{
		get{ return RangeNo; }
		// An index outside the array throws before RangeNo changes. Writing RangeNo directly does
		// not change Tex.
		set{ Tex = texs_[value]; RangeNo = value; }
	}
}
