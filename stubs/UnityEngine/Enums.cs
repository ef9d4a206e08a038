// Stand-in for the Unity engine: enums and small input structs (KeyCode, SystemLanguage, TouchPhase/Touch, ForceMode, ...).
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7,
		JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15
	}

	/// <summary>
	/// Values start at 0 here; in Unity English is 10, so casts to int differ.
	/// </summary>
	public enum SystemLanguage { English, French, German, Italian, Spanish }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { Self }
	public enum ForceMode { Force = 0, Impulse = 1, Acceleration = 5 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum LightShadows { None }
	public enum TextureFormat { RGBA32 = 4 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePosition = 14, FreezeRotation = 112
	}

	public struct Touch
	{
		/// <summary>
		/// These have no setter, so they always stay 0; Unity's Touch lets fingerId and tapCount be
		/// set.
		/// </summary>
		public int fingerId { get; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; }
	}
}
