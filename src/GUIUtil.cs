/*
 * Scales immediate-mode GUI drawing so layouts made for 1920x1080 stretch to the real screen; a
 * 1280x720 screen gives about 0.667 on both axes.
 */
using UnityEngine;

public class GUIUtil
{
	public static void GUIAdjust()
	{
		//---- 現在の倍率を保存しておく[0.0-1.0(image size)] 
		float scale_x = Screen.width / 1920.0f;
		float scale_y = Screen.height / 1080.0f;

		//---- 行列を作る
		GUI.matrix = Matrix4x4.TRS(
			new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0), 
			new Vector3(scale_x, scale_y, 1));
	}
}
