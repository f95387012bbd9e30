/*
 * Copies rendering settings from the CameraPrefab template onto the Camera and Bloom components on
 * this object. Awake caches both components and clears IsUpdate; Start then calls ApplyParam once.
 * ApplyParam copies the Camera fields when the template has a Camera and the Bloom fields when it
 * has a Bloom. CinemaPrefabManager's SxEvent revert sets the template through the IPrefabSave
 * Prefab property, but ApplyParam runs only from Start, so a template set after Start has no
 * effect.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using CinemaDirector;

public class CopyCamera : MonoBehaviour, IPrefabSave {
	public GameObject CameraPrefab;
	public bool IsUpdate;

	Camera camera_;
	Bloom bloom_;

	//	IPrefabSaveの実装
	public GameObject Prefab { get { return CameraPrefab; } set { CameraPrefab = value; } }
	public GameObject gObj { get { return this.gameObject; } }


	// Use this for initialization
	void Awake () {
		IsUpdate = false;
		camera_ = GetComponent<Camera>();
		bloom_ = GetComponent<Bloom>();
	}

	void ApplyParam()
	{
		if( CameraPrefab == null ) return;

		// camera_ and bloom_ are used without null checks, so this object must carry a Camera
		// whenever the template does, and a Bloom whenever the template does.
		var cp_cam = this.CameraPrefab.GetComponent<Camera>();
		if( cp_cam != null )
		{
			// The tag is copied too, so this camera takes on the template camera's tag along with
			// its settings.
			camera_.tag = cp_cam.tag;
			camera_.clearFlags = cp_cam.clearFlags;
			camera_.backgroundColor = cp_cam.backgroundColor;
			camera_.cullingMask = cp_cam.cullingMask;
			camera_.orthographic = cp_cam.orthographic;
			camera_.fieldOfView = cp_cam.fieldOfView;
			camera_.nearClipPlane = cp_cam.nearClipPlane;
			camera_.farClipPlane = cp_cam.farClipPlane;
			camera_.rect = cp_cam.rect;
			camera_.depth = cp_cam.depth;
			camera_.renderingPath = cp_cam.renderingPath;
			// Assigns the template's render texture reference, so both cameras target the same
			// texture object.
			camera_.targetTexture = cp_cam.targetTexture;
			camera_.useOcclusionCulling = cp_cam.useOcclusionCulling;
			camera_.hdr = cp_cam.hdr;
			camera_.orthographicSize = cp_cam.orthographicSize;
		}

		var cp_bloom = this.CameraPrefab.GetComponent<Bloom>();
		if( cp_bloom != null )
		{
			// Each Bloom field is copied one by one, so a Bloom field not listed here keeps this
			// object's own value.
			bloom_.screenBlendMode = cp_bloom.screenBlendMode;
			bloom_.hdr = cp_bloom.hdr;
			bloom_.quality = cp_bloom.quality;
			bloom_.sepBlurSpread = cp_bloom.sepBlurSpread;
			bloom_.bloomIntensity = cp_bloom.bloomIntensity;
			bloom_.bloomThreshold = cp_bloom.bloomThreshold;
			bloom_.bloomThresholdColor = cp_bloom.bloomThresholdColor;
			bloom_.bloomBlurIterations = cp_bloom.bloomBlurIterations;
			bloom_.lensflareMode = cp_bloom.lensflareMode;
			bloom_.hollywoodFlareBlurIterations = cp_bloom.hollywoodFlareBlurIterations;
			bloom_.hollyStretchWidth = cp_bloom.hollyStretchWidth;
			bloom_.lensflareIntensity = cp_bloom.lensflareIntensity;
			bloom_.lensflareThreshold = cp_bloom.lensflareThreshold;
			bloom_.lensFlareSaturation = cp_bloom.lensFlareSaturation;
			bloom_.flareRotation = cp_bloom.flareRotation;
			bloom_.flareColorA = cp_bloom.flareColorA;
			bloom_.flareColorB = cp_bloom.flareColorB;
			bloom_.flareColorC = cp_bloom.flareColorC;
			bloom_.flareColorD = cp_bloom.flareColorD;
			bloom_.lensFlareVignetteMask = cp_bloom.lensFlareVignetteMask;
			bloom_.tweakMode = cp_bloom.tweakMode;
		}
	}
	void Start()
	{
		ApplyParam();
	}

	// Update is called once per frame
	void Update () {
	}
}
