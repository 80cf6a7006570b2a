/*
 * A renderer contract in which every GPU object is an opaque pointer-sized handle that the device
 * creates, binds, updates and releases, so callers never touch native types. Textures take a
 * channel layout choice, meshes take vertex arrays with ushort index lists, and draws take index
 * ranges. The file also defines a separate tool interface with hover, highlight and confirm or
 * cancel actions.
 */
using System;
using System.Runtime.InteropServices;
using Foundation;
using _ = Foundation._;

/// <summary>
/// Selects between a single-channel texture and a four-channel one when data is uploaded.
/// </summary>
public enum ColorChannels : int
{
    R = 1,
    RGBA = 2,
}
public interface IRenderDevice
{
    bool IsResourceValid(ShaderProgram resource);
    nint ResizeTarget(IntPtr target, int width, int height);
    void DestroyResources(IntPtr[] resources);
    void BindTextures(Sampler[] textures);
    void ReleaseResource(IntPtr resource);
    nint CreateTexture(ColorChannels channels, byte[] data, uint width, uint height);
    nint CreateDepthBuffer(uint width, uint height);
    void UpdateTextureRegion(IntPtr texture, uint x, uint y, uint width, uint height, byte[] data);
    /// <summary>
    /// Both matrices go by ref, so the structs are passed by reference rather than copied into the
    /// call.
    /// </summary>
    void SetViewMatrices(ref Matrix4 view, ref Matrix4 projection);
    void SetWireframe(bool enabled);
    void SetTimeParams(float time, ViewportRect parameters);
    void UploadBufferData(IntPtr buffer, byte[] data);
    nint CreateDepthState(uint width, uint height, bool enabled, out IntPtr view);
    void SetScissorRect(IntPtr target, int width, int height);
    void BindResource(IntPtr target, IntPtr resource);
    void UnbindResource(IntPtr resource);
    /// <summary>
    /// Indices are ushort, so each index value in one mesh lies between 0 and 65535; the counts are
    /// passed separately from the arrays.
    /// </summary>
    void CreateMesh(MeshVertex[] vertices, uint vertexCount, ushort[] indices, uint indexCount, out IntPtr vertexBuffer, out IntPtr indexBuffer, out IntPtr layout);
    void CreateBufferSet(uint vertexCapacity, uint indexCapacity, out IntPtr vertexBuffer, out IntPtr indexBuffer, out IntPtr layout);
    void UpdateMesh(IntPtr vertexBuffer, IntPtr indexBuffer, MeshVertex[] vertices, int vertexCount, ushort[] indices, int indexCount);
    void SetViewportSize(IntPtr target, float width, float height);
    void SetDepthTestEnabled(bool enabled);
    void EndFrame(IntPtr target);
    void SetDepthRange(IntPtr target, float min, float max);
    void SetRenderTarget(IntPtr target);
    void BeginFrame(IntPtr target);
    void CopyBuffer(IntPtr destination, IntPtr source, IntPtr layout);
    void BindBufferSlot(IntPtr target, IntPtr buffer, int slot);
    void SetBlendColor(IntPtr target, Color color);
    void ClearTarget(IntPtr target);
    void SetClearColor(IntPtr target, Color color);
    void SetModelTint(ref Matrix4 transform, Color tint);
    /// <summary>
    /// The int baseVertex is signed while the start index and count are unsigned.
    /// </summary>
    void DrawPrimitives(uint startIndex, uint count, int baseVertex);
    void SetRenderState(BlendMode state);
}
/// <summary>
/// Exposes the hovered grid cell as an Index2 and the tool's position as a Vector2.
/// </summary>
public interface IInteractiveTool
{
    bool IsActive();
    Vector2 GetPosition();
    void Refresh();
    void Confirm();
    void Cancel();
    Index2 GetHoveredCell();
    void SetHighlight(Color color);
}
