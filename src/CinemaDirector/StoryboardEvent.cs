/*
 * Global event that saves a screenshot under Assets, named by its GameObject plus a static counter
 * starting at 0.
 */
using UnityEngine;

namespace CinemaDirector
{
	[CutsceneItem("Utility", "Storyboard", CutsceneItemGenre.GlobalItem)]
	public class StoryboardEvent : CinemaGlobalEvent
	{
		public static int Count = 0;
		public string FolderName = "Storyboard";
		public override void Trigger()
		{
			Application.CaptureScreenshot(string.Format("Assets\\{0}{1}.png", gameObject.name, Count++));
		}
	}
}
