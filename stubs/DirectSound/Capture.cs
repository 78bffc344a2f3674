// Stand-in for the capture part of Managed DirectX's Microsoft.DirectX.DirectSound: devices,
// Capture, CaptureBuffer and WaveFormat. The capture buffer is a ring of BufferBytes bytes that
// the sound card (see SoundCards) fills in real time at the rate of the buffer's format while it
// is capturing.
using System;
using System.Collections;
using System.Diagnostics;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag { Pcm = 1 }

    public enum LockFlag { FromWriteCursor = 1 }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag { get; set; }
        public short Channels { get; set; }
        public int SamplesPerSecond { get; set; }
        public int AverageBytesPerSecond { get; set; }
        public short BlockAlign { get; set; }
        public short BitsPerSample { get; set; }
    }

    public struct DeviceInformation
    {
        public DeviceInformation(string description, Guid driverGuid) : this()
        {
            Description = description;
            DriverGuid = driverGuid;
        }

        public string Description { get; set; }
        public Guid DriverGuid { get; set; }
    }

    /// <summary>The capture devices present when it is created.</summary>
    public class CaptureDevicesCollection
    {
        private readonly ArrayList devices = new ArrayList();

        public CaptureDevicesCollection()
        {
            foreach (SoundCards.Card c in SoundCards.All())
                devices.Add(c.Info);
        }

        public int Count { get { return devices.Count; } }

        public DeviceInformation this[int index] { get { return (DeviceInformation)devices[index]; } }
    }

    public class Capture
    {
        internal readonly SoundCards.Card Card;

        /// <summary>Guid.Empty opens the default (first) device.</summary>
        public Capture(Guid driverGuid)
        {
            Card = SoundCards.Find(driverGuid);
        }
    }

    public class CaptureBufferDescription
    {
        public WaveFormat Format { get; set; }
        public int BufferBytes { get; set; }
    }

    public class CaptureBuffer : IDisposable
    {
        private readonly SoundCards.Card card;
        private readonly WaveFormat format;
        private readonly int frames;          // frames the ring holds
        private readonly Stopwatch clock = new Stopwatch();
        private long framesBefore;            // frames captured before the last Start

        public CaptureBuffer(CaptureBufferDescription desc, Capture capture)
        {
            format = desc.Format;
            if (format.FormatTag != WaveFormatTag.Pcm || format.BitsPerSample != 16 || format.Channels < 1 || format.SamplesPerSecond <= 0)
                throw new ArgumentException("Only 16-bit PCM capture is supported");
            if (desc.BufferBytes <= 0 || desc.BufferBytes % format.BlockAlign != 0)
                throw new ArgumentException("BufferBytes must be a positive multiple of BlockAlign");
            card = capture.Card;
            frames = desc.BufferBytes / format.BlockAlign;
        }

        public bool Capturing { get { return clock.IsRunning; } }

        /// <summary>The ring is always filled round and round (looping).</summary>
        public void Start(bool looping)
        {
            clock.Start();
        }

        public void Stop()
        {
            framesBefore = CapturedFrames();
            clock.Reset();
        }

        /// <summary>Frames written into the ring since the buffer was made.</summary>
        private long CapturedFrames()
        {
            return framesBefore + clock.ElapsedTicks * format.SamplesPerSecond / Stopwatch.Frequency;
        }

        /// <summary>
        /// Reads as many values of returnedDataType as the ranks give, starting at offset, or at
        /// offset past the write cursor with LockFlag.FromWriteCursor, wrapping round the ring.
        /// </summary>
        public Array Read(int offset, Type returnedDataType, LockFlag flag, params int[] ranks)
        {
            Array result = Array.CreateInstance(returnedDataType, ranks);
            int bytes = System.Runtime.InteropServices.Marshal.SizeOf(returnedDataType) * result.Length;
            int ringBytes = frames * format.BlockAlign;

            long written = CapturedFrames();
            int start = offset;
            if ((flag & LockFlag.FromWriteCursor) != 0)
                start += (int)(written % frames) * format.BlockAlign;

            byte[] raw = new byte[bytes];
            for (int i = 0; i < bytes; i += 2)
            {
                int pos = (start + i) % ringBytes;
                int slot = pos / format.BlockAlign;
                int ch = (pos % format.BlockAlign) / 2;
                // The newest frame written into this slot of the ring; slots not yet written hold 0.
                long frame = written - 1 - ((written - 1 - slot) % frames + frames) % frames;
                short s = frame >= 0 && frame < written ? card.Sample(frame, format.SamplesPerSecond, ch) : (short)0;
                raw[i] = (byte)s;
                if (i + 1 < bytes) raw[i + 1] = (byte)(s >> 8);
            }
            Buffer.BlockCopy(raw, 0, result, 0, bytes);
            return result;
        }

        public void Dispose()
        {
            clock.Reset();
        }
    }
}
