/*
 * Places a team's robot models in the scene as a formation. Load queues every distinct motion
 * controller plus the model and atlas of each active unit. Init, run after those loads,
 * instantiates the active units under a parent and makes slot 0 the Flag anchor, creating an empty
 * object when that slot is empty. Update moves the other slots to fixed offsets around Flag,
 * turned with Flag's rotation, so callers steer the formation by moving the Flag only.
 */
using UnityEngine;
using Garrimex;

public class StrategyUnit
{
	int mTeamNo;
	TeamData mTeamData;
	GameObject[] mUser;

	/// <summary>
	/// Per-slot offsets in the x/z plane; entry 0 is never read because slot 0 is the Flag.
	/// UnitSync indexes this by slot, so a team longer than six active slots goes out of range.
	/// </summary>
	Vector2[] DefaultForm = new Vector2[]{
		new Vector2(0.0f, 0.0f),
		new Vector2(0.0f, 4.0f),
		new Vector2(-4.0f, 2.0f),
		new Vector2(4.0f, 2.0f),
		new Vector2(-3.0f, 3.0f),
		new Vector2(3.0f, -3.0f),
	};

	public StrategyUnit(TeamData team)
	{
		mTeamData = team;
		mUser = new GameObject[mTeamData.Unit.Length];
	}
	
	public GameObject Flag
	{
		get
		{
			// Slot 0 is the anchor the rest of the formation follows.
			if( mUser == null || mUser[0] == null )
			{
				return null;
			}
			return mUser[0];
		}
	}
	
	/// <summary>
	/// リソースを読み込みます。
	/// </summary>
	public void Load()
	{
		var modelList = new System.Collections.Generic.List<string>();
		foreach( var robot in OriginData.Robots.List )
		{
			// Keeps each controller type loaded once, however many robots share it.
			var modelEntry = modelList.Find(s => s == robot.Value.ContolollerType );
			if( modelEntry == null )
			{
				modelList.Add(robot.Value.ContolollerType);
				Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(robot.Value.ContolollerType));
			}
		}

		for( int i = 0; i < mTeamData.Unit.Length; i++ )
		{
			if( mTeamData.Unit[i].IsActive( true ) )
			{
				Loader.Model.CreateAsync(OriginData.RobotsToModelPath(mTeamData.Unit[i].Robot.RID, "Model/Robot/"));
				Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(mTeamData.Unit[i].Girl.GID));
			}
		}
	}
	
	/// <summary>
	/// ユニットの取得
	/// </summary>
	/// <value>The <see cref="GameObject"/>.</value>
	/// <param name="id">Identifier.</param>
	public GameObject this[int id]
	{
		get{
			if( mUser == null ){
				return null;
			}
			// An id out of range returns null rather than throwing.
			if( id < 0 || id >= mUser.Length ){
				return null;
			}
			
			return mUser[id];
		}
	}
	
	/// <summary>
	/// 配置オブジェクトの数
	/// </summary>
	/// <value>The length.</value>
	public int Length
	{
		get{
			if( mUser == null ){
				Debug.LogError("StrategyUnit: StrategyUnit is not yet initialize.");
			}
			return mUser.Length;
		}
	}
	
	/// <summary>
	/// フラグの座標を指定します
	/// </summary>
	/// <param name="pos">Pos.</param>
	public void SetPos(Vector3 pos)
	{
		if(Flag!=null){
			Flag.transform.localPosition = pos;
		}
	}

	/// <summary>
	/// Init
	/// </summary>
	public void Init(GameObject parent)
	{
		for( int i = 0; i < mTeamData.Unit.Length; i++ )
		{
			if( mTeamData.Unit[i].IsActive( true ) == false )
			{
				continue;
			}
			
			// Uses the same path as Load, so Load's async model load must be complete first.
			mUser[i] = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(mTeamData.Unit[i].Robot.RID, "Model/Robot/") );
			mUser[i].transform.SetParent(parent.transform);
			mUser[i].transform.localEulerAngles = Vector3.zero;
			mUser[i].name = mTeamData.Unit[i].Robot.Name +"-"+ mTeamData.Unit[i].Girl.Name;

			ModelController mc = mUser[i].AddComponent<ModelController>();
			mc.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(mTeamData.Unit[i].Robot.ContolollerType));
		}
		
		// When slot 0 is inactive an empty GameObject stands in, so SetPos and UnitSync always
		// have a Flag.
		if( Flag == null )
		{
			mUser[0] = new GameObject();
			mUser[0].transform.SetParent(parent.transform);
		}
	}
	
	public void Delete()
	{
		if( mUser != null )
		{
			for( int i = 0; i < mUser.Length; i++ )
			{
				if(mUser[i] != null){
					mUser[i].Delete();
					mUser[i] = null;	
				}
			}
			
			mUser = null;
		}
	}
	
	/// <summary>
	/// モーション更新
	/// </summary>
	public void Update()
	{
		UnitSync();
	}
	
	void UnitSync()
	{
		for( int i = 1; i < mTeamData.Unit.Length; i++ )
		{
			if( mTeamData.Unit[i].IsActive( true ) )
			{
				// Example: slot 2 gives offset (-4,0,2); with Flag at (10,0,0) and no rotation the
				// unit goes to (6,0,2).
				Vector3 offset = new Vector3( DefaultForm[i].x, 0.0f, DefaultForm[i].y );
				// The offset is rotated by Flag's Euler angles first and then added to its
				// position, so the formation turns with the Flag.
				Vector3 setdist = Quaternion.Euler(Flag.transform.localEulerAngles) * offset + Flag.transform.localPosition;
				this.mUser[i].transform.localPosition = setdist;
				this.mUser[i].transform.localRotation = Flag.transform.localRotation;
			}
		}
	}
	
}
