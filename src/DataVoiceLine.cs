using UnityEngine;
using LitJson;

/// <summary>
/// Line of voiced dialogue with the portrait face to show with it.
/// </summary>
public struct DataVoice
{
	public string		ID;		// ID
	public string		Text;	// テキスト
	public string		Voice;	// 音声ID
	public COMMU_FACE	FaceId;	// 立ち絵のID
}
