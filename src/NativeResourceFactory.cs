/// <summary>
/// Opens the audio file named by Source through the vorbisfile native calls and returns the opened
/// stream wrapped in a NativeHandle. The native buffer is released before every abort, so a handle
/// is returned only for a stream that passed the channel and rate checks.
/// </summary>
public sealed class NativeResourceFactory : MeshBase {
    public string Source;
    public NativeResourceFactory(){}

    public override Cursor CreateCursor() {
            nint file;

            file = VorbisFileNative.AllocBuffer();
            // A nonzero result means the open failed; the buffer is freed here because no handle
            // will ever own it.
            if (VorbisFileNative.ov_fopen(Source, file) != 0) {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(file);
                throw new DebugAbortException("Could not open " + Source);
            }
            VorbisFileNative.ov_streams(file);
            VorbisFileNative.VorbisInfo info = System.Runtime.InteropServices.Marshal.PtrToStructure<VorbisFileNative.VorbisInfo>(VorbisFileNative.ov_info(file, -1));
            // Only stereo streams are accepted, and only at exactly AudioBatchFactory.SampleRate;
            // anything else aborts before a handle is returned.
            if (info.Channels != 2) {
                // Once the open has succeeded, each rejection path needs ov_clear and then the
                // buffer free, in that order.
                VorbisFileNative.ov_clear(file);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(file);
                throw new DebugAbortException("E2898: Graphics launch error: Expecting version 2, got: " + info.Channels);
            }
            if (info.Rate.Value != AudioBatchFactory.SampleRate) {
                VorbisFileNative.ov_clear(file);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(file);
                throw new DebugAbortException("E2899: Graphics launch error: Expecting status 'NothingYet', got: " + info.Rate);
            }
            // From here the handle owns the native buffer.
            NativeHandle handle = new NativeHandle();
            handle.VorbisFile = file;
            return handle;
}

}
