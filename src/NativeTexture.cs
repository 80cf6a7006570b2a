/*
 * Pairs a native handle with a Texture; both are fixed at construction.
 */
using System;

public sealed class NativeTexture {
    public readonly IntPtr Handle;
    public readonly Texture Image;
    public NativeTexture(IntPtr handle, Texture tex) {
        this.Handle = handle;
        this.Image = tex;
    }
}
