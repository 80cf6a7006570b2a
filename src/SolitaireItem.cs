using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A node in a doubly linked card stack: a parent below, a child above.
/// </summary>
public sealed class SolitaireItem
{
    public ItemKind kind;
    public Suit suit;
    public int cardNumber;
    public Vector2 position;
    public bool IsFaceUp;
    public bool peekingTop;
    public bool IsLocked;
    public float lockedTimer;
    private Maybe<SolitaireItem> _parent;
    private Maybe<SolitaireItem> _child;

    /// <summary>
    /// Every item, card or not, uses the neutral card texture size for hit-testing.
    /// </summary>
    public Bounds2 visibleBounds()
    {
        return Bounds2.WithSize(position, Assets.Textures().solitaire.cardGround.Size);
    }

    public Maybe<SolitaireItem> itemBelow()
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
            _parent.Value()._child = MaybeHelper.None;
        _parent = value;
        if (_parent.HasValue())
            _parent.Value()._child = this;
    }

    public Maybe<SolitaireItem> itemAbove()
    {
        return _child;
    }

    /// <summary>
    /// The mirror of SetParent: clears the old child's back link and detaches the new child from
    /// its old parent, then links the new child to this item.
    /// </summary>
    public void SetChild(Maybe<SolitaireItem> value)
    {
        if (_child.HasValue())
            _child.Value()._parent = MaybeHelper.None;
        if (value.HasValue())
            value.Value().SetParent(MaybeHelper.None);
        _child = value;
        if (_child.HasValue())
            _child.Value()._parent = this;
    }

    public SolitaireItem stackTop ()
    {
        SolitaireItem currentItem = this;
        while (currentItem.itemAbove().HasValue())
        {
            currentItem = currentItem.itemAbove().Value();
        }
        return currentItem;
    }

    public SolitaireItem stackBottom ()
    {
        SolitaireItem currentItem = this;
        while (currentItem.itemBelow().HasValue())
        {
            currentItem = currentItem.itemBelow().Value();
        }
        return currentItem;
    }

    /// <summary>
    /// Walks from this item up to the top, yielding only Card items, this one included.
    /// </summary>
    public IEnumerable<SolitaireItem> EnumerateStack()
    {
        for (SolitaireItem item = this; ; item = item.itemAbove().Value())
        {
            if (item.kind == ItemKind.Card)
                yield return item;
            if (!item.itemAbove().HasValue())
                yield break;
        }
    }
}

/// <summary>
/// A card, or one of the two kinds of ground a stack rests on.
/// </summary>
public enum ItemKind
{
    Card,
    Column,
    Stock,
}

public enum Suit
{
    Spade,
    Cup,
    Diamond,
    Club,
}
