// Stand-in for the sound cards that Managed DirectX (Microsoft.DirectX.DirectSound) enumerates.
// A sound card here is a list of 16-bit samples that it "hears" in a loop at the rate the capture
// buffer asks for. Cards come from WAV files named in the environment variable
// DIRECTSOUND_CAPTURE (paths separated by Path.PathSeparator; the description is the file name) or
// are added by a test with SoundCards.Add before the devices are enumerated.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.DirectX.DirectSound
{
    public static class SoundCards
    {
        private const string EnvironmentVariable = "DIRECTSOUND_CAPTURE";

        internal class Card
        {
            public DeviceInformation Info;
            public short[] Samples;   // interleaved frames
            public int Channels;
            public int SamplesPerSecond;

            /// <summary>Sample of channel ch at the given time, the samples repeating.</summary>
            public short Sample(long frameAtRate, int rate, int ch)
            {
                int frames = Samples.Length / Channels;
                if (frames == 0) return 0;
                long f = (frameAtRate * SamplesPerSecond / rate) % frames;
                return Samples[f * Channels + Math.Min(ch, Channels - 1)];
            }
        }

        private static readonly List<Card> cards = new List<Card>();
        private static bool envRead;

        /// <summary>Adds a card that hears the given interleaved samples.</summary>
        public static DeviceInformation Add(string description, short[] samples, int channels, int samplesPerSecond)
        {
            if (channels < 1 || samples == null) throw new ArgumentException("channels/samples");
            lock (cards)
            {
                ReadEnvironment();
                Card c = new Card { Samples = samples, Channels = channels, SamplesPerSecond = samplesPerSecond };
                c.Info = new DeviceInformation(description, Guid.NewGuid());
                cards.Add(c);
                return c.Info;
            }
        }

        /// <summary>Adds a card that hears a 16-bit PCM WAV file.</summary>
        public static DeviceInformation AddWave(string description, string path)
        {
            int channels, rate;
            short[] samples = ReadWave(path, out channels, out rate);
            return Add(description, samples, channels, rate);
        }

        internal static List<Card> All()
        {
            lock (cards)
            {
                ReadEnvironment();
                return new List<Card>(cards);
            }
        }

        internal static Card Find(Guid driverGuid)
        {
            foreach (Card c in All())
                if (c.Info.DriverGuid == driverGuid || driverGuid == Guid.Empty)
                    return c;
            throw new ArgumentException("No capture device " + driverGuid);
        }

        private static void ReadEnvironment()
        {
            if (envRead) return;
            envRead = true;
            string list = Environment.GetEnvironmentVariable(EnvironmentVariable);
            if (string.IsNullOrEmpty(list)) return;
            foreach (string path in list.Split(new char[] { Path.PathSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int channels, rate;
                short[] samples = ReadWave(path, out channels, out rate);
                Card c = new Card { Samples = samples, Channels = channels, SamplesPerSecond = rate };
                c.Info = new DeviceInformation(Path.GetFileNameWithoutExtension(path), Guid.NewGuid());
                cards.Add(c);
            }
        }

        /// <summary>Reads the "fmt " and "data" chunks of a RIFF WAVE file holding 16-bit PCM.</summary>
        private static short[] ReadWave(string path, out int channels, out int samplesPerSecond)
        {
            channels = 0;
            samplesPerSecond = 0;
            short[] samples = null;
            using (BinaryReader r = new BinaryReader(File.OpenRead(path)))
            {
                if (new string(r.ReadChars(4)) != "RIFF") throw new InvalidDataException(path + ": no RIFF file");
                r.ReadInt32();
                if (new string(r.ReadChars(4)) != "WAVE") throw new InvalidDataException(path + ": no WAVE file");
                while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                {
                    string id = new string(r.ReadChars(4));
                    int size = r.ReadInt32();
                    long next = r.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        short tag = r.ReadInt16();
                        channels = r.ReadInt16();
                        samplesPerSecond = r.ReadInt32();
                        r.ReadInt32();
                        r.ReadInt16();
                        short bits = r.ReadInt16();
                        if (tag != 1 || bits != 16)
                            throw new InvalidDataException(path + ": only 16-bit PCM is read");
                    }
                    else if (id == "data")
                    {
                        byte[] data = r.ReadBytes(size);
                        samples = new short[data.Length / 2];
                        Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
                    }
                    r.BaseStream.Position = next;
                }
            }
            if (channels < 1 || samples == null) throw new InvalidDataException(path + ": fmt or data chunk missing");
            return samples;
        }
    }
}
