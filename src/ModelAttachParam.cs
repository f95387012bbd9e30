/*
 * Attach-point component whose Apply sets the rotation of a "GimmickRotation" node under the
 * attached part and the position of that node's first child.
 */
using UnityEngine;

public class ModelAttachParam : MonoBehaviour
{
	public Quaternion	Rot;
	public Vector3		Pos;

	public void Apply(Transform child = null)
	{
		if(child == null)
		{
			child = gameObject.transform.GetChild(0);
		}
		Transform ct = child.Find(child.name);

		if(ct.childCount <= 0)
		{
			return;
		}

		Transform grct = ct.GetChild(0);
		if(grct.name != "GimmickRotation")
		{
			return;
		}
		grct.localRotation = Rot;

		Transform child_child = grct.GetChild(0);
		child_child.localPosition = Pos;
	}
}
