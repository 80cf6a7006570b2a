/*
 * Keeps a one-to-one mapping in two dictionaries, forward from first to second values and backward
 * from second to first, so either side can be looked up directly. Add writes both dictionaries,
 * the lookups return a Maybe, and enumeration walks the forward pairs only.
 */
using System.Collections.Generic;

public sealed class BidirectionalMap<T0, T1> : IEnumerable<KeyValuePair<T0, T1>> {
    Dictionary<T0, T1> forward = new Dictionary<T0, T1>();
    /// <summary>
    /// Mirror of forward; Add updates it alongside forward for every pair it stores.
    /// </summary>
    Dictionary<T1, T0> backward = new Dictionary<T1, T0>();

    /// <summary>
    /// Indexer assignment overwrites. Re-adding a key with a new partner first unmaps the old
    /// partner in backward.
    /// </summary>
    public void Add(T0 a, T1 b) {
        T1 old;
        if (this.forward.TryGetValue(a, out old))
            this.backward.Remove(old);
        this.forward[a] = b;
        this.backward[b] = a;
    }

    public Maybe<T1> GetSecond(T0 a) {
        return DictionaryLookup.TryGetValue<T0, T1>(this.forward, a);
    }

    public Maybe<T0> GetFirst(T1 b) {
        return DictionaryLookup.TryGetValue<T1, T0>(this.backward, b);
    }

    public IEnumerator<KeyValuePair<T0, T1>> GetEnumerator() {
        return ((IEnumerable<KeyValuePair<T0, T1>>) forward).GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return ((IEnumerable<KeyValuePair<T0, T1>>) forward).GetEnumerator();
    }
}
