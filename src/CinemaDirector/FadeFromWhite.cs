using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// Global action that lays a full-screen GUITexture over the view and blends it from opaque
	/// white to Color.clear over Duration.
	/// </summary>
	[CutsceneItem("Transitions", "Fade from White", CutsceneItemGenre.GlobalItem)]
	public class FadeFromWhite : CinemaGlobalAction
	{
		private Color From = Color.white;
		private Color To = Color.clear;
		
		/// <summary>
		/// Initialization
		/// </summary>
		private void Awake()
		{
			// A texture is created only when the object has none, so a GUITexture set up by hand
			// keeps its own settings. The one-pixel texture is tinted by color and starts hidden
			// and transparent.
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex == null)
			{
				guiTex = gameObject.AddComponent<GUITexture>();
				gameObject.transform.position = Vector3.zero;
				gameObject.transform.localScale = new Vector3(100.0f, 100.0f, 100.0f);
				guiTex.texture = new Texture2D(1, 1);
				guiTex.enabled = false;
				// This uses the screen size at Awake; Trigger and ReverseEnd set it again in case
				// the resolution has changed.
				guiTex.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
				guiTex.color = Color.clear;
			}
		}
		
		/// <summary>
		/// Trigger action.
		/// </summary>
		public override void Trigger()
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)
			{
				guiTex.enabled = true;
				guiTex.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
				guiTex.color = From;
			}
		}
		
		/// <summary>
		/// Triggers the action in reverse.
		/// </summary>
		public override void ReverseTrigger()
		{
			// Scrubbing back before the start hides the overlay.
			End();
		}
		
		/// <summary>
		/// Updates the action at the time specified.
		/// Time: The time in seconds that the action is being changed to.
		/// </summary>
		public override void UpdateTime(float time, float deltaTime)
		{
			// Example: Duration 2 and time 0.5 give 0.25, so the colour is (0.75, 0.75, 0.75,
			// 0.75). Color.Lerp clamps the factor to 0..1.
			float transition = (time / Duration);
			FadeToColor(From, To, transition);
		}
		
		/// <summary>
		/// Sets the action to the specified Time.
		/// Time: The time in seconds that the action is being changed to.
		/// </summary>
		public override void SetTime(float time, float deltaTime)
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)
			{
				// Outside the action's span the overlay is hidden, so jumping past either edge
				// leaves no tint.
				if(time >= 0 && time <= Duration)
				{
					guiTex.enabled = true;
					UpdateTime(time, deltaTime);				
				}
				else
				{
					if(guiTex.enabled)
						guiTex.enabled = false;
				}
			}
		}
        
		/// <summary>
		/// End this action normally.
		/// </summary>
		public override void End()
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)
				guiTex.enabled = false;
		}
		
		/// <summary>
		/// End this action normally in reverse.
		/// </summary>
		public override void ReverseEnd()
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)
			{
				// Entering from past the end shows the final colour, matching where forward play
				// stopped.
				guiTex.enabled = true;
				guiTex.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
				guiTex.color = To;
			}
		}
		
		/// <summary>
		/// Stops the action.
		/// </summary>
		public override void Stop()
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)			
				guiTex.enabled = false;
		}
		
		/// <summary>
		/// Fades to the color
		/// </summary>
		private void FadeToColor(Color from, Color to, float transition)
		{
			GUITexture guiTex = gameObject.GetComponent<GUITexture>();
			if(guiTex != null)
			{
				guiTex.color = Color.Lerp(from, to, transition);
			}
		}
	}
}
