/*
 * Holds the rows of a scroll view. It creates each ScrollContent under its own transform and keeps
 * the rows in m_List in insertion order. It also tracks whether the list is being scrolled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent( typeof( ContentSizeFitter ) )]
[RequireComponent( typeof( VerticalLayoutGroup ) )]
public class ScrollContents : MonoBehaviour {
	[SerializeField]
	public ScrollView		m_ScrollView;

	private int				mBeforeY;

	public Transform		mTransform { get; private set; }

	public List< ScrollContent >	m_List = new List< ScrollContent >();

	void Awake() {
		mTransform = transform;
	}

	void Start () {
	}

	public bool	IsScrolling { get; private set; }

	void Update() {
		// A move of more than 64 units since the previous frame marks scrolling; the flag drops
		// only once touch 0 reports neither Push nor Edge.
		if( (int)mTransform.localPosition.y < mBeforeY - 64f || mBeforeY + 64 < (int)mTransform.localPosition.y ) {
			IsScrolling = true;
		}
		else if( !Garrimex.Touch.Push( 0 ) && !Garrimex.Touch.Edge( 0 ) ) {
			IsScrolling = false;
		}
		mBeforeY = (int)mTransform.localPosition.y;
	}

	public ScrollContent this[ int _idx ] {
		get {
			return m_List[ _idx ];
		}
	}

	public int Count {
		get { return m_List.Count; }
	}

	public ScrollContent AddContent( float _preferredHeight, Garrimex.AePlayer _ae ) {
		var content = new GameObject();
		content.transform.SetParent( mTransform );
		// Example: height 112 with two rows already present places the new one at y 280.
		content.transform.localPosition = new Vector3( 0, _preferredHeight * ( 0.5f + m_List.Count ), 0 );
		var c = content.AddComponent< ScrollContent >();
		c.Init( _preferredHeight, m_ScrollView, _ae );
		m_List.Add( c );

		return c;
	}

	public void DeleteContent( ScrollContent sc ) {
		if( m_List.Remove( sc ) ) {
			Destroy( sc.gameObject );
		}
	}

	public void DeleteAllContent() {
		// Removing from m_List before the deferred Destroy is what lets the loop finish.
		while( m_List.Count > 0 ) {
			var sc = m_List[ 0 ];
			m_List.Remove( sc );
			Destroy( sc.gameObject );
		}
	}
}
