/*
 * Drives a model's Animator through a ten-slot table of animator state hashes and fade times. Play
 * turns a MotionId into a slot index, lets EventStart update the animator's "Mode" integer or
 * ArmsNo, and then cross-fades to that slot's state. Slots 0–7 are copied from the default table
 * in Awake, and slots 8 and 9 are filled by AttachArms for each attached arm. ArmsNo shows only
 * the attachment whose index matches it. Awake must run before AttachArms, because it creates
 * Attach and the attach transform list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelController : MonoBehaviour
{
	private const int ATTACH_SIZE = 2;

	public Action onShoot;

	private struct StateData
	{
		public int Hash;
		public float FadeTime;

		public StateData(string name, float fade_time)
		{
			Hash = Animator.StringToHash(name);
			FadeTime = fade_time;
		}

		public void Set(int hash, float fade_time)
		{
			Hash = hash;
			FadeTime = fade_time;
		}
	}

	private static readonly string[] ENDCHAR = { "_N", "_F", "_B" };

	protected int mode_ = 0;
	private static int hash_mode_ = Animator.StringToHash("Mode");

	private Dictionary<string, Transform> attach_trans_;

	private Animator animator_;
	/// <summary>
	/// Slot layout: 0–7 hold the default motions and 8+no holds attach slot no, so a MotionId cast
	/// to int must fall in 0–9.
	/// </summary>
	private StateData[] state_data_ = new StateData[8 + ATTACH_SIZE];
	private int arms_no_ = 0;

	private static StateData[] default_state_table_ = {
		new StateData("MOVE_N2", 0.5f),
		new StateData("MOVE_F2", 0.5f),
		new StateData("MOVE_B2", 0.5f),
		new StateData("DAMAGE", 0.5f),
		new StateData("AVOID_UP", 0.5f),
		new StateData("AVOID_DOWN", 0.5f),
		new StateData("AVOID_RIGHT", 0.5f),
		new StateData("AVOID_LEFT", 0.5f)
	};

	public string GetMotionEndChar()
	{
		// The "Mode" integer picks the suffix, so mode 1 (set by MOVE_F) gives "_F"; any value
		// outside 0–2 throws on the array index.
		return ENDCHAR[animator_.GetInteger(hash_mode_)];
	}

	public RuntimeAnimatorController AnimatorController
	{
		get { return animator_.runtimeAnimatorController; }
		set { animator_.runtimeAnimatorController = value; }
	}

	private void Shoot()
	{
		if(onShoot != null)
		{
			onShoot();
		}
	}

	private void EventStart(MotionId id)
	{
		switch (id)
		{
		case MotionId.MOVE_N: animator_.SetInteger(hash_mode_, 0); break;
		case MotionId.MOVE_F: animator_.SetInteger(hash_mode_, 1); break;
		case MotionId.MOVE_B: animator_.SetInteger(hash_mode_, 2); break;
		case MotionId.BASE_END: ArmsNo = 0; break;
		case MotionId.ACTION1: ArmsNo = 1; break;
		}
	}

	private void EventPlay(int id)
	{
		if (!BattleCinema.IsActive)
		{
			Play((MotionId)id);
		}
	}

	private void EventHit(int no)
	{
	}

	public void AttachArms(int no, GameObject arm, RuntimeAnimatorController rac)
	{
		
	}

	public void AttachArms(int no, GameObject arm, string state_name, float fade_time = 0.5f)
	{
		AttachArms(no, arm, Animator.StringToHash(state_name), fade_time);
	}

    public void AttachArms(int no, GameObject arm, int state_hash, float fade_time = 0.5f)
	{
		// An arm already in the slot is detached first, so the old one is deleted before the new
		// one replaces it.
		if (Attach[no] != null)
			DetachArms(no);

		ModelAttach arm_attach = new ModelAttach(attach_trans_, arm);
		// Each part of the new attachment gets the same ModelEnvironment parameter pass that Awake
		// gives the model itself.
		for (int i = 0; i < arm_attach.Length; i++)
			ModelEnvironment.Instance.GetParam(arm_attach[i]);

		Attach[no] = arm_attach;
		// For example, no = 1 writes slot 9, which is the state Play uses for MotionId value 9.
		state_data_[8 + no].Set(state_hash, fade_time);
	}

	public void DetachArms(int no)
	{
		Attach[no].Delete();
		Attach[no] = null;
	}

	public int ArmsNo
	{
		get
		{
			return arms_no_;
		}

		set
		{
			// Setting the same value does nothing, which is why Start first writes the field
			// directly.
			if (arms_no_ == value)
				return;

			arms_no_ = value;
			for (int i = 0; i < ATTACH_SIZE; i++)
				if (Attach[i] != null)
					Attach[i].Active = (i == arms_no_);
		}
	}

	public ModelAttach[] Attach { get; private set; }

	public void Play(MotionId id)
	{
		// EventStart runs before the crossfade, so Mode and ArmsNo already hold their new values
		// when the transition begins.
		EventStart(id);

		animator_.CrossFade(state_data_[(int)id].Hash, state_data_[(int)id].FadeTime);
	}

	private void Awake()
	{
		ModelEnvironment.Instance.GetParam(gameObject);

		Attach = new ModelAttach[ATTACH_SIZE];
		animator_ = gameObject.GetComponent<Animator>();
		int i = 0;
		for (; i < 8; i++)
			state_data_[i] = default_state_table_[i];
		for (; i < 8 + ATTACH_SIZE; i++)
			state_data_[i].Set(0, 0.0f);
			attach_trans_ = ModelAttach.CreateAttachList(gameObject);
	}

	private void Start()
	{
		// ゲーム開始時の1/30秒分のモーションを飛ばすために、
		// ArmsNoに強制リセットをかける
		int no = ArmsNo;
		// The field is written directly to -1 so that it differs from any real slot, which makes
		// the setter reapply Active to every attachment.
		arms_no_ = -1;
		ArmsNo = no;
	}
}
