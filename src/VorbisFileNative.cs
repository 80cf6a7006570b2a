/*
 * Declares cdecl P/Invoke entry points into libvorbisfile, which open, read, seek, query and clear
 * an Ogg Vorbis file through an IntPtr handle. It also allocates unmanaged memory and defines a
 * struct that mirrors the native stream info so that ov_info's result can be marshalled.
 */
using System;
public static class VorbisFileNative {
	/// <summary>
	/// Releases the decoder state that the handle points to. The native memory behind the IntPtr
	/// stays the caller's to free.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_clear", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern int ov_clear(IntPtr file);
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_fopen", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern int ov_fopen(string path, IntPtr file);
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_streams", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern int ov_streams(IntPtr file);
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_info", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern IntPtr ov_info(IntPtr file, int link);
	/// <summary>
	/// The bigEndian, wordSize and signed ints select the PCM sample layout written into the
	/// buffer, and bitstream receives the index of the logical stream just read.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_read", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern unsafe int ov_read(IntPtr file, byte* buffer, int length, int bigEndian, int wordSize, int signed, out int bitstream);
	[System.Runtime.InteropServices.DllImport("libvorbisfile.dll", EntryPoint = "ov_time_seek", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	public static extern int ov_time_seek(IntPtr file, double seconds);
	/// <summary>
	/// Returns 4096 bytes of uninitialised unmanaged memory. The caller owns the block and must
	/// release it with Marshal.FreeHGlobal.
	/// </summary>
	public static IntPtr AllocBuffer() {
		return System.Runtime.InteropServices.Marshal.AllocHGlobal(1024 * 4);
	}
	/// <summary>
	/// The field order mirrors the native vorbis_info struct that ov_info points to; its longs are
	/// CLong, the native long's size on each platform.
	/// </summary>
	public struct VorbisInfo {
		public int Version;
		public int Channels;
		/// <summary>
		/// CLong is 32 bits on Windows and 64 bits on most Unix platforms, so the field offsets
		/// from here on differ by platform.
		/// </summary>
		public System.Runtime.InteropServices.CLong Rate;
		public System.Runtime.InteropServices.CLong BitrateUpper;
		public System.Runtime.InteropServices.CLong BitrateNominal;
		public System.Runtime.InteropServices.CLong BitrateLower;
		public System.Runtime.InteropServices.CLong BitrateWindow;
		public IntPtr CodecSetup;
	}
}
