/// <summary>
/// Numbers motion states from 0; ACTION0 reuses BASE_END's value 8, so ACTION1 is 9 and MAX is 10.
/// </summary>
public enum MotionId  : int
{
	MOVE_N   = 0,
	MOVE_F      ,
	MOVE_B      ,
	DAMAGE      ,
	AVOID_UP    ,
	AVOID_DOWN  ,
	AVOID_RIGHT ,
	AVOID_LEFT  ,
	BASE_END    ,
	ACTION0    = BASE_END ,
	ACTION1     ,

  MAX,
}
