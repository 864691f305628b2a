/*
 * Declares the shared option sets used across the program: anti-aliasing, bloom, depth-of-field,
 * edge, lens-flare and sun-shaft settings, character and touch-control states, and item, slot and
 * window kinds. Each is marked Serializable so the runtime can store fields of these types. Most
 * start at 0, so an unset field of those types takes the first member.
 */
using System;

[Serializable]
public enum AAMode {
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}

[Serializable]
public enum BloomScreenBlendMode {
	Screen = 0,
	Add = 1,
}

[Serializable]
public enum BokehDestination {
	Background = 1,
	Foreground = 2,
	/// <summary>
	/// 3 is the bitwise OR of 1 and 2, so this value also tests true against either single flag.
	/// </summary>
	BackgroundAndForeground = 3,
}

[Serializable]
public enum CharacterState {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}

[Serializable]
public enum ColorCorrectionMode {
	Simple = 0,
	Advanced = 1,
}

[Serializable]
public enum ConstraintAxis {
	X = 0,
	Y = 1,
	Z = 2,
}

[Serializable]
public enum ControlState {
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,
	ZoomingCamera = 4,
	RotatingCamera = 5,
	WaitingForNoFingers = 6,
}

[Serializable]
public enum Dof34QualitySetting {
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}

[Serializable]
public enum DofBlurriness {
	/// <summary>
	/// Values run 1, 2, 4 with no 0 or 3, so default(DofBlurriness) or a cast from another integer
	/// gives an unnamed value.
	/// </summary>
	Low = 1,
	High = 2,
	VeryHigh = 4,
}

[Serializable]
public enum DofResolution {
	/// <summary>
	/// Starts at 2, so 0 and 1 have no name here.
	/// </summary>
	High = 2,
	Medium = 3,
	Low = 4,
}

[Serializable]
public enum EdgeDetectMode {
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
}

[Serializable]
public enum HDRBloomMode {
	Auto = 0,
	On = 1,
	Off = 2,
}

[Serializable]
public enum ItemType {
	Weapon = 0,
	Clothing = 1,
	Consumable = 2,
	Container = 3,
}

[Serializable]
public enum LensflareStyle34 {
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

[Serializable]
public enum MovementTransferOnJump {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}

[Serializable]
public enum ShaftsScreenBlendMode {
	Screen = 0,
	Add = 1,
}

[Serializable]
public enum SlotType {
	Head = 0,
	Chest = 1,
	Waist = 2,
	Legs = 3,
	Feet = 4,
	Back = 5,
	Neck = 6,
	Hands = 7,
	Ring = 8,
	MainHand = 9,
	OffHand = 10,
	Bag = 11,
	Empty = 12,
}

[Serializable]
public enum SunShaftsResolution {
	Low = 0,
	Normal = 1,
	High = 2,
}

[Serializable]
public enum TweakMode34 {
	Basic = 0,
	Complex = 1,
}

[Serializable]
public enum WindowType {
	None = 0,
	Inventory = 1,
	Bag = 2,
	Character = 3,
}
