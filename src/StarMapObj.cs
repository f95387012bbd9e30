/*
 * Represents one star map area whose ID is its GameObject name, collecting the IDs of that area's
 * missions (prove missions for prove areas) and summarising their control flags into one flag. The
 * summary is new only if every mission flag is new, and it is DISP if any mission is neither
 * cleared nor ended, otherwise CLEAR. Awake also sets child marks for the cleared state and for
 * teams probing one of the area's missions, and hides the next mark. Start picks up the child
 * collider that Raycast tests against.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class StarMapObj : MonoBehaviour
{
	[SerializeField]
	private Collider mCollider;

	public UserFlagData mFlag = new UserFlagData(string.Empty, UserFlagData.STATE.NONE);

	public List<string> mMission = new List<string>();

	private Transform mClearMark;

	private Transform mProbeMark;

	public Transform mTransform
	{
		get;
		private set
;
	}

	public string mAreaID
	{
		get;
		private set
;
	}

	public string mAreaName
	{
		get
		{
			return OriginData.Areas[mAreaID].Name;
		}
	}

	public AREA_TYPE mAreaType
	{
		get
		{
			return OriginData.Areas[mAreaID].AreaType;
		}
	}

	public Transform mNextMark
	{
		get;
		private set
;
	}

	public bool HaveCollider
	{
		get
		{
			return mCollider != null;
		}
	}

	public bool IsClear
	{
		get
		{
			return mClearMark != null && mClearMark.gameObject.activeSelf;
		}
	}

	private void Awake()
	{
		mTransform = base.transform;
		// The GameObject name must be a key of OriginData.Areas, since mAreaName, mAreaType and
		// the mission lookups all use it.
		mAreaID = base.name;
		// The summary starts as new and CLEAR and is only downgraded by the loops, so an area with
		// no missions keeps both defaults.
		mFlag.IsNew = true;
		mFlag.State = UserFlagData.STATE.CLEAR;
		if (mAreaType != AREA_TYPE.PROVE_AREA)
		{
			foreach (DataMission item in OriginData.Missions.GetByArea(mAreaID))
			{
				mMission.Add(item.ID);
				if (!UserData.UFlag[item.ControlFlag].IsNew)
				{
					mFlag.IsNew = false;
				}
				if (!UserData.UFlag[item.ControlFlag].Clear && !UserData.UFlag[item.ControlFlag].End)
				{
					mFlag.State = UserFlagData.STATE.DISP;
				}
			}
		}
		else
		{
			foreach (DataProveMission item2 in OriginData.Proves.GetByArea(mAreaID))
			{
				mMission.Add(item2.ID);
				if (!UserData.UFlag[item2.ControlFlag].IsNew)
				{
					mFlag.IsNew = false;
				}
				if (!UserData.UFlag[item2.ControlFlag].Clear && !UserData.UFlag[item2.ControlFlag].End)
				{
					mFlag.State = UserFlagData.STATE.DISP;
				}
			}
		}
		mClearMark = Dalrenex.Utility.FindChild(mTransform, (Transform a) => a.name == "ClearMark");
		if (mClearMark != null)
		{
			mClearMark.gameObject.SetActive(mFlag.Clear || mFlag.End);
		}
		mProbeMark = Dalrenex.Utility.FindChild(mTransform, (Transform a) => a.name == "InProbeIcon");
		if (mProbeMark != null)
		{
			mProbeMark.gameObject.SetActive(false);
			// Only teams below TeamListMax are checked, and the first probing team whose mission
			// belongs to this area shows the mark and stops the scan.
			for (int i = 0; i < UserData.Root.TeamListMax; i++)
			{
				if (UserData.Teams[i].IsProbe && mMission.Contains(UserData.Teams[i].mProbeData.MissionID))
				{
					mProbeMark.gameObject.SetActive(true);
					break;
				}
			}
		}
		mNextMark = Dalrenex.Utility.FindChild(mTransform, (Transform a) => a.name == "NextMark");
		if (mNextMark != null)
		{
			mNextMark.gameObject.SetActive(false);
		}
	}

	private void Start()
	{
		// This replaces any serialized collider with the first one found on this object or its
		// children; if none is found, HaveCollider is false and Raycast returns false.
		mCollider = GetComponentInChildren<Collider>();
	}

	private void OnDestroy()
	{
		if (mMission != null)
		{
			mMission.Clear();
			mMission = null;
		}
	}

	public bool Raycast(Ray ray)
	{
		RaycastHit hitInfo;
		// Hits farther than 1000 units along the ray do not count.
		if (HaveCollider && mCollider.Raycast(ray, out hitInfo, 1000.0f))
		{
			return true;
		}
		return false;
	}
}
