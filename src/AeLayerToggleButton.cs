/*
 * Two-state button layer that shows tex1 when off and tex2 when on, switching through Toggle.
 */
using Garrimex;

//!-----------------------------------------------------.
//! トグルボタンレイヤー.
//!-----------------------------------------------------.
public class AeLayerToggleButton : AeLayerAtlas
{
	private	bool	bToggle;
	private	Atlas.Texture	tex1_;
	private	Atlas.Texture	tex2_;
	private AeLayer	tapArea_;
	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerToggleButton( Atlas.Texture tex1, Atlas.Texture tex2, AeLayer tapArea = null ) : base( tex1 ){
		tex1_ = tex1;
		tex2_ = tex2;
		tapArea_ = tapArea;
		bToggle = false;
	}

	public bool Toggle{
		get { return bToggle; }
		set
		{
			bToggle = value;
			if( bToggle == false )
			{
				Tex =tex1_;
			}
			else
			{
				Tex = tex2_;
			}
		}
	}
	/// <summary>
	/// Reading this has a side effect: when a tap is reported, by tapArea_ if given or else by this
	/// layer, the state flips. It returns the tap either way, so read it once per frame.
	/// </summary>
	public bool TapButton{
		get{
			if( Tex != null )
			{
				bool tap = (tapArea_ != null) ? tapArea_.Tap : Tap;
				if( tap == true )
				{
					if( Toggle == true )
					{
						Tex = tex1_;
						Toggle = false;
					}
					else{
						Tex = tex2_;
						Toggle = true;
					}
				}
			}
			return (tapArea_ != null) ? tapArea_.Tap : Tap;
		}
	}
	
}
