/*
 * Thin wrapper over a UnityEngine.WWW request, started at construction with high thread priority.
 * Callers poll Error, then Done, read Bytes and call Close to dispose the request. After Close the
 * other members cannot be used.
 */
using UnityEngine;
using System;


public class ServerReader
{
	public ServerReader( string path )
	{
		www_ = new UnityEngine.WWW( path );
		www_.threadPriority = ThreadPriority.High;
	}

	public static void Init()
	{
	}

	public void Close()
	{
		www_.Dispose();
		www_ = null;
	}

	WWW www_;

	public bool Done
	{
		get{ return www_.isDone; }
	}

	public float Progress
	{
		get{ return www_.progress; }
	}

	public byte[] Bytes
	{
		get{ return www_.bytes; }
	}

	public string Error
	{
		get{ return www_.error; }
	}

	public string Url
	{
		get{ return www_.url; }
	}
}
