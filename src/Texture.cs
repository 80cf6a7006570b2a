using System;
using KomponentIII;

/// <summary>
/// A texture in the backend. Size is how large it draws, in world units; PixelSize is its size in
/// pixels.
/// </summary>
public sealed class Texture
{
	public Vector2 Size;

	public Index2 PixelSize;

	public IntPtr Handle;

	/// <summary>
	/// True for a canvas texture, whose pixels may be written.
	/// </summary>
	public bool IsCanvas;

	public ColorChannels Channels;

	/// <summary>
	/// True for the texture an offscreen target draws into.
	/// </summary>
	public bool IsTargetTexture;

	/// <summary>
	/// The path it loads from, with no extension.
	/// </summary>
	public Maybe<string> SourcePath;

	/// <summary>
	/// When it was loaded.
	/// </summary>
	public DateTime LoadTime;

	/// <summary>
	/// Marks the texture the canvas binds when nothing else is bound.
	/// </summary>
	public bool IsPlaceholder;

	/// <summary>
	/// The pixels where the stretched middle of a nine-slice drawing starts and ends.
	/// </summary>
	public Range2 NineSlice;

	public float GetWidth()
	{
		return Size.X;
	}

	public float GetHeight()
	{
		return Size.Y;
	}
}

/// <summary>
/// Pixels in memory, the bottom row first, one or four bytes each.
/// </summary>
public sealed class PixelBuffer
{
	public readonly ColorChannels Channels;

	public readonly byte[] Data;

	private readonly int width;

	private readonly int height;

	public PixelBuffer(ColorChannels channels, int width, int height, byte[] data)
	{
		Channels = channels;
		this.width = width;
		this.height = height;
		Data = data;
	}

	public int GetWidth()
	{
		return width;
	}

	public int GetHeight()
	{
		return height;
	}

	/// <summary>
	/// y counts from the bottom row. A one-channel pixel reads as grey.
	/// </summary>
	public PackedColor GetPixel(int x, int y)
	{
		int bytes = Utility.BytesPerPixel(Channels);
		int i = (y * width + x) * bytes;
		if (bytes == 1)
		{
			return new PackedColor { R = Data[i], G = Data[i], B = Data[i], A = 255 };
		}
		return new PackedColor { R = Data[i], G = Data[i + 1], B = Data[i + 2], A = Data[i + 3] };
	}
}

public enum LoadOptions : int
{
	None = 0,
}

/// <summary>
/// Reads PNG files from the content folder into pixels and textures.
/// </summary>
public static class TextureLoader
{
	/// <summary>
	/// Reads Content/path.png as RGBA.
	/// </summary>
	public static PixelBuffer LoadPixels(string path)
	{
		return Read(System.IO.Path.Combine(Palette2.ContentDirectory, path + ".png"), ColorChannels.RGBA);
	}

	/// <summary>
	/// Fills a texture from LoadTexture with its image from Content/Objects, then calls done.
	/// </summary>
	public static void Upload(Texture texture, LoadOptions options, Action done)
	{
		PixelBuffer pixels = Read(System.IO.Path.Combine(Palette2.ContentDirectory, "Objects", texture.SourcePath.Value() + ".png"), texture.Channels);
		Texture uploaded = Presenter.CreateTextureFromPixels(pixels);
		texture.PixelSize = uploaded.PixelSize;
		texture.Size = uploaded.Size;
		texture.Handle = uploaded.Handle;
		texture.LoadTime = DateTime.UtcNow;
		done();
	}

	private static PixelBuffer Read(string file, ColorChannels channels)
	{
		StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(System.IO.File.ReadAllBytes(file), channels == ColorChannels.R ? StbImageSharp.ColorComponents.Grey : StbImageSharp.ColorComponents.RedGreenBlueAlpha);
		int rowBytes = image.Width * Utility.BytesPerPixel(channels);
		byte[] data = new byte[image.Data.Length];
		for (int y = 0; y < image.Height; y++)
		{
			Array.Copy(image.Data, y * rowBytes, data, (image.Height - 1 - y) * rowBytes, rowBytes);
		}
		return new PixelBuffer(channels, image.Width, image.Height, data);
	}
}
