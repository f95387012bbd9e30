/// <summary>
/// Contract of six parameterless calls for starting, initialising, showing, hiding, running and
/// destroying.
/// </summary>
public interface IFriendFleetSelect {
	void Start();
	void Init ();
	void DispOff();
	void Disp();
	void Game ();
	void OnDestroy();
}
