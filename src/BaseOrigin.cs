/*
 * Contract for loadable tables: Load, Delete, and a Ready flag.
 */
using UnityEngine;
using Garrimex;

public abstract class BaseOrigin
{
	public abstract bool Ready { get; protected set; }

	public abstract void Load();
	public abstract void Delete();
}
