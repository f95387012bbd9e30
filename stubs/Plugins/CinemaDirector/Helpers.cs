// Stand-in for the cut-scene timeline plug-in: saving and putting back the state that items change.
using System;
using System.Reflection;
using UnityEngine;

namespace CinemaDirector.Helpers
{
	public enum RevertMode { Revert, Finalize }

	/// <summary>An item whose changes the cut-scene puts back on Stop (when RuntimeRevertMode is Revert).</summary>
	public interface IRevertable
	{
		RevertMode EditorRevertMode { get; set; }
		RevertMode RuntimeRevertMode { get; set; }
		RevertInfo[] CacheState();
	}

	/// <summary>
	/// One saved state: on Revert, sets the property named member of target (a Type for a static one)
	/// to value, or calls the method of that name with value (no argument when value is null and such a method exists).
	/// </summary>
	public class RevertInfo
	{
		const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		readonly object mTarget;
		readonly string mMember;
		readonly object mValue;

		public RevertInfo(MonoBehaviour owner, object target, string member, object value)
		{
			mTarget = target; mMember = member; mValue = value;
		}

		public void Revert()
		{
			Type type = mTarget as Type ?? mTarget.GetType();
			object obj = mTarget is Type ? null : mTarget;
			PropertyInfo property = type.GetProperty(mMember, Flags);
			if (property != null)
			{
				property.SetValue(obj, mValue, null);
				return;
			}
			MethodInfo method = null;
			foreach (MethodInfo m in type.GetMethods(Flags))
			{
				if (m.Name != mMember) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0 && mValue == null) { method = m; break; }
				if (ps.Length == 1 && (mValue == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(mValue))) method = m;
			}
			if (method != null) method.Invoke(obj, method.GetParameters().Length == 0 ? null : new[] { mValue });
		}
	}
}
