/*
 * Shows an error message box drawn with Unity's immediate-mode GUI on its own GameObject. Show
 * creates the object, hands it the message and close callback, and clears the API queue. Start
 * lays everything out once on a 1920x1080 virtual canvas, and OnGUI scales that canvas to the real
 * screen each time it runs. Pressing the button destroys the object, and OnDestroy then runs the
 * callback and clears the static IsActive flag.
 */
using UnityEngine;
using System;

/// <summary>
/// エラーウィンドウ.
/// </summary>
public class ErrorWindow : MonoBehaviour
{
  /// <summary>
  /// エラーメッセージ.
  /// </summary>
  public string Message;

  /// <summary>
  /// 閉じられた時のコールバック.
  /// </summary>
  public Action onClose;

  /// <summary>
  /// エリア矩形.
  /// </summary>
  private Rect m_RectArea;

  /// <summary>
  /// ボタン矩形.
  /// </summary>
  private Rect m_RectButton;

  /// <summary>
  /// エリアスタイル.
  /// </summary>
  private GUIStyle m_StyleArea;

  /// <summary>
  /// メッセージスタイル.
  /// </summary>
  private GUIStyle m_StyleMsg;

  /// <summary>
  /// ボタンスタイル.
  /// </summary>
  private GUIStyle m_StyleButton;

  /// <summary>
  /// エラーウィンドウは表示されているか.
  /// </summary>
  public static bool IsActive { get; private set; }

  /// <summary>
  /// エラーウィンドウを表示.
  /// </summary>
  /// <param name="msg">エラーメッセージ.</param>
  /// <param name="onClose">閉じられた時のコールバック.</param>
  public static void Show( string msg, Action onClose )
  {
    // ゲームオブジェクトを作る.
    GameObject go = new GameObject( typeof( ErrorWindow ).FullName );
    ErrorWindow obj = go.AddComponent<ErrorWindow>();
    obj.Message = msg;
    obj.onClose = onClose;

    // APIのエラーの場合があると思うので、一旦キューをクリアする.
    BaseAPI.QueueClear();
  }

  //----
  private void Start()
  {
    IsActive = true;

    // エリア矩形.
    m_RectArea.width = 1920 * 0.66f;
    m_RectArea.height = 1080 * 0.5f;
    // Centres the area on the canvas: width 1267.2 gives x = (1920 - 1267.2) / 2 = 326.4, and
    // height 540 gives y = 270.
    m_RectArea.x = ( 1920 - m_RectArea.width ) * 0.5f;
    m_RectArea.y = ( 1080 - m_RectArea.height ) * 0.5f;

    // エリアスタイル.
    m_StyleArea = new GUIStyle( "box" );
    m_StyleArea.padding = new RectOffset( 32, 32, 16, 16 );

    // ボタン矩形.
    m_RectButton.width = 80 * 3;
    m_RectButton.height = 80;
    m_RectButton.x = ( m_RectArea.width - m_RectButton.width ) * 0.5f;
    // These coordinates are relative to the area opened in OnGUI: x = (1267.2 - 240) / 2 = 513.6
    // and y = 540 - 16 - 80 = 444, which sits just above the bottom padding.
    m_RectButton.y = m_RectArea.height - m_StyleArea.padding.bottom - m_RectButton.height;

    // ボタンスタイル.
    m_StyleButton = new GUIStyle( "button" );
    m_StyleButton.fontSize = ( int )( m_RectButton.height * 0.5f );

    // メッセージスタイル.
    m_StyleMsg = new GUIStyle( "label" );
    m_StyleMsg.fontSize = ( int )( m_RectArea.width / 32 );
    m_StyleMsg.alignment = TextAnchor.MiddleCenter;
    m_StyleMsg.wordWrap = true;
    // Limiting the label height to the button's top (444) keeps wrapped text from running under
    // the button.
    m_StyleMsg.fixedHeight = m_RectButton.y;
  }

  //----
  private void OnDestroy()
  {
    if( onClose != null )
    {
      onClose();
    }

    // The flag is cleared after the callback, so code in onClose still sees IsActive as true.
    IsActive = false;
  }

  //----
  private void OnGUI()
  {
    // 画面の縮尺からマトリクスを作る.
    Matrix4x4 mat = Matrix4x4.TRS( Vector3.zero, Quaternion.identity,
        new Vector3( Screen.width / 1920f, Screen.height / 1080f, 1.0f ) );

    // GUIの描画時に縮尺マトリクスをかけるようにする.
    GUI.matrix = mat;

    //----
    GUILayout.BeginArea( m_RectArea, m_StyleArea );

    GUILayout.Label( Message, m_StyleMsg );

    GUILayout.BeginHorizontal();
    if( GUI.Button( m_RectButton, "閉じる", m_StyleButton ) )
    {
      UnityEngine.Object.Destroy( gameObject );
    }
    GUILayout.EndHorizontal();

    GUILayout.EndArea();
  }
}
