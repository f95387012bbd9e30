using System;

/// <summary>
/// Two-choice confirm dialog shown through MessageBox. SetLabel names the buttons, and the callback
/// of ShowSelectDialog gets true for the first (decide) button and false for the second.
/// </summary>
public class DialogManager
{
	private static DialogManager sInstance = null;
	public static DialogManager Instance
	{
		get
		{
			if (sInstance == null) sInstance = new DialogManager();
			return sInstance;
		}
	}

	private string mDecide	= null;		// 決定ボタン
	private string mCancel	= null;		// キャンセルボタン
	private string mClose	= null;		// 閉じる(戻るキー)

	public void SetLabel(string decide, string cancel, string close)
	{
		mDecide	= decide;
		mCancel	= cancel;
		mClose	= close;
	}

	public void ShowSelectDialog(string message, Action<bool> callback)
	{
		MessageBox.PlayYesNo(message, () => { callback(true); }, () => { callback(false); });
		// Empty labels fall back to the YES / NO system texts.
		MessageBox.LabelYes	= mDecide;
		MessageBox.LabelNo	= mCancel;
	}
}
