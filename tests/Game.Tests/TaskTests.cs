using System.Collections.Generic;
using Garrimex;
using Xunit;

namespace Game.Tests
{
	// Every job is driven by Garrimex.Task: Sys runs Task.Update once a frame, input before the scene,
	// the scene before the API queue, drawing last.
	public class TaskTests
	{
		[Fact]
		public void TasksRunInPriorityOrderThenRegistrationOrder()
		{
			var log = new List<string>();
			var tasks = new[] {
				new Task(() => log.Add("queue"), Priority.USER_WEBAPI_QUEUE),
				new Task(() => log.Add("scene"), Priority.SYSTEM_SCENE_MAIN),
				new Task(() => log.Add("scene2"), Priority.SYSTEM_SCENE_MAIN),
				new Task(() => log.Add("start"), Priority.SYSTEM_UPDATE_START),
			};
			Task.Update();
			foreach (Task t in tasks) t.Clear();
			Assert.Equal(new[] { "start", "scene", "scene2", "queue" }, log);
		}

		[Fact]
		public void ClearSelfRemovesOnlyTheRunningTaskAndSetSwapsTheCallback()
		{
			var log = new List<string>();
			var once = new Task(() => { log.Add("once"); Task.ClearSelf(); }, Priority.USER_SCENE_MAIN);
			var swap = new Task(null, Priority.USER_SCENE_MAIN);
			swap.Set(() => { log.Add("a"); swap.Set(() => log.Add("b")); });
			Task.Update();
			Task.Update();
			swap.Clear();
			Task.Update();
			Assert.Equal(new[] { "once", "a", "b" }, log);
			once.Clear();
		}
	}
}
