// Stand-in for the renderer. The game's OpenGL entry points are named through hidden strings, so
// no GL renderer can be had; these backends take every call, hand back a distinct handle for each
// resource they are asked to make, and draw nothing.
using System;

public class NullRenderBackend : IRenderDevice
{
	private long lastHandle;

	private IntPtr NewHandle()
	{
		return new IntPtr(++lastHandle);
	}

	public bool IsResourceValid(ShaderProgram resource)
	{
		resource.Handle = NewHandle();
		return true;
	}

	public nint ResizeTarget(IntPtr target, int width, int height) => NewHandle();
	public nint CreateTexture(ColorChannels channels, byte[] data, uint width, uint height) => NewHandle();
	public nint CreateDepthBuffer(uint width, uint height) => NewHandle();

	public nint CreateDepthState(uint width, uint height, bool enabled, out IntPtr view)
	{
		view = NewHandle();
		return NewHandle();
	}

	public void CreateMesh(MeshVertex[] vertices, uint vertexCount, ushort[] indices, uint indexCount, out IntPtr vertexBuffer, out IntPtr indexBuffer, out IntPtr layout)
	{
		CreateBufferSet(vertexCount, indexCount, out vertexBuffer, out indexBuffer, out layout);
	}

	public void CreateBufferSet(uint vertexCapacity, uint indexCapacity, out IntPtr vertexBuffer, out IntPtr indexBuffer, out IntPtr layout)
	{
		vertexBuffer = NewHandle();
		indexBuffer = NewHandle();
		layout = NewHandle();
	}

	public virtual void DestroyResources(IntPtr[] resources) { }
	public virtual void BindTextures(Sampler[] textures) { }
	public virtual void ReleaseResource(IntPtr resource) { }
	public virtual void UpdateTextureRegion(IntPtr texture, uint x, uint y, uint width, uint height, byte[] data) { }
	public virtual void SetViewMatrices(ref Matrix4 view, ref Matrix4 projection) { }
	public virtual void SetWireframe(bool enabled) { }
	public virtual void SetTimeParams(float time, ViewportRect parameters) { }
	public virtual void UploadBufferData(IntPtr buffer, byte[] data) { }
	public virtual void SetScissorRect(IntPtr target, int width, int height) { }
	public virtual void BindResource(IntPtr target, IntPtr resource) { }
	public virtual void UnbindResource(IntPtr resource) { }
	public virtual void UpdateMesh(IntPtr vertexBuffer, IntPtr indexBuffer, MeshVertex[] vertices, int vertexCount, ushort[] indices, int indexCount) { }
	public virtual void SetViewportSize(IntPtr target, float width, float height) { }
	public virtual void SetDepthTestEnabled(bool enabled) { }
	public virtual void EndFrame(IntPtr target) { }
	public virtual void SetDepthRange(IntPtr target, float min, float max) { }
	public virtual void SetRenderTarget(IntPtr target) { }
	public virtual void BeginFrame(IntPtr target) { }
	public virtual void CopyBuffer(IntPtr destination, IntPtr source, IntPtr layout) { }
	public virtual void BindBufferSlot(IntPtr target, IntPtr buffer, int slot) { }
	public virtual void SetBlendColor(IntPtr target, Color color) { }
	public virtual void ClearTarget(IntPtr target) { }
	public virtual void SetClearColor(IntPtr target, Color color) { }
	public virtual void SetModelTint(ref Matrix4 transform, Color tint) { }
	public virtual void DrawPrimitives(uint startIndex, uint count, int baseVertex) { }
	public virtual void SetRenderState(BlendMode state) { }
}

/// <summary>
/// The backend Presenter.SetBackend picks for every kind but OpenGL; it behaves the same.
/// </summary>
public sealed class GlRenderBackend : NullRenderBackend
{
}
