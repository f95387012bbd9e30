using System;
using UnityEngine;

/// <summary>
/// 福袋の中身表示: lists every item a multi-item product gave in a scroll dialog, and calls the
/// close callback when OK is tapped.
/// </summary>
public class UILuckyBag
{
	private ScrollRewardCell	mScrollRewardCell	= null;

	public void Load(Transform parent)
	{
		mScrollRewardCell = new ScrollRewardCell(parent);
	}

	public void Open(RewardItem[] items, Action onClose)
	{
		mScrollRewardCell.SetUp(items);
		MessageBox.PlayDialogScrollOk(OriginData.SysTexts["MAIL_DIALOG_TEXT_GET_MES"], mScrollRewardCell.Rect, mScrollRewardCell.Bar, () =>
		{
			mScrollRewardCell.Clear();
			if (onClose != null) onClose();
		});
	}

	// The dialog runs on MessageBox's own task; nothing is left to do per frame.
	public void Update()
	{
	}

	public void Delete()
	{
		if (mScrollRewardCell != null)
		{
			mScrollRewardCell.Delete();
			mScrollRewardCell = null;
		}
	}
}
