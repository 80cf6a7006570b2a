using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A node in a doubly linked card stack: a parent above, a child below.
/// </summary>
public sealed class SolitaireItem
{
    public ItemKind Kind;
    public Suit Card;
    public int StackIndex;
    public Vector2 Position;
    public bool IsFaceUp;
    public bool IsSelected;
    public bool IsLocked;
    public float Alpha;
    private Maybe<SolitaireItem> _parent;
    private Maybe<SolitaireItem> _child;

    /// <summary>
    /// Every item, card or not, uses the neutral card texture size for hit-testing.
    /// </summary>
    public Bounds2 GetBounds()
    {
        return Bounds2.WithSize(Position, Assets.Textures().Solitaire.Neutral.Size);
    }

    public Maybe<SolitaireItem> GetParent()
    {
        return _parent;
    }

    /// <summary>
    /// Unlinks the old parent's child pointer before linking, so both directions stay in step.
    /// Passing None detaches the item.
    /// </summary>
    public void SetParent(Maybe<SolitaireItem> value)
    {
        if (_parent.HasValue())
            _parent.GetValue()._child = MaybeHelper.None;
        _parent = value;
        if (_parent.HasValue())
            _parent.GetValue()._child = this;
    }

    public Maybe<SolitaireItem> GetChild()
    {
        return _child;
    }

    /// <summary>
    /// The mirror of SetParent: clears the old child's back link, then links the new child to this
    /// item.
    /// </summary>
    public void SetChild(Maybe<SolitaireItem> value)
    {
        if (_child.HasValue())
            _child.GetValue()._parent = MaybeHelper.None;
        _child = value;
        if (_child.HasValue())
            _child.GetValue()._parent = this;
    }

    public SolitaireItem GetBottom ()
    {
        SolitaireItem currentItem = this;
        while (currentItem.GetChild().HasValue())
        {
            currentItem = currentItem.GetChild().GetValue();
        }
        return currentItem;
    }

    public SolitaireItem GetRoot ()
    {
        SolitaireItem currentItem = this;
        while (currentItem.GetParent().HasValue())
        {
            currentItem = currentItem.GetParent().GetValue();
        }
        return currentItem;
    }

    /// <summary>
    /// Walks from this item down to the bottom, yielding only Card items, this one included.
    /// </summary>
    public IEnumerable<SolitaireItem> EnumerateStack()
    {
        for (SolitaireItem item = this; ; item = item.GetChild().GetValue())
        {
            if (item.Kind == ItemKind.Card)
                yield return item;
            if (!item.GetChild().HasValue())
                yield break;
        }
    }
}
