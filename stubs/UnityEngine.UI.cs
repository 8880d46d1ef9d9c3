// Stand-in for the Unity engine's UI components (UnityEngine.UI), not Unity's code: the fields that
// src/ sets; a slider clamps its value to its range and raises its change event.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float minValue;
		public float maxValue = 1f;
		float _value;

		/// <summary>
		/// Raised with the new value when the value changes.
		/// </summary>
		public event Action<float> onValueChanged;

		public float value
		{
			get { return _value; }
			set
			{
				float clamped = Math.Clamp( value, minValue, maxValue );
				if( clamped != _value )
				{
					_value = clamped;
					onValueChanged?.Invoke( clamped );
				}
			}
		}
	}
}
