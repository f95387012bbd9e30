/*
 * A UI scroll view whose on-screen rectangles come from an Ae animation. AeLayer turns a layer's
 * quad into a centre and size. It passes them to DispScrollRect or DispScrollbar, which move the
 * matching RectTransforms. DispScrollRect also draws a mask over the scroll area and has every row
 * draw itself within that band. Row add, delete, play and stop calls are forwarded to
 * ScrollContents.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollView : MonoBehaviour {
	[SerializeField]
	public ScrollRect					m_ScrollRect;
	[SerializeField]
	public Scrollbar					m_Scrollbar;
	[SerializeField]
	public ScrollContents				m_ScrollContents;
	[SerializeField]
	public RectTransform				m_ScrollRectTrans;
	[SerializeField]
	public RectTransform				m_ScrollbarTrans;
	[SerializeField]
	private Texture						m_MaskTex;

	private Garrimex.Mask						m_Mask = new Garrimex.Mask();

	private bool						mIsJustPlayed = false; // ScrollViewをactiveにした瞬間を検知するフラグ

	public bool IsScrolling {
		get {
			return m_ScrollContents.IsScrolling;
		}
	}

	void Awake() {
	}

	void Start () {
	}
	public class AeLayer : Garrimex.AeLayer {
		public delegate void DispFunc( float x, float y, float w, float h );
		private DispFunc	DispFunc_;

		public AeLayer( DispFunc dispFunc ) {
			DispFunc_ = dispFunc;
		}

		public override void Disp( Garrimex.AePlayer ae, ref Garrimex.AePlayer.FrameData dat ) {
			SetPosNormal( ae, ref dat );

			// Width comes from the top edge (X0 to X1) and height from the left edge (Y0 to Y3).
			// Corners X0 100, X1 500, Y0 200, Y3 600 give centre (300, 400) and size 400 by 400.
			float width = pos_.X1 - pos_.X0;
			float height = pos_.Y3 - pos_.Y0;

			float x = pos_.X0 + width * 0.5f;
			float y = pos_.Y0 + height * 0.5f;

			DispFunc_( x, y, width, height );
		}
	}

	public void DispScrollRect( float x, float y, float w, float h ) {
		m_ScrollRectTrans.anchoredPosition = new Vector2( x, y );
		m_ScrollRectTrans.sizeDelta = new Vector2( w, h );
		// The first call only places the rect and snaps normalizedPosition to (1, 1); masking and
		// row drawing start with the following call.
		if( !mIsJustPlayed ) {
			mIsJustPlayed = true;
			m_ScrollRect.normalizedPosition = new Vector2( 1f, 1f );
		}
		else {
			// Row draws happen between Start and End so the mask applies to them.
			m_Mask.Start();
			m_Mask.Clear( 1f );
			m_Mask.Disp( m_MaskTex, x, y, w, h, false );
			for( int i = 0; i < m_ScrollContents.Count; i++ ) {
				// Rows receive the band's top and bottom edges, y + h/2 and y - h/2, and skip
				// drawing outside them.
				m_ScrollContents[ i ].Disp( y + h * 0.5f, y - h * 0.5f );
			}
			m_Mask.End();
		}
	}

	public void DispScrollbar( float x, float y, float w, float h ) {
		m_ScrollbarTrans.anchoredPosition = new Vector2( x, y );
		m_ScrollbarTrans.sizeDelta = new Vector2( w, h );
	}

	public void Play() {
		for( int i = 0; i < m_ScrollContents.Count; i++ ) {
			if( m_ScrollContents[ i ].m_Ae != null )
				m_ScrollContents[ i ].m_Ae.Play();
		}
	}

	public void Stop() {
		for( int i = 0; i < m_ScrollContents.Count; i++ ) {
			if( m_ScrollContents[ i ].m_Ae != null )
				m_ScrollContents[ i ].m_Ae.Stop();
		}
	}

	public ScrollContent AddContent( float _preferredHeight, Garrimex.AePlayer _ae = null ) {
		return m_ScrollContents.AddContent( _preferredHeight, _ae );
	}

	public void DeleteContent( ScrollContent sc ) {
		m_ScrollContents.DeleteContent( sc );
	}

	public void DeleteAllContent() {
		m_ScrollContents.DeleteAllContent();
	}

	/// <summary>
	/// Stops players before deleting rows, resets the scrollbar and hides the view;
	/// ScrollRewardCell.SetUp activates it again.
	/// </summary>
	public void Clear() {
		Stop();
		DeleteAllContent();
		m_Scrollbar.value = 1f;
		gameObject.SetActive( false );
	}
}
