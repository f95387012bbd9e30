//線の種類.
public struct LineData
{
	public int					pos;//線を出現させるオブジェクトの配列番号. 他は、接続する先を指定.

	/// <summary>
	/// Three destination fields let each line connect to at most three targets.
	/// </summary>
	public int					next_pos1;
	public int					next_pos2;
	public int					next_pos3;

}
