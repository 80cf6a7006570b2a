/*
 * Reads and writes PCM WAVE files. Load walks the RIFF chunks, skipping any before fmt and between
 * fmt and data, and checks the format fields against each other. It accepts only 16-bit mono or
 * stereo PCM at AudioBatchFactory.SampleRate, throwing DebugAbortException otherwise, and keeps
 * the raw data bytes. Save writes a fixed 44-byte header for 16-bit stereo followed by the
 * samples.
 */
using System.Text;
using System.IO;
using System;

public sealed class WaveFile {
    public uint Channels;
    public uint SampleRate;
    public uint BitsPerSample;
    public byte[] Data;
    public int GetFrameCount() {
        // Bytes per frame; e.g. stereo 16-bit is 2 * 2 = 4, so 4000 data bytes make 1000 frames.
        int byteRate = (int)(this.Channels * (this.BitsPerSample / 8));
        return this.Data.Length / byteRate;
    }
    public float GetDurationSeconds() {
        // e.g. 48000 frames at 48000 Hz give 1 second.
        return this.GetFrameCount() / (float)this.SampleRate;
    }
    public void PrintInfo(string pref) {
        // Any channel count other than 1 prints as STEREO.
        Console.WriteLine("{0}: {1} {2} bit PCM, {3} Hz, {4} samples => {5}s", pref, this.Channels == 1 ? "MONO" : "STEREO", this.BitsPerSample, this.SampleRate, this.GetFrameCount(), this.GetDurationSeconds());
    }
    public static WaveFile Load(string fn) {
        WaveFile a = new WaveFile();
        using (FileStream fileStream = new FileStream(fn, FileMode.Open, FileAccess.Read)) {
            using (BinaryReader r = new BinaryReader(fileStream)) {
                Check(Encoding.ASCII.GetString(r.ReadBytes(4)) == "RIFF", "File not in RIFF format");
                // The RIFF size is read and ignored.
                r.ReadUInt32();
                Check(Encoding.ASCII.GetString(r.ReadBytes(4)) == "WAVE", "File not in WAVE format");
                // Each skipped chunk is a 4-byte id and a 4-byte little-endian size, followed by
                // that many bytes.
                while (Encoding.ASCII.GetString(r.ReadBytes(4)) != "fmt ") {
                    uint skipCount = r.ReadUInt32();
                    r.ReadBytes((int) skipCount);
                }
                // Only a 16-byte fmt body is accepted, so extended fmt chunks fail here.
                Check(r.ReadUInt32() == 16, "Unsupported fmt chunk size");
                Check(r.ReadUInt16() == 1, "Non-PCM audio, or unknown chunk ordering/size");
                a.Channels = r.ReadUInt16();
                Check(a.Channels >= 1 && a.Channels <= 2, "Bad number of channels: " + a.Channels);
                a.SampleRate = r.ReadUInt32();
                uint byteRate = r.ReadUInt32();
                ushort blockAlign = r.ReadUInt16();
                a.BitsPerSample = r.ReadUInt16();
                // e.g. 44100 Hz stereo 16-bit must give a byte rate of 176400 and a block align of
                // 4.
                Check(byteRate == a.SampleRate * a.Channels * (a.BitsPerSample / 8), "Corrupt fmt chunk");
                Check(blockAlign == a.Channels * (a.BitsPerSample / 8), "Corrupt fmt chunk");
                // The sample rate must equal AudioBatchFactory.SampleRate; there is no resampling.
                if ((long) a.SampleRate != AudioBatchFactory.SampleRate) {
                    throw new DebugAbortException("Unsupported sample rate " + a.SampleRate);
                }
                if (a.BitsPerSample != 16) {
                    throw new DebugAbortException("Unsupported bits/sample " + a.BitsPerSample);
                }
                while (Encoding.ASCII.GetString(r.ReadBytes(4)) != "data") {
                    uint skipCount = r.ReadUInt32();
                    r.ReadBytes((int) skipCount);
                }
                uint dataHeaderBytes = r.ReadUInt32();
                // Data keeps the interleaved little-endian samples exactly as stored.
                a.Data = r.ReadBytes((int) dataHeaderBytes);
            }
        }
        return a;
    }
    public static void Save(string fn, int sampleRate, short[] data) {
        // Samples are interleaved left and right, so an odd count can't form whole stereo frames.
        if (data.Length % 2 != 0) {
            throw new DebugAbortException("Возьми своё \"устал\"");
        }
        using (BinaryWriter f = new BinaryWriter(new FileStream(fn, FileMode.Create, FileAccess.Write), Encoding.ASCII)) {
            int dataHeaderBytes = data.Length * 2;
            // 36 is the 4-byte WAVE id plus the 8-byte fmt header, the 16-byte fmt body and the
            // 8-byte data header; e.g. 1000 samples give 2000 data bytes and 2036.
            int chunk0Bytes = 36 + dataHeaderBytes;
            f.Write(FourCC("RIFF"));
            f.Write(chunk0Bytes);
            f.Write(FourCC("WAVE"));
            short audioFormat = 1;
            short channels = 2;
            short bitsPerSample = 16;
            // e.g. 44100 Hz gives 44100 * 2 * 16 / 8 = 176400.
            int byteRate = sampleRate * channels * bitsPerSample / 8;
            short blockAlign = (short) (channels * bitsPerSample / 8);
            f.Write(FourCC("fmt "));
            f.Write(16);
            f.Write(audioFormat);
            f.Write(channels);
            f.Write(sampleRate);
            f.Write(byteRate);
            f.Write(blockAlign);
            f.Write(bitsPerSample);
            f.Write(FourCC("data"));
            f.Write(dataHeaderBytes);
            foreach (short x in data) {
                f.Write(x);
            }
        }
    }
    static byte[] FourCC(string fourCC) {
        return Encoding.ASCII.GetBytes(fourCC);
    }
    static void Check(bool b, string msg) {
        if (!b) {
            throw new DebugAbortException(msg);
        }
    }
}
