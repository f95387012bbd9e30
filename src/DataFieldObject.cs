/// <summary>
/// Value record pairing an identifier and a name with a rotation switch.
/// </summary>
public struct DataFieldObject
{
	public string			Id;
	public string			Name;
	public bool				Rotate;
}
