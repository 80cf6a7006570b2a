public sealed partial class TransitionClock : System.IEquatable<TransitionClock> {
    /// <summary>
    /// Each payload struct is built fresh from the fields of this object each time it is read, and
    /// it carries only the fields that belong to its variant.
    /// </summary>
    public struct PostPopPayload { // PostPop
        public readonly Screen Screen;
        public PostPopPayload(Screen screen) {
            Screen = screen;
        }
    }
    
    public struct PushPayload { // Push
        public readonly Screen Screen;
        public PushPayload(Screen screen) {
            Screen = screen;
        }
    }
    
    public struct PrePushPayload { // PrePush
        public readonly Screen Screen;
        public readonly IScreen Instance;
        public readonly Maybe<Screen> Previous;
        public PrePushPayload(Screen screen, IScreen instance, Maybe<Screen> previous) {
            Screen = screen;
            Instance = instance;
            Previous = previous;
        }
    }
    
    public struct PopPayload { // Pop
        public readonly int PopCount;
        public readonly Screen Screen;
        public readonly Maybe<Screen> Previous;
        public PopPayload(int popCount, Screen screen, Maybe<Screen> previous) {
            PopCount = popCount;
            Screen = screen;
            Previous = previous;
        }
    }
    
    /// <summary>
    /// Each factory sets only the fields its variant uses. The rest keep their defaults, and Equals
    /// never looks at them for that variant.
    /// </summary>
    public static TransitionClock CreateNone() {
        return new TransitionClock(StackChangeKind.None);
    }
    
    public static TransitionClock CreatePrePush(Screen screen, IScreen instance, Maybe<Screen> previous) {
        return new TransitionClock(StackChangeKind.PrePush) {
            screen = screen,
            instance = instance,
            previous = previous
        };
    }
    
    public static TransitionClock CreatePush(Screen screen) {
        return new TransitionClock(StackChangeKind.Push) {
            screen = screen
        };
    }
    
    public static TransitionClock CreatePop(int popCount, Screen screen, Maybe<Screen> previous) {
        return new TransitionClock(StackChangeKind.Pop) {
            popCount = popCount,
            screen = screen,
            previous = previous
        };
    }
    
    public static TransitionClock CreatePostPop(Screen screen) {
        return new TransitionClock(StackChangeKind.PostPop) {
            screen = screen
        };
    }
    
    private enum StackChangeKind {
        None = 0, PrePush = 1, Push = 2, Pop = 3, PostPop = 4,
    }
    /// <summary>
    /// kind is readonly and the other fields are set only in the factory initializers, so a value
    /// does not change after creation.
    /// </summary>
    private readonly StackChangeKind kind;
    private Screen screen;
    private IScreen instance;
    private Maybe<Screen> previous;
    private int popCount;
    
    private TransitionClock(StackChangeKind kind) {
        this.kind = kind;
    }
    
    public bool IsNone() {
        return kind == StackChangeKind.None;
    }

    public bool IsPrePush() {
        return kind == StackChangeKind.PrePush;
    }

    public bool IsPush() {
        return kind == StackChangeKind.Push;
    }

    public bool IsPop() {
        return kind == StackChangeKind.Pop;
    }

    public bool IsPostPop() {
        return kind == StackChangeKind.PostPop;
    }

    /// <summary>
    /// Each As method aborts unless kind matches its own variant, so call the matching Is method
    /// first.
    /// </summary>
    public NonePayload AsNone() {
        if (kind != StackChangeKind.None) {
            throw new DebugAbortException("E2886: Cannot get data - invalid variant: 'None'");
        }
        return new NonePayload();
    }

    public PrePushPayload AsPrePush() {
        if (kind != StackChangeKind.PrePush) {
            throw new DebugAbortException("E2886: Cannot get data - invalid variant: 'None'");
        }
        return new PrePushPayload(screen, instance, previous);
    }

    public PushPayload AsPush() {
        if (kind != StackChangeKind.Push) {
            throw new DebugAbortException("E2886: Cannot get data - invalid variant: 'None'");
        }
        return new PushPayload(screen);
    }

    public PopPayload AsPop() {
        if (kind != StackChangeKind.Pop) {
            throw new DebugAbortException("E2886: Cannot get data - invalid variant: 'None'");
        }
        return new PopPayload(popCount, screen, previous);
    }

    public PostPopPayload AsPostPop() {
        if (kind != StackChangeKind.PostPop) {
            throw new DebugAbortException("E2886: Cannot get data - invalid variant: 'None'");
        }
        return new PostPopPayload(screen);
    }

    /// <summary>
    /// Each On method runs its action only for the matching variant and otherwise does nothing.
    /// </summary>
    public void OnNone(System.Action<NonePayload> action) {
        if (kind == StackChangeKind.None) {
            action((new NonePayload()));
        }
    }

    public void OnPrePush(System.Action<PrePushPayload> action) {
        if (kind == StackChangeKind.PrePush) {
            action(new PrePushPayload(screen, instance, previous));
        }
    }

    public void OnPush(System.Action<PushPayload> action) {
        if (kind == StackChangeKind.Push) {
            action(new PushPayload(screen));
        }
    }

    public void OnPop(System.Action<PopPayload> action) {
        if (kind == StackChangeKind.Pop) {
            action(new PopPayload(popCount, screen, previous));
        }
    }

    public void OnPostPop(System.Action<PostPopPayload> action) {
        if (kind == StackChangeKind.PostPop) {
            action(new PostPopPayload(screen));
        }
    }

    public void Dispatch(System.Action<NonePayload> onNone, System.Action<PrePushPayload> onPrePush, System.Action<PushPayload> onPush, System.Action<PopPayload> onPop, System.Action<PostPopPayload> onPostPop) {
        // Exactly one handler is invoked, so the handlers for the other variants may be null.
        switch (kind) {
            case StackChangeKind.None:
                onNone(new NonePayload());
                break;
            case StackChangeKind.PrePush:
                onPrePush(new PrePushPayload(screen, instance, previous));
                break;
            case StackChangeKind.Push:
                onPush(new PushPayload(screen));
                break;
            case StackChangeKind.Pop:
                onPop(new PopPayload(popCount, screen, previous));
                break;
            case StackChangeKind.PostPop:
                onPostPop(new PostPopPayload(screen));
                break;
        }
    }

    public T Select<T>(System.Func<NonePayload, T> onNone, System.Func<PrePushPayload, T> onPrePush, System.Func<PushPayload, T> onPush, System.Func<PopPayload, T> onPop, System.Func<PostPopPayload, T> onPostPop) {
        switch (kind) {
            case StackChangeKind.None:
                return onNone((new NonePayload()));
            case StackChangeKind.PrePush:
                return onPrePush(new PrePushPayload(screen, instance, previous));
            case StackChangeKind.Push:
                return onPush(new PushPayload(screen));
            case StackChangeKind.Pop:
                return onPop(new PopPayload(popCount, screen, previous));
            case StackChangeKind.PostPop:
                return onPostPop(new PostPopPayload(screen));
        }
        // This line is reached only when kind is outside the enum's named values. In that case
        // AsNone aborts, because kind is not None.
        return onNone(AsNone());
    }
    /**
     * Print this value as an English string.
     */
    private string Describe() {
        // The variant name is followed by kind and the variant's fields. For example, a Push
        // prints as Push(Push, <screen>).
        switch (kind) {
            case StackChangeKind.None:
                return "None" + "(" + kind + ")";
            case StackChangeKind.PrePush:
                return "PrePush" + "(" + kind + ", " + screen + ", " + instance + ", " + previous + ")";
            case StackChangeKind.Push:
                return "Push" + "(" + kind + ", " + screen + ")";
            case StackChangeKind.Pop:
                return "Pop" + "(" + kind + ", " + popCount + ", " + screen + ", " + previous + ")";
            case StackChangeKind.PostPop:
                return "PostPop" + "(" + kind + ", " + screen + ")";
            default:
                throw new DebugAbortException("E2829: Unrecognized specification.EntryPointChange variant: " + kind);
        }
    }
    
    public override string ToString() {
        return Describe();
    }
    
    public override int GetHashCode() {
        // Only kind and popCount are hashed. popCount is set only by CreatePop, so equal values
        // always hash alike. For example, a Pop with popCount 2 gives 3 times 397, which is 1191,
        // XOR 2, which is 1189.
        return ((int)kind * 397) ^ popCount;
    }
    
    public override bool Equals(object obj) {
        var other = obj as TransitionClock;
        if ((object)other == null) {
            return false;
        }
        return Equals(other);
    }

    public bool Equals(TransitionClock other) {
        if ((object)other == null) return false;
        // Values of different variants are never equal. Within a variant, only that variant's
        // fields are compared.
        if (kind != other.kind) return false;
        switch (kind) {
            case StackChangeKind.None:
                return true;
            case StackChangeKind.PrePush:
                // screen is compared by reference, while instance and previous use their own
                // inequality operators.
                if ((object)screen != (object)other.screen) return false;
                if (instance != other.instance) return false;
                if (previous != other.previous) return false;
                return true;
            case StackChangeKind.Push:
                if ((object)screen != (object)other.screen) return false;
                return true;
            case StackChangeKind.Pop:
                if (popCount != other.popCount) return false;
                if ((object)screen != (object)other.screen) return false;
                if (previous != other.previous) return false;
                return true;
            case StackChangeKind.PostPop:
                if ((object)screen != (object)other.screen) return false;
                return true;
            default:
                throw new DebugAbortException("E2829: Unrecognized specification.EntryPointChange variant: " + kind);
        }
    }
    
    /**
     * Overloading operator '=='.
     */
    public static bool operator ==(TransitionClock left, TransitionClock right) {
        // Two nulls are equal, and null never equals a non-null value.
        if ((object)left == null) return (object)right == null;
        return left.Equals(right);
    }
    
    /**
     * Overloading operator '!='.
     */
    public static bool operator !=(TransitionClock left, TransitionClock right) {
        if ((object)left == null) return (object)right != null;
        return !left.Equals(right);
    }
}
