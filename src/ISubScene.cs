/*
 * Abstract MonoBehaviour base requiring subclasses to implement Start, OnDestroy, Init, Disp and
 * Game.
 */
using UnityEngine;

public abstract class ISubScene : MonoBehaviour
{
	protected abstract void Start();
	protected abstract void OnDestroy();

	public abstract void Init();
	public abstract void Disp();
	public abstract void Game();
}
