/*
 * Wraps the three skill slots of one held weapon as ArmsSkill objects and answers combat queries
 * by combining the answers of the three skills. The constructor runs Ready. Ready maps each skill
 * ID to its factor through OriginData and builds the matching ArmsSkill through the Create
 * factory. When a user is given, it also raises buff values by the user's robot gear skills.
 * Queries then go through private helpers that either sum, report whether any skill returned true,
 * take a maximum starting from zero, or take a minimum from a given start value. Delete drops the
 * array, so every query must run before it.
 */
using System;
using UnityEngine;

/// <summary>
/// 所持中の武器全てのスキル情報
/// </summary>
public class ArmsSkills {
	/// <summary>
	/// Held weapon whose Skill and SkillOpt arrays supply the IDs and options, read by index 0 to
	/// 2.
	/// </summary>
	readonly private HoldArms	mArms;
	/// <summary>
	/// Holds exactly three skills after Ready and is null after Delete.
	/// </summary>
	private ArmsSkill[]			mArmsSkill;

	/// <summary>
	/// Passing a null user skips the gear-based buff adjustment, as SearchUp does.
	/// </summary>
	public  ArmsSkills( HoldArms arms , GirlsUnit user ) {
		this.mArms = arms;
		this.Ready ( user );
	}
	
	public void Delete() {
		if( this.mArmsSkill != null ) {
			for( var i = 0; i < this.mArmsSkill.Length; i++ ) {
				this.mArmsSkill[i] = null;
			}
			this.mArmsSkill = null;
		}
	}
	
	private void Ready( GirlsUnit user ) {
		// Clears any earlier array before a new one is built.
		this.Delete();
		this.mArmsSkill = new ArmsSkill[3];
		for( var i = 0; i < this.mArmsSkill.Length; i++ ) {
			// An ID of "NONE" keeps factor "NONE" and a null effect, so the factory is still asked
			// for its "NONE" entry and every slot gets an object.
			var factor = "NONE";
			string effect = null;
			
			if( this.mArms.Skill[i] != "NONE" ) {
				factor = OriginData.ArmSkills[this.mArms.Skill[i]].Factor;
				effect = OriginData.ArmSkills[this.mArms.Skill[i]].Effect;
			}
			
			this.mArmsSkill[i]         = ArmsSkill.Create[factor]();
			this.mArmsSkill[i].opt     = GameCalc.RoundToInt100( this.mArms.SkillOpt[i] );
			this.mArmsSkill[i].optstr  = effect;
			this.mArmsSkill[i].SkillID = this.mArms.Skill[i];
			this.mArmsSkill[i].mArms   = this.mArms;
			
			// Only buff-type skills get gear bonuses: opt gains BuffPlus, computed from the factor
			// and the already rounded opt, and mAddTime gains ScoutExtend.
			if( user != null && this.mArmsSkill[i].CheckType<ArmsSkill_Buff>() ) {
				var buffSkill     = (ArmsSkill_Buff)this.mArmsSkill[i];

				buffSkill.opt     += user.Robot.mGGearSkills.BuffPlus( factor , buffSkill.opt );
				buffSkill.mAddTime+= user.Robot.mGGearSkills.ScoutExtend();
			}
		}
	}
	
	/// <summary> スキルが指定された型であるかの判定 </summary>
	public bool CheckType<T>() where T : ArmsSkill {
		return GetBool (
			skill => { return skill.CheckType<T>(); }
		);
	}

	/// <summary> 関数毎のスキルをチェックして、スキルをループさせて実行する </summary>
	private int GetInt( Func<ArmsSkill,int> func ) {
		// Sums over all three slots, so per-skill values of 5, 0 and 3 give 8.
		var at = 0;
		
		foreach( var sk in this.mArmsSkill ) {
			at += func( sk );
		}
		return at;
	}
	private float GetFloat( Func<ArmsSkill,float> func ) {
		var at = 0.0f;
		
		foreach( var sk in this.mArmsSkill ) {
			at += func( sk );
		}
		return at;
	}
	private bool GetBool( Func<ArmsSkill,bool> func ) {
		// Each skill's function runs even after one has returned true, and the result is true when
		// at least one did.
		var at = 0;
		
		foreach( var sk in this.mArmsSkill ) {
			at += func( sk ) ? 1 : 0;
		}
		return ( 0 < at );
	}
	
	private int GetIntMax( Func<ArmsSkill,int> func ) {
		// Starts from 0, so if every skill returns a negative value the result is 0 rather than
		// the largest negative.
		var at = 0;
		
		foreach( var sk in this.mArmsSkill ) {
			at = Mathf.Max( at, func( sk ) );
		}
		return at;
	}
	private float GetFloatMax( Func<ArmsSkill,float> func ) {
		var at = 0.0f;
		
		foreach( var sk in this.mArmsSkill ) {
			at = Mathf.Max( at, func( sk ) );
		}
		return at;
	}
	private float GetFloatMin( Func<ArmsSkill,float> func , float init ) {
		// Starts from init, and ShiledDamageDown passes 1.0, so per-skill values of 0.8, 1.0 and
		// 0.6 give 0.6, and values above 1.0 never win.
		var at = init;
		
		foreach( var sk in this.mArmsSkill ) {
			at = Mathf.Min( at , func( sk ) );
		}
		return at;
	}
		
	/// <summary> 武器スキルを持っているかのチェック </summary>
	public static bool CheckFactor( string factor, string[] skills ) {
		// IDs without a known factor resolve to "NONE" through the GetFactor default. The loop
		// returns on the first match, and an empty array gives false.
		for( var i = 0; i < skills.Length; i++ ) {
			if( OriginData.ArmSkills.GetFactor( skills[i] , "NONE" ) == factor )
				return true;
		}
		return false;
	}
	
	public ArmsSkill this[int i] {
		get {
			return this.mArmsSkill[i];
		}
	}
	
	/// <summary> ダメージプラスの合計を取得 </summary>
	public int DamagePlusToSheild( int base_dmg ) {
		return this.GetInt( 
			skill => { return skill.DamagePlusToSheild( base_dmg ); }
		);
	}
	
	/// <summary> 固定ダメージ (Sheild用) </summary>
	public bool Massiveness( int base_dmg , ref int massiveness_dmg ) {
		int at = 0;

		// All three slots are called in order against the same ref value, so a later skill can
		// overwrite an amount set by an earlier one.
		if( this.mArmsSkill[0].Massiveness( base_dmg , ref massiveness_dmg ) ) at++;
		if( this.mArmsSkill[1].Massiveness( base_dmg , ref massiveness_dmg ) ) at++;
		if( this.mArmsSkill[2].Massiveness( base_dmg , ref massiveness_dmg ) ) at++;
		
		return( 0 < at );
	}
	
	/// <summary> ダメージプラスの合計を取得 </summary>
	public int DamagePlus( int base_dmg, GirlsUnit defender, float distance ) {
		return this.GetInt( 
			skill => { return skill.DamagePlus( base_dmg , defender , distance ); }
		);
	}
	
	/// <summary> クリティカル判定 </summary>
	public bool IsCritical() {
		return this.GetBool(
			skill => { return skill.IsCritical(); }
		);
	}
	
	/// <summary> 攻撃力アップを取得 </summary>
	public float AtkPlus( float distance ) {
		return this.GetFloat( 
			skill => { return skill.AtkPlus( distance ); }
		);
	}
	
	/// <summary> 装甲値減少率を取得 </summary>
	public float ArmorDown() {
		return this.GetFloat( 
			skill => { return skill.ArmorDown(); }
		);
	}
	
	/// <summary> ノックバックボーナス値の取得 </summary>
	public int KnockBackPlus() {
		return this.GetInt( 
			skill => { return skill.KnockBackPlus(); }
		);
	}
	
	/// <summary> 爆発範囲の取得 </summary>
	public int BombRange() {
		return this.GetIntMax( 
			skill => { return skill.BombRange(); }
		);
	}
	
	/// <summary> 殲滅前線の取得 </summary>
	public int Gcomp( int final_dmg ) {
		// The result is never below final_dmg: with final_dmg 40, skill values 0, 55 and 30 give
		// 55, and all zeros give 40.
		return Mathf.Max(
			final_dmg , this.GetIntMax( 
				skill => { return skill.Gcomp(); }
			)
		);
	}
	
	/// <summary> 命中ボーナスを取得 </summary>
	public int HitPlus( float distance ) {
		return this.GetInt( 
			skill => { return skill.HitPlus( distance ); }
		);
	}
	
	/// <summary> 着弾範囲を取得 </summary>
	public int Diffusion() {
		return this.GetIntMax( 
			skill => { return skill.Diffusion(); }
		);
	}
	
	/// <summary> 相手の時のハンデ付き視界の取得 </summary>
	public static int SearchUp( HoldArms arms ) {
		// Builds a throwaway instance with no user, so buff skills keep their base values, and
		// deletes it after summing.
		var skills = new ArmsSkills( arms , null );
		var ret    = skills.GetInt(
			skill => { return skill.SearchUp(); }
		);

		skills.Delete();
		
		return ret;
	}
		
	
	public void OnSupport01( IBulletTarget target ) {
		// Passes the target to each skill in slot order and collects no result.
		foreach( var skill in this.mArmsSkill ) {
			skill.OnSupport01( target );
		}
	}

	public void OnSupport02( IBulletTarget target ) {
		foreach( var skill in this.mArmsSkill ) {
			skill.OnSupport02( target );
		}
	}
	
	/// <summary> アンチ・バフのチェック </summary>
	public bool CheckAntiBuff( GirlsUnit user ) {
		return this.GetBool(
			skill => { return skill.CheckAntiBuff( user ); }
		);
	}
	
	/// <summary> 状態異常付与 </summary>
	public void AddStatus( GirlsUnit target ) {
		// Each of the three skills gets its chance to apply its status to the target.
		foreach( var skill in this.mArmsSkill ) {
			skill.AddStatus( target );
		}
	}
	
	/// <summary> 命中回避のチェック </summary>
	public bool CheckChaff() {
		return this.GetBool(
			skill => { return skill.CheckChaff(); }
		);
	}
	/// <summary> スナイプ回避のチェック </summary>
	public bool CheckAntiSnipe() {
		return this.GetBool(
			skill => { return skill.CheckAntiSnipe(); }
		);
	}
	
	/// <summary> シールドダメージ減少 </summary>
	public float ShiledDamageDown(ELEMENT_TYPE element) {
		return this.GetFloatMin(
			skill => { return skill.ShieldDamageDown( element ); }, 1.0f
		);
	}
	
	/// <summary> マルチヒットチェック </summary>
	public bool IsMultiHit() {
		return this.GetBool(
			skill => { return skill.IsMultiHit(); }
		);
	}

	/// <summary> シールド破壊チェック </summary>
	public bool CheckShieldBit() {
		return this.GetBool(
			skill => { return skill.CheckShieldBit(); }
		);
	}
}
