using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Direction to play the animation(s) in.
/// </summary>

public enum Direction : int
{
	/// <summary>
	/// Reverse and Forward are -1 and 1 with zero in between, and DisableCondition uses the same
	/// signs for the same directions.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
};

/// <summary>
/// The condition required to disable the object
/// </summary>

public enum DisableCondition : int
{
	/// <summary>
	/// -1 pairs with Reverse and 1 with Forward, as in Direction.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
};

/// <summary>
/// The condition required to enable the object
/// </summary>

public enum EnableCondition : int
{
	EnableThenPlay = 1,
	DoNothing = 0,
};

/// <summary>
/// Possible triggers that can cause the animation to play.
/// </summary>

public enum Trigger : int
{
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
};
}
