using System;
using System.Collections.Generic;

/// <summary>
/// The canvas's frame: the geometry queued so far, the draw commands over it, and the state new
/// geometry is drawn with.
/// </summary>
public sealed class CanvasState
{
	public ShaderProgram TextShader;

	public Mesh Mesh;

	public DrawState Current = new DrawState();

	public List<DrawCommand> Commands = new List<DrawCommand>();

	public List<MeshVertex> Vertices = new List<MeshVertex>();

	public List<ushort> Indices = new List<ushort>();

	public int BatchVertexStart;

	public int BatchIndexStart;
}

/// <summary>
/// What a batch of geometry is drawn with.
/// </summary>
public sealed class DrawState
{
	public bool EnableDrawing;

	public bool EnableEvenCoordinateRounding;

	public RenderTarget Target;

	public Matrix4 ProjectionMatrix;

	public Matrix4 ViewMatrix;

	public ShaderProgram Shader;

	/// <summary>
	/// The rectangle drawing is clipped to.
	/// </summary>
	public Bounds2 PerFrameBounds;

	public Texture[] Textures;

	public Sampler[] Samplers;

	public Vector2 TexCoord1;

	public DrawState Copy()
	{
		DrawState copy = (DrawState)MemberwiseClone();
		copy.Textures = (Texture[])Textures.Clone();
		copy.Samplers = (Sampler[])Samplers.Clone();
		return copy;
	}
}

/// <summary>
/// Either a clear of the state's target, or a range of the frame's mesh to draw.
/// </summary>
public sealed class DrawCommand
{
	public DrawState State;

	public Maybe<Color> ClearColor;

	public Mesh Mesh;

	public int VertexStart;

	public int IndexStart;

	public int IndexCount;
}

/// <summary>
/// Puts the saved state back when disposed.
/// </summary>
public sealed class CanvasStateScope : IDisposable
{
	public readonly DrawState State;

	public CanvasStateScope(DrawState state)
	{
		State = state;
	}

	public void Dispose()
	{
		Canvas.RestoreState(this);
	}
}

public enum TextMode : int
{
	Left = 0,
	Center = 1,
	Right = 2,
}

public enum FontVariant : int
{
	Regular = 0,
	Bold = 1,
	Italic = 2,
}

public struct KerningPair : IEquatable<KerningPair>
{
	public readonly char First;

	public readonly char Second;

	public KerningPair(char first, char second)
	{
		First = first;
		Second = second;
	}

	public bool Equals(KerningPair other) => First == other.First && Second == other.Second;
	public override bool Equals(object obj) => obj is KerningPair other && Equals(other);
	public override int GetHashCode() => HashCode.Combine(First, Second);
}

/// <summary>
/// How Canvas.DrawText lays out and draws a string; each With... or Aligned... gives a changed
/// copy.
/// </summary>
public struct TextDrawingOptions
{
	public string Text;
	public Vector2 Position;
	public FontMetrics Font;
	public Color Color;
	public TextMode Alignment;
	public float LineSpacing;
	public float DoubleNewlineSpacing;
	public float WrapWidth;
	public float TruncateWidth;
	public int ShadowOffset;
	public Color ShadowColor;
	public int RenderCharCount;
	public Matrix4? Transform;
	public float AdditionalCharacterSpacing;
	public Color AlternateColor;
	public bool EnableMeasuring;
	public bool EnableDrawing;
	public float HangingIndent;

	public TextDrawingOptions WithText(string text)
	{
		TextDrawingOptions copy = this;
		copy.Text = text;
		return copy;
	}

	public TextDrawingOptions WithPosition(Vector2 position)
	{
		TextDrawingOptions copy = this;
		copy.Position = position;
		return copy;
	}

	public TextDrawingOptions WithAlignment(TextMode alignment)
	{
		TextDrawingOptions copy = this;
		copy.Alignment = alignment;
		return copy;
	}

	public TextDrawingOptions WithTruncateWidth(float width)
	{
		TextDrawingOptions copy = this;
		copy.TruncateWidth = width;
		return copy;
	}

	public TextDrawingOptions WithAdditionalCharacterSpacing(float spacing)
	{
		TextDrawingOptions copy = this;
		copy.AdditionalCharacterSpacing = spacing;
		return copy;
	}

	public TextDrawingOptions WithLineSpacing(float spacing)
	{
		TextDrawingOptions copy = this;
		copy.LineSpacing = spacing;
		return copy;
	}

	public TextDrawingOptions WithTransform(Matrix4 transform)
	{
		TextDrawingOptions copy = this;
		copy.Transform = transform;
		return copy;
	}

	public TextDrawingOptions AlignedCenter()
	{
		return WithAlignment(TextMode.Center);
	}

	public TextDrawingOptions AlignedRight()
	{
		return WithAlignment(TextMode.Right);
	}

	/// <summary>
	/// Moves the text so the middle of its measured height sits at the position.
	/// </summary>
	public TextDrawingOptions AlignedCenterVertically()
	{
		Bounds2 bounds = Measure();
		return WithPosition(new Vector2(Position.X, Position.Y - (bounds.Center.Y - Position.Rounded().Y)));
	}

	public void Draw()
	{
		Canvas.DrawText(this);
	}

	public Bounds2 DrawAndMeasure()
	{
		TextDrawingOptions copy = this;
		copy.EnableMeasuring = true;
		return Canvas.DrawText(copy);
	}

	/// <summary>
	/// The bounds the text would take, drawing nothing.
	/// </summary>
	public Bounds2 Measure()
	{
		TextDrawingOptions copy = this;
		copy.EnableMeasuring = true;
		copy.EnableDrawing = false;
		return Canvas.DrawText(copy);
	}
}
