/*
 * Reveals a string one character at a time as Update is called, and copies the visible part to an
 * optional text layer.
 */
using UnityEngine;
using Garrimex;

class TextReader {
	public string		Text		{ get; private set; }
	public string		DispText	{ get; private set; }
	public AeLayerText	LayerText	{ get; private set; }
	public bool			IsStop		{ get; set; }
	public bool			IsEnd		{ get; private set; }

	const float			SPEED		= 0.5f;

	float	mSpeed;
	float	mTimer;
	int		mCharCount;

	public TextReader( string _text, float _speed, Garrimex.AeLayerText _layer = null ) {
		Text = _text;
		DispText = string.Empty;
		LayerText = _layer;
		mSpeed = _speed;
		// Each character takes 0.5 / speed seconds: speed 1 gives 0.5 s, speed 5 gives 0.1 s.
		mTimer = SPEED / mSpeed;
		mCharCount = 0;
	}

	public void Update() {
		if( IsEnd ) return;

		if( IsStop ) return;

		// At most one character appears per Update. IsEnd is set on the call after the last
		// character appears, or on the first call for empty text.
		if( mCharCount == Text.Length ) {
			IsEnd = true;
			DispText = Text.Substring( 0, mCharCount );
		}
		else {
			mTimer -= Time.deltaTime;
			if( mTimer < 0f ) {
				++mCharCount;
				DispText = Text.Substring( 0, mCharCount );
				mTimer = SPEED / mSpeed;
			}
		}

		if( LayerText != null )
			LayerText.Str = DispText;
	}

	/// <summary>
	/// Shows the whole text at once and marks the reader ended.
	/// </summary>
	public void Skip() {
		mCharCount = Text.Length;
		IsEnd = true;
		DispText = Text.Substring( 0, mCharCount );
		if( LayerText != null )
			LayerText.Str = DispText;
	}
}
