/*
 * Captures a GameObject's local position, rotation, parent, active flag and ModelController ArmsNo
 * when constructed, so they can be written back later. LoadActor restores all of them and resets
 * the Animator's Shield parameter. LoadParent restores only the placement. DetachArms sets ArmsNo
 * to -1 on the live component and leaves the saved value unchanged.
 */
using UnityEngine;

public struct ActorSave
{
	public GameObject gameObject;
	public FORCE Force;
	public Vector3 Position;
	public Vector3 Rot;
	public Transform Parent;
	public int ArmsNo;
	public bool Active;

	public ActorSave(GameObject go, FORCE force = FORCE.NONE)
	{
		gameObject = go;
		Force = force;
		Active = gameObject.activeSelf;
		Position = go.transform.localPosition;
		Rot = go.transform.localEulerAngles;
		Parent = go.transform.parent;
		ModelController mc = go.GetComponent<ModelController>();
		if(mc != null)
		{
			ArmsNo = mc.ArmsNo;
		}
		else
		{
			// -1 marks that no ModelController was found. DetachArms writes the same value.
			ArmsNo = -1;
		}
	}

	public void LoadActor()
	{
		if(gameObject == null)
		{
			return;
		}

		gameObject.transform.SetParent(Parent);
		gameObject.transform.localPosition = Position;
		gameObject.transform.localEulerAngles = Rot;

		ModelController mc = gameObject.GetComponent<ModelController>();
		if(mc != null)
		{
			mc.ArmsNo = ArmsNo;
		}
		// The object is switched on before the Animator check below, and the saved Active flag is
		// reapplied afterwards, so the final state still matches the capture.
		gameObject.SetActive(true);

		Animator animator = gameObject.GetComponent<Animator>();
		if(animator != null && animator.isInitialized)
		{
			if(HasParameter("Shield", animator))
			{
				animator.SetInteger("Shield", 0);
			}
		}
		gameObject.SetActive(Active);
	}

	public void LoadParent()
	{
		if(gameObject == null)
		{
			return;
		}
		gameObject.transform.SetParent(Parent);
		gameObject.transform.localPosition = Position;
		gameObject.transform.localEulerAngles = Rot;
	}

	public void DetachArms()
	{
		if(gameObject == null)
		{
			return;
		}

		ModelController mc = gameObject.GetComponent<ModelController>();
		if(mc != null)
		{
			mc.ArmsNo = -1;
		}
	}

	/// <summary>
	/// Scans the controller's parameters by name. It returns false when the controller has no
	/// parameters.
	/// </summary>
	public bool HasParameter(string paramName, Animator animator)
	{
		foreach (AnimatorControllerParameter param in animator.parameters)
		{
			if (param.name == paramName)
				return true;
		}
		return false;
	}
}
