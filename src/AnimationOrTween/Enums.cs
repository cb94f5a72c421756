/*
 * Declares four enums in the AnimationOrTween namespace: Trigger, Direction, EnableCondition and
 * DisableCondition.
 */
using UnityEngine;

namespace AnimationOrTween
{
    public enum Trigger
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
    }

    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
    }

    /// <summary>
    /// The non-zero values carry the same signs as Direction, so -1 pairs with Reverse and 1 with
    /// Forward.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
