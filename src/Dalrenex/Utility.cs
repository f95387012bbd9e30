/*
 * Static helpers shared across the game: recursive Transform traversal and layer setting,
 * string-to-time parsing, line projection, conversion between screen pixels and a centered
 * 1920x1080 frame, and routing of server JSON reward data into the UserData stores. Rewards have
 * two entry points. Acceptance switches on each entry's type. SetRewardData reads four
 * type/parameter pairs and dispatches each through the SetServerData table to the matching
 * SetServerData_* method. Nested helpers cache formatted countdown text, switch an AePlayer from
 * an intro clip to a loop, and map the digits of a number onto atlas textures. Smaller lookups
 * resolve mission areas and indexes, probe teams, reward names and texts, and rating text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using LitJson;

namespace Dalrenex
{
    public static class Utility
    {
		#region Method
		//レイヤーを再帰的に設定
		public static void SetLayerAll( this GameObject gobj, int layer )
		{
			// Sets the root object's layer first and then recurses into each child, so gobj and
			// every object below it end up on the same layer.
			gobj.layer = layer;
			foreach( Transform n in gobj.transform )
			{
				SetLayerAll( n.gameObject, layer );
			}
		}

        //全ての子の取得
        public static void GetChildren( this Transform trans, ref List<Transform> dst )
        {
            // Depth-first pre-order: each child is appended before its own descendants, so for A
            // with children B (holding C) and D the list gets B, C, D. trans itself is not added,
            // and dst is appended to, never cleared.
            foreach( Transform n in trans )
            {
                dst.Add( n );
                GetChildren( n, ref dst );
            }
        }

		/// <summary>
		/// 再帰的に子を探す
		/// </summary>
		/// <param name="trans">検索対象</param>
		/// <param name="match">検索条件</param>
		/// <returns>条件にマッチした子</returns>
		public static Transform FindChild( this Transform trans, Predicate<Transform> match )
		{
			// Collects every descendant except trans itself and returns the first match in
			// pre-order, or null when nothing matches.
			List<Transform> child_trans = new List<Transform>();
			GetChildren( trans, ref child_trans );
			Transform result = child_trans.Find( match );
			child_trans.Clear();
			child_trans = null;
			return result;
		}

		/// <summary>
		/// 再帰的に子を探す
		/// </summary>
		/// <param name="trans">検索対象</param>
		/// <param name="match">検索条件</param>
		/// <returns>条件にマッチした子配列</returns>
		public static Transform[] FindChildren( this Transform trans, Predicate<Transform> match )
		{
			List<Transform> child_trans = new List<Transform>();
			GetChildren( trans, ref child_trans );
			// All matches in pre-order; an empty array when nothing matches.
			Transform[] result = child_trans.FindAll( match ).ToArray();
			child_trans.Clear();
			child_trans = null;
			return result;
		}

		///文字列を時間へ変換
		///format:yyyy-MM-dd HH:mm:ss
		///return DateTime
		public static DateTime ToDateTime( this string _date )
		{
			// Splits on '-' into year, month and a "day time" part, which is split on the space,
			// and its time part on ':'. A missing piece throws IndexOutOfRangeException, and
			// non-numeric text makes int.Parse throw.
			string[] ymd = _date.Split( '-' );
			string[] hm = ymd[2].Split( ' ' );
			string[] hms = hm[1].Split( ':' );
			return new DateTime( int.Parse( ymd[0] ), int.Parse( ymd[1] ), int.Parse( hm[0] ), int.Parse( hms[0] ), int.Parse( hms[1] ), int.Parse( hms[2] ) );
		}

		///文字列をTimeSpanへ変換
		///format:DD HH:mm:ss
		///return TimeSpan
		public static TimeSpan ToTimeSpan( this string _date )
		{
			// For example "1 02:03:04" splits into day "1" and time "02:03:04", giving 1 day, 2
			// hours, 3 minutes and 4 seconds.
			string[] spl_date = _date.Split( ' ' );
			string[] spl_time = spl_date[1].Split( ':' );
			return new TimeSpan( int.Parse( spl_date[0] ), int.Parse( spl_time[0] ), int.Parse( spl_time[1] ), int.Parse( spl_time[2] ) );
		}
		
		///再帰探索
		public static void ForEach( this Transform trans, Action<Transform> action )
		{
			// Unlike GetChildren, the action runs on trans itself before its children, in
			// pre-order.
			action( trans );
			foreach( Transform child in trans )
			{
				ForEach( child, action );
			}
		}
		
		///再帰探索(条件付)
		public static void ForEach( this Transform trans, Predicate<Transform> match, Action<Transform> action )
		{
			// The match only gates the action; children are still visited when their parent fails
			// the match.
			if( match( trans ) ) action( trans );
			foreach( Transform child in trans )
			{
				ForEach( child, match, action );
			}
		}

		///線分上の最近点
		public static Vector3 GetClosestPoint( Vector3 A, Vector3 B, Vector3 P )
	    {
	        // D is the length of AP's projection onto AB, and clamping it to 0..lenAB keeps the
	        // result on the segment. Example: A=(0,0,0), B=(10,0,0) and P=(4,3,0) give dot 40,
	        // lenAB 10 and D 4, returning (4,0,0); P=(12,1,0) gives D 12 and returns B.
	        Vector3 AB = B - A;
	        Vector3 AP = P - A;
	        float dot = Vector3.Dot( AB, AP );
	        float lenAB = Vector3.Distance( A, B );
	        
	        float D = dot / lenAB;

	        if( D <= 0.0f ) return A;
	        if( D >= lenAB ) return B;
	        
	        return A + AB.normalized * D; 
	    }

		public static Vector3 NearPosOnLine(Vector3 P, Vector3 A, Vector3 B){
			// Projects P onto the infinite line through A and B with no clamping, so points beyond
			// B map past it; P comes first here, unlike in GetClosestPoint.
			Vector3 AB = B - A;
			Vector3 AP = P - A;
			AB = AB.normalized;
			float dot = Vector3.Dot(AB ,AP );
			Vector3 ret = A + AB * dot;
			return ret;
		}
        
		///ユニティの座標系をAE用に修正
		public static Vector2 UnityToSxPosition( Vector2 pos )
		{
			// Scales screen pixels to a 1920x1080 frame and moves the origin to its center; on a
			// 1280-wide screen x=640 becomes 640*1920/1280-960 = 0.
			pos.x = (pos.x * 1920f / Screen.width) - 960f;
			pos.y = (pos.y * 1080f / Screen.height) - 540f;
			return pos;
		}
		
		///AE用の座標をunity用に修正
		public static Vector2 SxToUnityPosition( Vector2 pos )
		{
			// Inverse of UnityToSxPosition: x=0 maps back to Screen.width/2, and x=960 on a
			// 1280-wide screen maps to 960*1280/1920+640 = 1280.
			pos.x = pos.x * Screen.width / 1920f + Screen.width * 0.5f;
			pos.y = pos.y * Screen.height / 1080f + Screen.height * 0.5f;
			return pos;
		}
		#endregion


		//ガールのサーバーからのデータ
		public static HoldGirl SetServerData_Girl( JsonData data )
		{
			// Each array element becomes a new HoldGirl stored through UserData.Girls.Set. Only
			// the last one is returned, and null comes back for null or empty data.
			HoldGirl ret = null;
			if( data != null )
			{
				for( int i=0; i<data.Count; i++ )
				{
					ret = new HoldGirl();
					ret.SetServerData( data[i] );
					UserData.Girls.Set( ret );
				}
			}
			return ret;
		}

		//ロボットのサーバーからのデータ
		public static HoldRobot SetServerData_GGear( JsonData data )
		{
			// Same per-element pattern as girls: every element is stored, the last HoldRobot is
			// returned, and null is returned for null or empty data.
			HoldRobot ret = null;
			if( data != null )
			{
				for( int i=0; i<data.Count; i++ )
				{
					ret = new HoldRobot();
					ret.SetServerData( data[i] );
					UserData.Robots.Set( ret );
				}
			}
			return ret;
		}

		//アイテムのサーバーからのデータ
		public static HoldItem SetServerData_Item( JsonData data )
		{
			HoldItem ret = null;
			if( data != null )
			{
				// Unlike girls and robots, the whole data object is handed to UserData.Items,
				// which returns the resulting item.
				ret = UserData.Items.SetServerData( data );
			}
			return ret;
		}

		//素材のサーバーからのデータ
		public static HoldMaterial SetServerData_Material( JsonData data )
		{
			HoldMaterial ret = null;
			if( data != null )
			{
				// A single material object, not an array, is parsed and stored.
				ret = new HoldMaterial();
				ret.SetServerData( data );
				UserData.Materials.Set( ret );
			}
			return ret;
		}

		//フードのサーバーからのデータ
		public static HoldFood SetServerData_Food( JsonData data )
		{
			HoldFood ret = null;
			if( data != null )
			{
				ret = UserData.Foods.SetServerData( data );
			}
			return ret;
		}

		//スターのサーバーからのデータ
		public static JsonData SetServerData_Star( JsonData data )
		{
			if( data != null )
			{
				// Returns the input itself, so the method fits the Func<JsonData,object> shape
				// used by SetServerData.
				UserData.Root.SetServerData_StarBatch( data );
			}
			return data;
		}

		//武器のサーバーからのデータ
		public static HoldArms SetServerData_Weapon( JsonData data )
		{
			// Same per-element pattern as girls: every weapon is stored, and the last HoldArms is
			// returned.
			HoldArms ret = null;
			if( data != null )
			{
				for( int i=0; i<data.Count; i++ )
				{
					ret = new HoldArms();
					ret.SetServerData( data[i] );
					UserData.Arms.Set( ret );
				}
			}
			return ret;
		}

		//クレジットのサーバーからのデータ
		public static JsonData SetServerData_Credit( JsonData data )
		{
			if( data != null )
			{
				// Reads the amount field and assigns Root.Credit the value CreditLimit returns for
				// it.
				UserData.Root.Credit = UserData.Root.CreditLimit( BaseAPI.getInt( data, BaseAPI.DATA.AMAOUNT ) );
			}
			return data;
		}

		//リソースのサーバーからのデータ
		public static JsonData SetServerData_Resource( JsonData data )
		{
			if( data != null )
			{
				UserData.Resource.SetServerData( data );
			}
			return data;
		}

		//制限時間を文字列に
		public static string GetLimitTimeString( float time )
		{
			// time is taken as minutes. The day text wins over hours, and hours over minutes, each
			// truncated toward zero. Example: 1500 gives hor 25 and _day about 1.04, so the day
			// text with 1; 90 gives hor 1.5, so the hour text with 1; 45 stays the minute text
			// with 45.
			float min = time;
			float hor = min / 60;
			float _day = hor / 24;
			var str = string.Format( OriginData.SysTexts["SYSTEM_EVENT_PERIOD_MIN"], ( int )min );
			if( _day >= 1 )
			{
				str = string.Format( OriginData.SysTexts["SYSTEM_EVENT_PERIOD_DAY"], ( int )_day );
			}
			else if( hor >= 1 )
			{
				str = string.Format( OriginData.SysTexts["SYSTEM_EVENT_PERIOD_HOR"], ( int )hor );
			}
			return str;
		}

		//データを適応
		public static bool Acceptance( int num, JsonData receive )
		{
			// Handles at most num entries and stops early at the end of receive. Returns true once
			// at least one entry was handled, even one of an unlisted type, and false for num 0 or
			// an empty array.
			bool ret = false;
			for( int i=0; i<num; i++ )
			{
				if( i >= receive.Count ) break;

				JsonData get = BaseAPI.getData( receive, i, BaseAPI.DATA.GET );
				REWORD type = (REWORD)BaseAPI.getInt( receive, i, BaseAPI.DATA.TYPE );
				switch( type )
				{
					case REWORD.REWARD_GIRL:	SetServerData_Girl(get);	break;
					case REWORD.REWARD_GGEAR:	SetServerData_GGear(get);	break;
					// Items bypass SetServerData_Item and go straight to UserData.Items.
					case REWORD.REWARD_ITEM:	UserData.Items.SetServerData(get);	break;
					case REWORD.REWARD_MATERIAL:
					{
						HoldMaterial hm = new HoldMaterial();
						hm.SetServerData( get );
						UserData.Materials.Set( hm );

					}	break;
					case REWORD.REWARD_FOOD:
					{
						UserData.Foods.SetServerData(get);

					}	break;
					case REWORD.REWARD_STAR:	UserData.Root.SetServerData_StarBatch(get);	break;
					case REWORD.REWARD_WEAPON:	SetServerData_Weapon(get);	break;
					// Credit here goes through Root.SetServerData_Credit, not the
					// SetServerData_Credit helper in this class.
					case REWORD.REWARD_CREDIT:	UserData.Root.SetServerData_Credit(get);	break;
					// A special reward unpacks up to four nested rewards through SetRewardData.
					case REWORD.REWARD_SPECIAL:	SetRewardData(get); break;
					case REWORD.REWARD_RESOURCE: UserData.Resource.SetServerData(get); break;
				}
				ret = true;
			}
			return ret;
		}

		//報酬の名前取得
		public static string GetRewardName( REWORD type, string id )
		{
			// Unlisted types return an empty string. Credit ignores id and uses a fixed text key,
			// and a resource id is first mapped to a text label.
			string ret = string.Empty;
			switch( type )
			{
				case REWORD.REWARD_GIRL: ret = OriginData.Girls[id].Name; break;
				case REWORD.REWARD_GGEAR:	ret = OriginData.Robots[id].Name; break;
				case REWORD.REWARD_ITEM: ret = OriginData.Items[id].Name; break;
				case REWORD.REWARD_MATERIAL: ret = OriginData.Materials[id].Name; break;
				case REWORD.REWARD_FOOD: ret = OriginData.Foods[id].Name; break;
				case REWORD.REWARD_STAR: ret = OriginData.Items[id].Name; break;
				case REWORD.REWARD_WEAPON: ret = OriginData.Arms[id].Name; break;

				case REWORD.REWARD_CREDIT: ret = OriginData.SysTexts[ "CREDIT" ]; break;
				case REWORD.REWARD_SPECIAL: ret = OriginData.Items[id].Name; break;
				case REWORD.REWARD_RESOURCE: ret = OriginData.SysTexts[ OriginData.ResourceIDToLabel[id] ]; break;
			}
			return ret;
		}

		//報酬の説明文取得
		public static string GetRewardText( REWORD type, string id )
		{
			// Girls have no description and get an empty string, as do unlisted types.
			string ret = string.Empty;
			switch( type )
			{
				case REWORD.REWARD_GIRL: ret = string.Empty; break;
				case REWORD.REWARD_GGEAR: ret = OriginData.Robots[id].Text; break;
				case REWORD.REWARD_ITEM: ret = OriginData.Items[id].Text; break;
				case REWORD.REWARD_MATERIAL: ret = OriginData.Materials[id].Explain; break;
				case REWORD.REWARD_FOOD: ret = OriginData.Foods[id].Text; break;
				case REWORD.REWARD_STAR: ret = OriginData.Items[id].Text; break;
				case REWORD.REWARD_WEAPON: ret = OriginData.Arms[id].Text; break;

				case REWORD.REWARD_CREDIT: ret = OriginData.SysTexts[ "LOGIN_BONUS_CREDIT" ]; break;
				case REWORD.REWARD_SPECIAL: ret = OriginData.Items[id].Text; break;
				case REWORD.REWARD_RESOURCE: ret = OriginData.Items[id].Text; break;
			}
			return ret;
		}

		///ガチャ時の報酬を適応
		public static void SetRewardData( JsonData reward )
		{
			// The reward carries four parallel slots: TYPE1..4 give the reward kind and PARAM1..4
			// its data, matched by index.
			int[] rewards1 = new int[]
			{
				BaseAPI.getInt( reward, BaseAPI.DATA.TYPE1 ), BaseAPI.getInt( reward, BaseAPI.DATA.TYPE2 ), BaseAPI.getInt( reward, BaseAPI.DATA.TYPE3 ), BaseAPI.getInt( reward, BaseAPI.DATA.TYPE4 )
			};

			JsonData[] rewards2 = new JsonData[]
			{
				BaseAPI.getData( reward, BaseAPI.DATA.PARAM1 ), BaseAPI.getData( reward, BaseAPI.DATA.PARAM2 ), BaseAPI.getData( reward, BaseAPI.DATA.PARAM3 ), BaseAPI.getData( reward, BaseAPI.DATA.PARAM4 )
			};
			if( rewards1 != null )
			{
				for( int i=0; i<4; i++ )
				{
					// A negative type marks an empty slot and is skipped. Other values are cast to
					// REWORD and looked up in SetServerData, so a type without an entry there
					// throws KeyNotFoundException.
					if( rewards1[i] >= 0 ) SetServerData[(REWORD)rewards1[ i ]]( rewards2[ i ] );
				}
			}
		}

		/// <summary>
		/// Maps each reward kind to its SetServerData_* handler for SetRewardData; REWARD_SPECIAL
		/// has no entry.
		/// </summary>
		public static Dictionary<REWORD,Func<JsonData,object>> SetServerData = new Dictionary<REWORD,Func<JsonData,object>>()
		{
			{ REWORD.REWARD_GIRL ,  SetServerData_Girl },
			{ REWORD.REWARD_GGEAR ,  SetServerData_GGear },
			{ REWORD.REWARD_ITEM ,  SetServerData_Item },
			{ REWORD.REWARD_MATERIAL ,  SetServerData_Material },
			{ REWORD.REWARD_FOOD ,  SetServerData_Food },
			{ REWORD.REWARD_STAR ,  SetServerData_Star },
			{ REWORD.REWARD_WEAPON ,  SetServerData_Weapon },
			{ REWORD.REWARD_CREDIT ,  SetServerData_Credit },
			{ REWORD.REWARD_RESOURCE ,  SetServerData_Resource }
		};


		/// <summary>
		/// クリック音を鳴らす
		/// </summary>
		public static void PlayTapSe(string se = "Se/sysse0007")
		{
			// Only stores the sound name on TouchEffect.Se.
			TouchEffect.Se = se;
		}

		/// <summary>
		/// Caches formatted time text and reformats only when the whole-unit value from GetValue
		/// changes, so repeated calls with the same value reuse the string. The span is added to
		/// DateTime(0) before formatting, so format takes DateTime patterns: 90 seconds with
		/// "mm:ss" gives "01:30".
		/// </summary>
		public abstract class TimeString
		{
			int mTime;
			string mFormat;
			string mText;

			protected TimeString(string format)
			{
				mFormat = format;
				// mTime starts at 0, so the initial text is zero time formatted, and a span whose
				// value is 0 returns it unchanged.
				mText = new DateTime(0).ToString(mFormat);
			}

			protected abstract int GetValue(TimeSpan span);
			public string SetText(TimeSpan span)
			{
				if(mTime != GetValue(span))
				{
					mTime = GetValue(span);
					mText = new DateTime(0).Add(span).ToString(mFormat);
				}
				return mText;
			}
		}

		public class TimeStringSec : TimeString
		{
			public TimeStringSec(string format) : base(format) {}
			protected override int GetValue(TimeSpan span)
			{
				// Truncates, so 59.9 seconds counts as 59 and the text changes once per whole
				// second.
				return (int)span.TotalSeconds;
			}
		}

		public class TimeStringMin : TimeString
		{
			public TimeStringMin(string format) : base(format) {}
			protected override int GetValue(TimeSpan span)
			{
				// Truncates to whole minutes, so the text changes at most once a minute.
				return (int)span.TotalMinutes;
			}
		}

		/// <summary>
		/// Plays an intro clip once and, on its last frame, switches the same player to a looping
		/// clip. Update must be called every frame to advance; after the switch UpdateFunc is null
		/// and Update does nothing.
		/// </summary>
		public class AeInLoop
		{
			Action UpdateFunc;
			Action OnLoop;

			Garrimex.AePlayer mAe;
			string mIn;
			string mLoop;

			public AeInLoop( Garrimex.AePlayer _ae, string _in, string _loop, Action onLoop = null )
			{
				mAe = _ae;
				mLoop = _loop;
				OnLoop = onLoop;
				mAe.Play( _in );
				// Loop is turned off after Play so the intro runs once and EndFrame can be
				// reached.
				mAe.Loop = false;
				UpdateFunc = Update_In;
			}
			
			public void Update()
			{
				if( UpdateFunc != null ) UpdateFunc();
			}

			void Update_In()
			{
				if(mAe.EndFrame)
				{
					mAe.Play( mLoop );
					mAe.Loop = true;
					UpdateFunc = null;
					if(OnLoop != null)
					{
						// The callback fires once and is then cleared.
						OnLoop();
						OnLoop = null;
					}
				}
			}
		}

		/// <summary>
		/// Shows a number with one AePlayer layer per decimal digit, the i-th layer holding the
		/// 10^i digit, using textures named base_texture_name plus 0..9.
		/// </summary>
		public class NumberAtlas
		{
			string[] mLayerName;
			string[] mTextureName = new string[ 10 ];

			public NumberAtlas( string base_texture_name, string layer_header, params string[] layer_footer )
			{
				// The layer_footer array is kept and rewritten in place with the header prefixed,
				// so an array the caller passed explicitly is changed.
				mLayerName = layer_footer; 
				for(int i = 0; i < mTextureName.Length; ++i) mTextureName[ i ] = base_texture_name + i;
				for(int i = 0; i < mLayerName.Length; ++i) mLayerName[ i ] = layer_header + mLayerName[ i ];
			}

			public void Set( Garrimex.AePlayer ae, Garrimex.Atlas atlas, int num, int visible_min = 1 )
			{
				// max is the digit count: 0 counts as one digit, and 305 gives Log10 2.48, so 3.
				int max = num == 0 ? 1 : (int)Mathf.Log10( num ) + 1;
				for( int i=0; i<mLayerName.Length; ++i)
				{
					float col = Mathf.Pow( 10, i );
					int div = Mathf.RoundToInt( col );
					// Extracts digit i: for 305, i=0 gives 305%10/1 = 5, i=1 gives 305%100/10 = 0,
					// and i=2 gives 305%1000/100 = 3.
					int num_layer = ( num % ( div * 10 ) ) / div;
					ae[ mLayerName[ i ] ].Texture = atlas[ mTextureName[ num_layer ] ];
					// Layers above the number's digits are hidden unless visible_min keeps them,
					// so 7 with visible_min 3 shows 007, padded with zero textures.
					ae[ mLayerName[ i ] ].Visible = (i < max) || (i < visible_min);
				}

			}
		}

        // 挑戦状ステージ番号からマップIDを取得
        public static string ToAreaID(string missionId)
        {
            //--通常
            if (OriginData.Missions.List.ContainsKey(missionId))
            {
                // Regular missions are checked first. Only an ID absent there is looked up in
                // proves, and null is returned when neither has it.
                return OriginData.Missions[missionId].StarSystemID;
            }
            
            //--挑戦状
            else if (OriginData.Proves.List.ContainsKey(missionId))
            {
                return OriginData.Proves[missionId].StarSystemID;
            }
            
            return null;
        }

        public static int GetMissionIndex(string areaId, string missionId)
        {
            // Prove areas keep their missions in OriginData.Proves, so the area type decides which
            // list the ID is searched in.
            if (OriginData.Areas[areaId].AreaType != AREA_TYPE.PROVE_AREA)
            {
                return OriginData.Missions.GetByArea(areaId).FindIndex(a => a.ID == missionId);
            }
            else
            {
                return OriginData.Proves.GetByArea(areaId).FindIndex(a => a.ID == missionId);
            }
        }

		public static int LoopNum( int n, int min, int max )
		{
			// Wraps one step past either end to the other end: with min 0 and max 3, -1 gives 3
			// and 4 gives 0. It is not a modulo, so 10 also gives 0.
			if( n < min ) return max;
			if( n > max ) return min;
			return n;
		}

        public static bool CheckProbeTeam(string missionId)
        {
            // Scans team slots 0..TeamListMax-1 and reports whether any team on probe is assigned
            // this mission.
            for (int i = 0; i < UserData.Root.TeamListMax; i++)
            {
                if (UserData.Teams[i].IsProbe && UserData.Teams[i].mProbeData.MissionID == missionId)
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// イベントポイントを文字列に変換（小数第１位まで）
		/// </summary>
		public static string ToRatingText( int rating )
		{
			//--内部では１００倍して扱っているので「１／１００」にし
			//  剰余も求めた上で文字列に変換
			return rating / 100 + "." + ( rating % 100 ).ToString( "00" );
		}
    }
	
}
