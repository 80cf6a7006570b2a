using System;
using System.Collections.Generic;

/// <summary>
/// Presenter's state: the backend and the bindings it last sent, so unchanged ones are not sent
/// again.
/// </summary>
public sealed class GameState
{
	public IRenderDevice Backend;

	/// <summary>
	/// True for the backend that flips render targets.
	/// </summary>
	public bool FlipsRenderTargets;

	public ShaderProgram BoundShader;

	public Texture[] BoundTextures;

	public Sampler[] BoundSamplers;

	public Matrix4 BoundWorldMatrix;

	public Color BoundTint;

	public IntPtr bhv;

	public IntPtr bhw;

	public IntPtr bhx;

	/// <summary>
	/// Every texture LoadTexture has handed out.
	/// </summary>
	public List<Texture> LoadedTextures = new List<Texture>();

	/// <summary>
	/// Every shader program made.
	/// </summary>
	public List<ShaderProgram> ShaderPrograms = new List<ShaderProgram>();
}

/// <summary>
/// The backends Presenter.SetBackend chooses between.
/// </summary>
public enum ScreenKind : int
{
	OpenGL = 0,
}

/// <summary>
/// How drawn pixels are blended with those below.
/// </summary>
public enum BlendMode : int
{
}

/// <summary>
/// A rectangle the backend clips to.
/// </summary>
public struct ViewportRect
{
	public float X;

	public float Y;

	public float Width;

	public float Height;

	public ViewportRect(float x, float y, float width, float height)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
	}
}

public sealed class ShaderProgram
{
	/// <summary>
	/// The backend's handle.
	/// </summary>
	public IntPtr Handle;

	/// <summary>
	/// Where its sources were read from.
	/// </summary>
	public string SourcePath;

	public DateTime LoadTime;

	public string VertexSource;

	public string FragmentSource;
}

/// <summary>
/// How a texture slot samples; null is the backend's default, which clamps.
/// </summary>
public sealed class Sampler
{
	public static readonly Sampler Repeat = new Sampler();
}

/// <summary>
/// A vertex buffer, an index buffer and their layout in the backend. dhr marks a mesh whose
/// contents may be replaced; dhs and dht are its capacities and dhu and dhv the counts in use.
/// </summary>
public sealed class Mesh
{
	public IntPtr dhq;

	public IntPtr dho;

	public IntPtr dhp;

	public bool dhr;

	public int dhs;

	public int dht;

	public int dhu;

	public int dhv;
}

public struct MeshVertex
{
	public Vector3 Position;

	public Vector3 Normal;

	public Vector2 TexCoord;

	/// <summary>
	/// Tells the shader what the vertex belongs to: (-1, 0) for a filled rectangle, (1, 0) for a
	/// glyph.
	/// </summary>
	public Vector2 TexCoord2;

	public PackedColor Color;

	public MeshVertex(Vector3 position, Vector3 normal, Vector2 texCoord, Vector2 texCoord2, PackedColor color)
	{
		Position = position;
		Normal = normal;
		TexCoord = texCoord;
		TexCoord2 = texCoord2;
		Color = color;
	}
}

/// <summary>
/// An offscreen target: the backend's handle and the texture it draws into.
/// </summary>
public sealed class OffscreenTarget
{
	public IntPtr Handle;

	public Texture ColorTexture;
}
