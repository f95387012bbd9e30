/*
 * One row inside a scroll view. Its LayoutElement holds the row height, and it has an optional
 * AePlayer. ScrollContents creates the row and calls Init. Each frame ScrollView calls Disp with
 * the mask edges, which moves the player to the row's screen position and draws it if the row
 * overlaps the mask band. Destroying the row deletes the player tree.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof( LayoutElement ) )]
public class ScrollContent : MonoBehaviour {
	private ScrollView				m_ScrollView;
	private RectTransform			m_RectTrans;
	private LayoutElement			m_LayoutElement;

	public bool	IsDisp { get; private set; }

	public Garrimex.AePlayer m_Ae {
		get; set;
	}

	void Awake() {
		m_LayoutElement = GetComponent<LayoutElement>();
	}

	void Start () {
	}

	void OnDestroy() {
		if( m_Ae != null ) {
			DeleteAe( m_Ae );
			m_Ae = null;
		}
	}

	void DeleteAe( Garrimex.AePlayer ae ) {
		// Walks layer indices until the indexer throws, which ends the walk; nested AeLayerAe
		// players are deleted first, depth first.
		for( int i = 0; ; i++ ) {
			try {
				if( ae[ i ] == null ) { }
			}
			catch {
				break;
			}
			if( ae[ i ] is Garrimex.AeLayerAe ) {
				DeleteAe( ( ae[ i ] as Garrimex.AeLayerAe ).Ae );
			}
		}
		ae.Delete();
		ae = null;
	}

	int RoundToInt( float n ) {
		// The 0.1 offset pushes halves upward: 2.5 becomes 2.6 and rounds to 3, where
		// Mathf.RoundToInt alone gives 2.
		return Mathf.RoundToInt( n + 0.1f );
	}

	public void Init( float _preferredHeight, ScrollView _sv, Garrimex.AePlayer _ae ) {
		m_Ae					= _ae;
		m_ScrollView			= _sv;
		m_RectTrans				= GetComponent<RectTransform>();
		m_RectTrans.localScale	= Vector3.one;
		m_LayoutElement.preferredHeight = _preferredHeight;
	}

	public void Disp( float maskTop, float maskBottom ) {
		if( m_Ae != null ) {
			// The row, content and scroll-rect anchored positions add up to the row's screen
			// coordinates.
			m_Ae.X = RoundToInt(
				m_RectTrans.anchoredPosition.x + m_ScrollView.m_ScrollRect.content.anchoredPosition.x +
				m_ScrollView.m_ScrollRectTrans.anchoredPosition.x );
			m_Ae.Y = RoundToInt(
				m_RectTrans.anchoredPosition.y + m_ScrollView.m_ScrollRect.content.anchoredPosition.y +
				m_ScrollView.m_ScrollRectTrans.anchoredPosition.y );

			float bottom = m_Ae.Y + m_LayoutElement.preferredHeight * 0.5f;
			float top = bottom - m_LayoutElement.preferredHeight;
			// Example: height 112 and Y 300 give bottom 356 and top 244; with mask edges 300 and
			// -300 the row is drawn.
			bool disp = maskBottom <= bottom && top <= maskTop;
			IsDisp = disp;
			if( disp ) {
				m_Ae.Disp();
			}
		}
	}
}
