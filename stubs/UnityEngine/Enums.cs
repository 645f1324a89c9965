// Plain stand-in of the Unity engine: enumerations
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		/// <summary>
		/// Numbered in order here, unlike Unity, where letter keys use ASCII codes.
		/// </summary>
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Space, Return, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Home, Menu
	}

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android, BB10Player }

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public enum PlayMode { StopSameLayer, StopAll }

	public enum Space { World, Self }

	public enum FogMode { Linear, Exponential, ExponentialSquared }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
