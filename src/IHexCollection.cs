/*
 * An enumerable set of hexes that reports its count and answers membership.
 */
using System.Collections.Generic;
using Foundation;
using _ = Foundation._;

public interface IHexCollection : IEnumerable<Hex>
{
    int GetCount();
    bool Contains(Hex hex);
}
