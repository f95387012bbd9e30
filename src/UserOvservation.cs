/// <summary>
/// Holds four int resource amounts and a float direction, defaulted by Init to 100 and 0, and moves
/// them through a Garrimex binary stream in one fixed order.
/// </summary>
public class UserOvservation
{
	public UserOvservation ()
	{
		Init ();
	}

	public int Raremetal {
		get;
		set;
	}

	public int Photon {
		get;
		set;
	}

	public int Graviton {
		get;
		set;
	}

	public int Nanomachine {
		get;
		set;
	}

	public float Direction {
		get;
		set;
	}

	public void Init ()
	{
		Raremetal = 100;
		Photon = 100;
		Graviton = 100;
		Nanomachine = 100;
		Direction = 0.0f;
	}

	public void LoadVer0001 (Garrimex.BinaryReader reader)
	{
		Raremetal = reader.GetInt ();
		Photon = reader.GetInt ();
		Graviton = reader.GetInt ();
		Nanomachine = reader.GetInt ();
		// The float comes last, matching the order SaveVer0001 writes.
		Direction = reader.GetFloat ();
	}

	public void SaveVer0001 (Garrimex.BinaryBuilder writer)
	{
		writer.Add (Raremetal);
		writer.Add (Photon);
		writer.Add (Graviton);
		writer.Add (Nanomachine);
		writer.Add (Direction);
	}

	public void OnDestroy ()
	{
	}
}
