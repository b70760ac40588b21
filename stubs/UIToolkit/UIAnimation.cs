// Stand-in for Prime31 UIToolkit: UIAnimation, run once a frame (EngineHost.FrameStarted) in real time; a new animation of a property replaces the running one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum UIAnimationProperty
{
	Position,
	Scale,
	EulerAngles,
	Alpha,
	Color
}

public class UIAnimation
{
	public static Dictionary<UIObject, List<UIAnimation>> _spriteAnimations = new Dictionary<UIObject, List<UIAnimation>> ();

	public Action onComplete;
	public UIAnimationProperty aniProperty;
	private UIObject sprite;
	private float duration;
	private float startTime;
	private Func<float, float> ease;
	private Vector3 start;
	private Vector3 target;
	private Color startColor;
	private Color targetColor;

	static UIAnimation ()
	{
		EngineHost.FrameStarted += update;
		EngineHost.Resetting += () => _spriteAnimations.Clear ();
	}

	public UIAnimation (UIObject sprite, float duration, UIAnimationProperty aniProperty, Vector3 start, Vector3 target, Func<float, float> ease, float delay)
	{
		this.start = start;
		this.target = target;
		begin (sprite, duration, aniProperty, ease, delay);
	}

	public UIAnimation (UIObject sprite, float duration, Color start, Color target, Func<float, float> ease, float delay)
	{
		startColor = start;
		targetColor = target;
		begin (sprite, duration, UIAnimationProperty.Color, ease, delay);
	}

	private void begin (UIObject sprite, float duration, UIAnimationProperty aniProperty, Func<float, float> ease, float delay)
	{
		this.sprite = sprite;
		this.duration = duration;
		this.aniProperty = aniProperty;
		this.ease = ease;
		startTime = Time.realtimeSinceStartup + delay;
		List<UIAnimation> animations;
		if (!_spriteAnimations.TryGetValue (sprite, out animations)) {
			animations = new List<UIAnimation> ();
			_spriteAnimations[sprite] = animations;
		}
		animations.RemoveAll (a => a.aniProperty == aniProperty);
		animations.Add (this);
	}

	private static void update ()
	{
		float now = Time.realtimeSinceStartup;
		foreach (var pair in _spriteAnimations.ToList ()) {
			if (pair.Key.client == null) {
				_spriteAnimations.Remove (pair.Key);
				continue;
			}
			foreach (var animation in pair.Value.ToList ()) {
				animation.step (now);
			}
		}
	}

	private void step (float now)
	{
		List<UIAnimation> animations;
		if (!_spriteAnimations.TryGetValue (sprite, out animations) || !animations.Contains (this) || now < startTime - 0.0001f) {
			return;
		}
		float elapsed = now - startTime;
		float t = elapsed >= duration - 0.0001f ? 1 : elapsed / duration;
		float eased = ease (t);
		switch (aniProperty) {
		case UIAnimationProperty.Position:
			sprite.localPosition = Vector3.Lerp (start, target, eased);
			break;
		case UIAnimationProperty.Scale:
			sprite.scale = Vector3.Lerp (start, target, eased);
			break;
		case UIAnimationProperty.EulerAngles:
			sprite.eulerAngles = Vector3.Lerp (start, target, eased);
			break;
		case UIAnimationProperty.Alpha:
			Color color = sprite.color;
			color.a = start.x + (target.x - start.x) * eased;
			sprite.color = color;
			break;
		case UIAnimationProperty.Color:
			sprite.color = Color.Lerp (startColor, targetColor, eased);
			break;
		}
		if (t < 1) {
			return;
		}
		animations.Remove (this);
		if (onComplete != null) {
			try {
				onComplete ();
			} catch (Exception e) {
				EngineHost.OnException (e);
			}
		}
	}
}
