/*
 * Moves each top-level child of an arm object onto the same-named attach point of a robot model,
 * then destroys the emptied arm. The robot's attach points come from CreateAttachList, which
 * collects descendants whose names appear in a fixed table, and the constructor looks up each
 * child by name in that map. Position markers found under the arm are recorded in ExPosition
 * before the move. The moved children are kept so that Active can toggle them together and Delete
 * can destroy them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelAttach
{
	/// <summary>
	/// Maps marker names Position00 to Position07 to indexes 0 to 7, matching the eight slots the
	/// constructor allocates.
	/// </summary>
	private static Dictionary<string , int>		expos_name_;
	/// <summary>
	/// Used only as a name set: every value is 0, and only ContainsKey is consulted.
	/// </summary>
	private static Dictionary<string , int>		attach_name_;

	private GameObject[]	list_;
	/// <summary>
	/// Cached so that the Active setter touches the children only when the value actually changes.
	/// </summary>
	private bool			active_		= true;

	static ModelAttach()
	{
		expos_name_		= new Dictionary<string , int>();
		expos_name_.Add("Position00",  0);
		expos_name_.Add("Position01",  1);
		expos_name_.Add("Position02",  2);
		expos_name_.Add("Position03",  3);
		expos_name_.Add("Position04",  4);
		expos_name_.Add("Position05",  5);
		expos_name_.Add("Position06",  6);
		expos_name_.Add("Position07",  7);

		attach_name_	= new Dictionary<string , int>();
		attach_name_.Add("LeftWeapon",		0);
		attach_name_.Add("RightWeapon",		0);
		attach_name_.Add("LeftShield",		0);
		attach_name_.Add("RightShield",		0);
		attach_name_.Add("LeftCannon00",	0);
		attach_name_.Add("LeftCannon01",	0);
		attach_name_.Add("LeftCannon02",	0);
		attach_name_.Add("RightCannon00",	0);
		attach_name_.Add("RightCannon01",	0);
		attach_name_.Add("RightCannon02",	0);
		attach_name_.Add("BackWeapon00",	0);
		attach_name_.Add("BackWeapon01",	0);
		attach_name_.Add("BackWeapon02",	0);
		attach_name_.Add("Gimmick00",		0);
		attach_name_.Add("Gimmick01",		0);
		attach_name_.Add("Gimmick02",		0);
		attach_name_.Add("FunnelBit00",		0);
		attach_name_.Add("FunnelBit01",		0);
		attach_name_.Add("FunnelBit02",		0);
		attach_name_.Add("FunnelBit03",		0);
		attach_name_.Add("FunnelBit04",		0);
		attach_name_.Add("FunnelBit05",		0);
		attach_name_.Add("FunnelBit06",		0);
		attach_name_.Add("FunnelBit07",		0);
		attach_name_.Add("FunnelBit08",		0);
		attach_name_.Add("FunnelBit09",		0);
		attach_name_.Add("Core00",		0);
		attach_name_.Add("Core01",		0);
		attach_name_.Add("Core02",		0);
		attach_name_.Add("Core03",		0);
		attach_name_.Add("Core04",		0);
		attach_name_.Add("Core05",		0);
		attach_name_.Add("Core06",		0);
		attach_name_.Add("Core07",		0);
		attach_name_.Add("Core08",		0);
		attach_name_.Add("Core09",		0);
		attach_name_.Add("Core10",		0);
		attach_name_.Add("SPM00",		0);
		attach_name_.Add("SPM01",		0);
		attach_name_.Add("SPM02",		0);
		attach_name_.Add("SPM03",		0);
		attach_name_.Add("SPM04",		0);
		attach_name_.Add("SPM05",		0);
		attach_name_.Add("SPM06",		0);
		attach_name_.Add("SPM07",		0);
		attach_name_.Add("SPM08",		0);
		attach_name_.Add("SPM09",		0);
		attach_name_.Add("SPM10",		0);
		attach_name_.Add("SPM11",		0);
		attach_name_.Add("SPM12",		0);
		attach_name_.Add("SPM13",		0);
		attach_name_.Add("SPM14",		0);
		attach_name_.Add("SPM15",		0);
		attach_name_.Add("SPM16",		0);
		attach_name_.Add("SPM17",		0);
		attach_name_.Add("SPM18",		0);
		attach_name_.Add("SPM19",		0);
		attach_name_.Add("SPM20",		0);
		attach_name_.Add("Root",		0);
	}

	public ModelAttach(Dictionary<string, Transform> robot, GameObject arm)
	{
		ExPosition	= new Transform[8];

		// The parameterless call skips inactive objects, so markers on inactive objects are not
		// recorded.
		Transform[] list = arm.GetComponentsInChildren<Transform>();
		foreach(var t in list)
		{
			if(expos_name_.ContainsKey(t.name))
			{
				var ttbl = expos_name_[t.name];
				ExPosition[ttbl] = t;
			}
		}

		// Sized before the loop, because each reparenting shrinks childCount.
		list_		= new GameObject[arm.transform.childCount];
		int i = 0;
		// Always takes child 0: SetParent removes that child from arm, so the next one shifts to
		// index 0, and the loop ends when arm is empty. A child name missing from robot throws
		// KeyNotFoundException.
		while(arm.transform.childCount > 0)
		{
			Transform ct = arm.transform.GetChild(0);
			list_[i++] = ct.gameObject;
			Transform pt = robot[ct.name];
			// each Parent.
			ct.SetParent(pt);
			// Position , Rotation , Scale set.
			ct.localPosition = new Vector3(0, 0, 0);
			ct.localRotation = Quaternion.identity;
			ct.localScale = new Vector3(1, 1, 1);
			// Attach points that carry ModelAttachParam get its stored rotation and offset applied
			// to the part under them.
			ModelAttachParam da = pt.GetComponent<ModelAttachParam>();
			if(da != null)
			{
				da.Apply();
			}
		}
		// Only the emptied container is destroyed; the moved parts survive under the robot.
		GameObject.Destroy(arm);
	}

	public void Delete()
	{
		foreach(var g in list_)
		{
			GameObject.Destroy(g);
		}
	}

	/// <summary>アクティブ.</summary>
	public bool Active
	{
		get { return active_; }
		set
		{
			if(active_ != value)
			{
				active_ = value;
				foreach(var l in list_)
				{
					l.SetActive(active_);
				}
			}
		}
	}

	public int	Length { get { return list_.Length; } }

	public GameObject this[int no]
	{
		get { return list_[no]; }
	}

	/// <summary>
	/// Entries stay null for markers that were not found; for example, an arm with only Position00
	/// and Position03 fills indexes 0 and 3.
	/// </summary>
	public Transform[] ExPosition { get; private set; }

	/// <summary>
	/// ModelAttachできるparentのリストを作る
	/// </summary>
	/// <param name="obj">Object.</param>
	public static Dictionary<string, Transform> CreateAttachList(GameObject obj)
	{
		Dictionary<string, Transform> dic = new Dictionary<string, Transform>();

		Transform[] list = obj.GetComponentsInChildren<Transform>();
		foreach(var t in list)
		{
			if(attach_name_.ContainsKey(t.name))
			{
				// Throws ArgumentException if two descendants share an attach name.
				dic.Add(t.name, t);
			}
		}
		return dic;
	}

}
