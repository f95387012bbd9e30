/*
 * Swaps a button layer between an active and an inactive texture as it is pressed and released.
 * The layer must be an AeLayerAtlas, or the casts throw.
 */
using UnityEngine;

using Garrimex;

public class ButtonChange
{
	private bool mIsActive = false;
	private AeLayer m_AeLayer;
	private Atlas.Texture m_ActiveTex;
	private Atlas.Texture m_InactiveTex;

	public ButtonChange( AeLayer _aeLayer , Atlas.Texture _activeTex , Atlas.Texture _inactiveTex )
	{
		m_AeLayer = _aeLayer;
		m_ActiveTex = _activeTex;
		m_InactiveTex = _inactiveTex;
	}

	public virtual bool CheckActive()
	{
		if ( mIsActive == false && m_AeLayer.Edge )
		{
			((AeLayerAtlas)m_AeLayer).Tex = m_ActiveTex;
			mIsActive = true;
		}
		return mIsActive;
	}
	/// <summary>
	/// Once active, a release restores the inactive art and clears the flag. A tap restores the
	/// art, keeps the flag set, and returns true on that call.
	/// </summary>
	public virtual bool Tap()
	{
		if ( mIsActive )
		{
			if ( !m_AeLayer.Push )
			{
				((AeLayerAtlas)m_AeLayer).Tex = m_InactiveTex;
				mIsActive = false;
			}
			else if ( m_AeLayer.Tap )
			{
				((AeLayerAtlas)m_AeLayer).Tex = m_InactiveTex;
			}
		}
		return mIsActive && m_AeLayer.Tap;
	}
}
