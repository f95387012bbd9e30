/*
 * Builds a dedicated camera and canvas for one scroll view. Awake instantiates the ScrollView
 * prefab from Resources under this object, caches the components that RequireComponent guarantees
 * and calls Init. Init sets up an orthographic camera that renders only the UI layer, plus a
 * screen-space-camera canvas scaled from a 1920x1080 reference.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent( typeof( Camera ) )]
[RequireComponent( typeof( Canvas ) )]
[RequireComponent( typeof( CanvasScaler ) )]
[RequireComponent( typeof( GraphicRaycaster ) )]
public class ScrollViewCanvasSet : MonoBehaviour {
	public ScrollView				mScrollView;
	public Camera					mCamera;
	public Canvas					mCanvas;
	public CanvasScaler				mCanvasScaler;
	public GraphicRaycaster			mGraphicRaycaster;

	void Awake() {
		var r = Resources.Load( "PkgPrefab/ScrollView/ScrollView" );
		GameObject go = ( GameObject )Instantiate( r );
		mScrollView = go.GetComponent< ScrollView >();
		mScrollView.transform.SetParent( transform );
		mScrollView.transform.localPosition = Vector3.zero;
		mCamera = GetComponent< Camera >();
		mCanvas = GetComponent< Canvas >();
		mCanvasScaler = GetComponent< CanvasScaler >();
		mGraphicRaycaster = GetComponent< GraphicRaycaster >();
		Init();
	}

	public void Init() {
		gameObject.layer = LayerMask.NameToLayer( "UI" );
		// Clearing only depth keeps what earlier cameras drew, so this view draws over it.
		mCamera.clearFlags = CameraClearFlags.Depth;
		mCamera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		mCamera.orthographic = true;
		mCamera.orthographicSize = 1f;
		mCamera.nearClipPlane = -1f;
		mCamera.farClipPlane = 1f;
		// Default draw order; ScrollRewardCell raises it to 91.
		mCamera.depth = 60f;
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;
		mCanvas.worldCamera = mCamera;
		mCanvas.planeDistance = 0;
		mCanvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		mCanvasScaler.referenceResolution = new Vector2( 1920f, 1080f );
		// Expand grows the canvas on one axis so it is never smaller than the reference
		// resolution.
		mCanvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		mCanvasScaler.referencePixelsPerUnit = 100;
		mGraphicRaycaster.ignoreReversedGraphics = true;
		mGraphicRaycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;
	}
}
