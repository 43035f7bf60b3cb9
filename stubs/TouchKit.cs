// Stand-in for TouchKit (gesture recognizers): a small working long-press recognizer fed by the
// engine's mouse; TouchKit updates the recognizers every frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchKit : MonoBehaviour
{
	static TouchKit instance;
	readonly List<TKLongPressRecognizer> recognizers = new List<TKLongPressRecognizer>();

	public static void addGestureRecognizer(TKLongPressRecognizer recognizer)
	{
		if (instance == null)
		{
			instance = new GameObject("TouchKit").AddComponent<TouchKit>();
			DontDestroyOnLoad(instance.gameObject);
		}
		instance.recognizers.Add(recognizer);
	}

	void Update()
	{
		foreach (var recognizer in recognizers) recognizer.Update();
	}
}

public class TKLongPressRecognizer
{
	/// <summary>
	/// This stub ignores it, so moving the pointer never cancels the press, unlike TouchKit's
	/// recognizer.
	/// </summary>
	public float allowableMovement;
	public float minimumPressDuration = 0.5f;
	public event Action<TKLongPressRecognizer> gestureRecognizedEvent;
	public event Action<TKLongPressRecognizer> gestureCompleteEvent;
	float pressedAt;
	bool recognized;

	internal void Update()
	{
		if (Input.GetMouseButtonDown(0)) pressedAt = Time.time;
		if (!Input.GetMouseButton(0))
		{
			if (recognized) gestureCompleteEvent?.Invoke(this);
			recognized = false;
		}
		else if (!recognized && Time.time - pressedAt >= minimumPressDuration)
		{
			recognized = true;
			gestureRecognizedEvent?.Invoke(this);
		}
	}
}
