/*
 * Holds script layers that share one priority and passes start, stop, move, fade and update calls
 * to each layer in list order. Add stamps the group's priority on every layer it stores. Clear
 * releases each layer and then drops the list itself.
 */
using System;
using System.Collections.Generic;

public class ScriptLayerGroup
{
	//----------------------------------------//
	// デフォルトコンストラクタ               //
	//----------------------------------------//
	public ScriptLayerGroup(ScriptLayer.Pri priority)
	{
		Priority = priority;
		X = 0;
		Y = 0;
		Layers = new List<ScriptLayer>();
	}
	
	//----------------------------------------//
	// プロパティ                             //
	//----------------------------------------//
	public ScriptLayer.Pri	Priority	{get; set;}
	public int				X			{get; set;}
	public int				Y			{get; set;}
	public List<ScriptLayer> Layers		{get; private set;}
	
	//----------------------------------------//
	// クリアメソッド                         //
	//----------------------------------------//
	public void Clear()
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.Clear();
		}
		Layers.Clear();
		// From here on Layers is null, so any further call on this group throws a
		// NullReferenceException. Create a new group instead.
		Layers = null;
	}
	
	//----------------------------------------//
	// レイヤー追加メソッド                   //
	//----------------------------------------//
	public void Add(ScriptLayer layer)
	{
		layer.Priority = Priority;
		Layers.Add(layer);

		// Orders layers by Pri using enum subtraction. Since the line above gives every layer the
		// group's priority, all comparisons return 0, and List.Sort does not keep the order of
		// equal items.
		Layers.Sort(( a, b )=>
		{
			return a.Priority - b.Priority;
		});
	}
	
	//----------------------------------------//
	// レイヤー移動メソッド                   //
	//----------------------------------------//
	public void Move(int x, int y, float time)
	{
		X = x;
		Y = y;
		foreach (ScriptLayer layer in Layers)
		{
			// Each layer receives the group's absolute target. X and Y are stored first, so the
			// group remembers its last position even when it has no layers.
			layer.Move(X, Y, time);
		}
	}
	
	//----------------------------------------//
	// レイヤーフェードインメソッド           //
	//----------------------------------------//
	public void FadeIn(float time)
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.FadeIn(time);
		}
	}
	
	//----------------------------------------//
	// レイヤーフェードアウトメソッド         //
	//----------------------------------------//
	public void FadeOut(float time)
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.FadeOut(time);
		}
	}
	
	//----------------------------------------//
	// レイヤーがフェード中かチェックメソッド //
	//----------------------------------------//
	public bool FadeCheck()
	{
		bool result = false;
		foreach(ScriptLayer layer in Layers)
		{
			// The loop scans every layer. The result is true if any layer is still fading, and
			// false for an empty group.
			if (layer.FadeFlag) result = true;
		}
		return result;
	}
	
	//----------------------------------------//
	// レイヤー開始メソッド                   //
	//----------------------------------------//
	public void Start(string marker="")
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.Start(marker);
		}
	}
	
	//----------------------------------------//
	// レイヤー停止メソッド                   //
	//----------------------------------------//
	public void Stop()
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.Stop();
		}
	}

	//----------------------------------------//
	// レイヤー更新メソッド                   //
	//----------------------------------------//
	public void Update()
	{
		foreach (ScriptLayer layer in Layers)
		{
			layer.Update();
		}
	}
}
