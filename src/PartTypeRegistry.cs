/*
 * Keeps one PartDefinition per PartTypeID in a 256-slot array indexed by the ID's integer value.
 * InitializeDefaults replaces the array and registers the built-in types. Get then fetches a
 * definition by ID, and AllTypeIds yields the registered IDs in ascending slot order.
 */
using System.Collections.Generic;

public static class PartTypeRegistry {
    public static PartDefinition[] Definitions = new PartDefinition[256];

    private static PartDefinition Register(PartDefinition a) {
        // ID zero is rejected, so slot 0 always stays empty.
        if ((int)a.id == 0) {
            throw new DebugAbortException(StringTable.dab(-320489018));
        }
        // A duplicate ID aborts instead of overwriting the earlier definition.
        if (Definitions[(int)a.id] != null) {
            throw new DebugAbortException(StringTable.dab(-320488985));
        }
        Definitions[(int)a.id] = a;
        return a;
    }
    public static PartDefinition Get(this PartTypeID a) {
        PartDefinition b = Definitions[(int)a];
        if (b == null) {
            throw new DebugAbortException(StringTable.dab(-320489472));
        }
        return b;
    }
    public static IEnumerable<PartTypeID> AllTypeIds() {
        foreach (PartDefinition definition in Definitions) {
            if (definition != null) {
                yield return definition.id;
            }
        }
    }
    public static void InitializeDefaults() {
        // A fresh array lets InitializeDefaults run again without tripping the duplicate check.
        Definitions = new PartDefinition[256];
        Register(new PartDefinition() {
            id = PartTypeID.Input
        });
        Register(new PartDefinition() {
            id = PartTypeID.Beam
        });
    }
}
