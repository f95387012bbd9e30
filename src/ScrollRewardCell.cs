/*
 * Shows a list of reward items in its own scroll view. The constructor builds a
 * ScrollViewCanvasSet, which loads the ScrollView prefab, and exposes Rect and Bar. These AeLayer
 * objects route an Ae layout's rectangles into the scroll rect and the scrollbar. SetUp adds a row
 * of height 112 per item and fills each row when its Ae player finishes loading. Delete releases
 * the players and the whole canvas object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScrollRewardCell {
	private ScrollViewCanvasSet mScrollViewCanvasSet;
	public ScrollView mScrollView{ get {
		return mScrollViewCanvasSet.mScrollView;
	} }

	public ScrollView.AeLayer Rect { get; private set; }
	public ScrollView.AeLayer Bar { get; private set; }

	private List< Garrimex.AePlayer > mAeList = new List< Garrimex.AePlayer >();

	public ScrollRewardCell( Transform parent ) {
		var o = new GameObject( "ScrollRewardCell" );
		o.transform.SetParent( parent );
		// AddComponent runs the component's Awake, so mScrollView is already set by the next line.
		mScrollViewCanvasSet = o.AddComponent< ScrollViewCanvasSet >();

		Rect = new ScrollView.AeLayer( mScrollView.DispScrollRect );
		Bar = new ScrollView.AeLayer( mScrollView.DispScrollbar );

		// Raises the camera above the depth 60 that ScrollViewCanvasSet.Init assigns.
		mScrollViewCanvasSet.mCamera.depth = 91f;
		mScrollView.gameObject.SetActive( false );
	}

	public void SetUp( RewardItem[] items ){
		mScrollView.gameObject.SetActive( true );
		for( int i = 0; i < items.Length; i++ ) {
			var sc = mScrollView.AddContent( 112, null );
			// Copies the loop index so each callback reads its own item.
			var j = i;
			Loader.AePlayer.CreateAsync( "Ae/MessageBoxCell", "Atlas/CommonList", ( Garrimex.AePlayer ae ) => {
				// mAeList is null after Delete, so a player that finishes loading late is deleted
				// instead of attached.
				if( mAeList == null ) {
					ae.Delete();
					return;
				}
				CreateCell( ae, sc, items[ j ] );
				ae.Play();
				mAeList.Add( ae );
			});
		}
		mScrollView.m_ScrollRect.enabled = true;
		mScrollView.m_Scrollbar.value = 1f;
	}

	public void CreateCell( Garrimex.AePlayer ae, ScrollContent sc, RewardItem item ) {
		sc.m_Ae = ae;
		if( item.Type == REWORD.REWARD_GIRL ) {
			if(!string.IsNullOrEmpty( item.IconPath ) ) {
				Loader.Atlas.CreateAsync( item.IconPath, ( Garrimex.Atlas atlas ) => {
					ae[ "GirlsHex" ].Texture = atlas[ 0 ];
				}, true, true);
			}
		}
		else {
			if(!string.IsNullOrEmpty(item.IconPath)) {
				Loader.Atlas.CreateAsync( item.IconPath, ( Garrimex.Atlas atlas ) => {
					ae[ "ItemIcon" ].Texture = atlas[ 0 ];
				}, true, true);
			}
		}
		// Label is name, "×" and count: an item named A with Num 3 shows "A×3".
		ae[ "ItemText" ].String = item.Name + "×" + item.Num;
	}

	public void Clear() {
		mScrollView.Clear();
	}

	public void Delete() {
		if( mAeList != null ) {
			for( int ii = 0; ii < mAeList.Count; ii++ ) {
				if( mAeList[ ii ] != null ) {
					mAeList[ ii ].Delete();
					mAeList[ ii ] = null;
				}
			}
			mAeList.Clear();
			mAeList = null;
		}
		if( mScrollViewCanvasSet != null ) {
			if( mScrollViewCanvasSet.gameObject != null ) {
				GameObject.Destroy( mScrollViewCanvasSet.gameObject );
			}
			mScrollViewCanvasSet = null;
		}
	}
}
