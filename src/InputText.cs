using UnityEngine;

/// <summary>
/// Text entry over the device keyboard. Open shows the keyboard with the current Text, UpdateOnGUI
/// (called from OnGUI) copies what is typed into Text, and IsDone reports the end of one entry.
/// </summary>
public class InputText
{
	private TouchScreenKeyboard	mKeyboard	= null;		// 開いているキーボード
	private int					mLength		= -1;		// 最大文字数(-1で無制限)
	private bool				mDone		= false;	// 入力終了
	private string				mText		= string.Empty;

	/// <summary>
	/// Setting it while the keyboard is open also replaces the text on the keyboard.
	/// </summary>
	public string Text
	{
		get { return mText; }
		set
		{
			mText = value ?? string.Empty;
			if (mKeyboard != null) mKeyboard.text = mText;
		}
	}

	public bool IsEmpty { get { return string.IsNullOrEmpty(mText); } }

	/// <summary>
	/// Whether the last entry ended by cancel; it stays set until the next Open.
	/// </summary>
	public bool IsCancel { get; private set; }

	public void Open()
	{
		Open(-1, TouchScreenKeyboardType.Default, true);
	}

	public void Open(int length, TouchScreenKeyboardType type, bool autocorrection)
	{
		Open(length, type, autocorrection, false, false, false, string.Empty);
	}

	// length: 最大文字数(-1で無制限)
	public void Open(int length, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string placeholder)
	{
		mLength		= length;
		mDone		= false;
		IsCancel	= false;
		mKeyboard	= TouchScreenKeyboard.Open(mText, type, autocorrection, multiline, secure, alert, placeholder);
	}

	/// <summary>
	/// True once, on the first call after the keyboard has closed.
	/// </summary>
	public bool IsDone()
	{
		if (!mDone) return false;
		mDone = false;
		return true;
	}

	public void Clear()
	{
		Text = string.Empty;
	}

	public void UpdateOnGUI()
	{
		if (mKeyboard == null) return;

		Text = Cut(mKeyboard.text);
		if (mKeyboard.done || mKeyboard.wasCanceled || !mKeyboard.active)
		{
			IsCancel	= mKeyboard.wasCanceled;
			mKeyboard	= null;
			mDone		= true;
		}
	}

	public void Delete()
	{
		if (mKeyboard != null)
		{
			mKeyboard.active = false;
			mKeyboard = null;
		}
		mDone = false;
	}

	private string Cut(string text)
	{
		if (text == null) return string.Empty;
		return (mLength > 0 && text.Length > mLength) ? text.Substring(0, mLength) : text;
	}
}
