/*
 * Cdecl bindings into the native Renderer_D3D11 library, covering texture compression to BC3 and
 * GPU timestamp queries. A timing measurement brackets work with queries, then reads the raw tick
 * values and the frequency from the disjoint query. It converts a tick difference into time, for
 * example 2,000,000 ticks at 1,000,000,000 per second is 2 milliseconds.
 */
using System;
using System.Runtime.InteropServices;
using _ = Foundation._;

public static class TextureCompressorNative
{
    /// <summary>
    /// BC3 stores each 4x4 pixel block in 16 bytes, so a 256x256 image of 262,144 RGBA bytes
    /// compresses to 65,536 bytes.
    /// </summary>
    [DllImport("Renderer_D3D11", EntryPoint = "CompressRgbaToBC3", CallingConvention = CallingConvention.Cdecl)]
    public static extern void CompressRgbaToBC3(byte[] source, byte[] destination, int width, int height);
}
public static class TimestampQueryNative
{
    [DllImport("Renderer_D3D11", EntryPoint = "CreateTimestampDisjointQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr CreateTimestampDisjointQuery();
    [DllImport("Renderer_D3D11", EntryPoint = "CreateTimestampQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr CreateTimestampQuery();
    [DllImport("Renderer_D3D11", EntryPoint = "BeginQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern void BeginQuery(IntPtr query);
    [DllImport("Renderer_D3D11", EntryPoint = "EndQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern void EndQuery(IntPtr query);
    /// <summary>
    /// The disjoint flag comes back as an int through an out parameter, next to the tick frequency
    /// used to scale raw timestamps.
    /// </summary>
    [DllImport("Renderer_D3D11", EntryPoint = "GetDataFromTimestampDisjointQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetDataFromTimestampDisjointQuery(IntPtr query, out ulong frequency, out int disjoint);
    [DllImport("Renderer_D3D11", EntryPoint = "GetDataFromTimestampQuery", CallingConvention = CallingConvention.Cdecl)]
    public static extern int GetDataFromTimestampQuery(IntPtr query, out ulong timestamp);
}
