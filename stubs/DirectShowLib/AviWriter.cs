// Stand-in for DirectShow (library DirectShowLib): "AVI Mux" and "File writer". Together they write
// a RIFF 'AVI ' file with one PCM audio stream (hdrl/avih, strl with strh and strf, movi with
// '00wb' chunks, idx1), 32-bit sizes, which the file source reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DirectShowLib
{
    /// <summary>"File writer": creates its file on Run, writes where the mux says, closes it on the end.</summary>
    internal sealed class FileWriter : BaseFilter, IFileSinkFilter2
    {
        private readonly object m_lock = new object();
        private string m_fileName;
        private FileStream m_stream;

        public FileWriter()
        {
            AddPin(new Pin(this, PinDirection.Input, "in"));
        }

        public int SetFileName(string pszFileName, AMMediaType pmt)
        {
            if (pszFileName == null)
            {
                return HR.E_POINTER;
            }
            m_fileName = pszFileName;
            return HR.S_OK;
        }

        public int GetCurFile(out string pszFileName, AMMediaType pmt)
        {
            pszFileName = m_fileName;
            if (pmt != null)
            {
                new PinType().Fill(pmt);
            }
            return HR.S_OK;
        }

        internal bool IsOpen
        {
            get { return m_stream != null; }
        }

        internal long Length
        {
            get { lock (m_lock) { return m_stream == null ? 0 : m_stream.Length; } }
        }

        internal override bool Accepts(Pin input, PinType type)
        {
            return true;
        }

        internal override void Run()
        {
            Close();
            if (m_fileName != null)
            {
                m_stream = new FileStream(m_fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
        }

        internal override void Receive(Pin input, MediaBuffer buffer)
        {
            lock (m_lock)
            {
                if (m_stream != null)
                {
                    m_stream.Seek(0, SeekOrigin.End);
                    m_stream.Write(buffer.Data, 0, buffer.Length);
                }
            }
        }

        internal void WriteAt(long position, byte[] data)
        {
            lock (m_lock)
            {
                if (m_stream != null)
                {
                    m_stream.Seek(position, SeekOrigin.Begin);
                    m_stream.Write(data, 0, data.Length);
                }
            }
        }

        internal override void EndOfStream(Pin input)
        {
            Close();
            Graph?.RendererDone(this);
        }

        internal override void Stop()
        {
            Close();
        }

        private void Close()
        {
            lock (m_lock)
            {
                m_stream?.Dispose();
                m_stream = null;
            }
        }
    }

    /// <summary>"AVI Mux": PCM in, an AVI file through the File writer out.</summary>
    internal sealed class AviMux : BaseFilter
    {
        private const int k_headerSize = 202;
        private const int k_moviPosition = 198;
        private FileWriter m_writer;
        private WaveFormatEx m_wave;
        private readonly List<uint[]> m_index = new List<uint[]>();
        private int m_largest;
        private bool m_open;

        public AviMux()
        {
            AddPin(new Pin(this, PinDirection.Input, "Input 01"));
            AddPin(new Pin(this, PinDirection.Output, "AVI Out"));
        }

        /// <summary>
        /// Takes only PCM, on one fixed input pin. The DirectShow AVI Mux also takes video and
        /// other streams, and adds an input pin each time one is connected.
        /// </summary>
        internal override bool Accepts(Pin input, PinType type)
        {
            return type.IsPcm;
        }

        internal override PinType Proposed(Pin output)
        {
            Pin input = FirstPin(PinDirection.Input);
            return input.Peer == null ? null : new PinType { Major = MediaType.Stream, Sub = MediaSubType.Avi };
        }

        internal override void Run()
        {
            Pin output = FirstPin(PinDirection.Output);
            m_writer = output.Peer == null ? null : output.Peer.Filter as FileWriter;
            m_open = false;
            if (m_writer != null && m_writer.IsOpen)
            {
                m_wave = FirstPin(PinDirection.Input).Type.Wave;
                m_index.Clear();
                m_largest = 0;
                m_writer.WriteAt(0, Header(0, 0));
                m_open = true;
            }
        }

        internal override void Receive(Pin input, MediaBuffer buffer)
        {
            if (!m_open || buffer.Length == 0)
            {
                return;
            }
            long position = m_writer.Length;
            byte[] chunk = new byte[8 + buffer.Length + (buffer.Length & 1)];
            Encoding.ASCII.GetBytes("00wb").CopyTo(chunk, 0);
            BitConverter.GetBytes(buffer.Length).CopyTo(chunk, 4);
            Buffer.BlockCopy(buffer.Data, 0, chunk, 8, buffer.Length);
            m_writer.WriteAt(position, chunk);
            m_index.Add(new uint[] { (uint)(position - k_moviPosition), (uint)buffer.Length });
            m_largest = Math.Max(m_largest, buffer.Length);
        }

        internal override void EndOfStream(Pin input)
        {
            Finish();
            DeliverEndOfStreamAll();
        }

        internal override void Stop()
        {
            Finish();
        }

        /// <summary>Writes the index and the sizes; the file is then whole.</summary>
        private void Finish()
        {
            if (!m_open)
            {
                return;
            }
            m_open = false;
            long moviEnd = m_writer.Length;
            MemoryStream idx1 = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(idx1);
            writer.Write(Encoding.ASCII.GetBytes("idx1"));
            writer.Write((uint)(m_index.Count * 16));
            foreach (uint[] entry in m_index)
            {
                writer.Write(Encoding.ASCII.GetBytes("00wb"));
                writer.Write(0x10u);
                writer.Write(entry[0]);
                writer.Write(entry[1]);
            }
            m_writer.WriteAt(moviEnd, idx1.ToArray());
            long blocks = 0;
            foreach (uint[] entry in m_index)
            {
                blocks += entry[1] / m_wave.nBlockAlign;
            }
            m_writer.WriteAt(0, Header(blocks, moviEnd - k_moviPosition, moviEnd + idx1.Length - 8));
        }

        private byte[] Header(long blocks, long moviSize, long riffSize = 0)
        {
            MemoryStream header = new MemoryStream();
            BinaryWriter w = new BinaryWriter(header);
            Action<string> fourCC = s => w.Write(Encoding.ASCII.GetBytes(s));
            fourCC("RIFF"); w.Write((uint)riffSize); fourCC("AVI ");
            fourCC("LIST"); w.Write(170u); fourCC("hdrl");
            fourCC("avih"); w.Write(56u);
            w.Write(0u); w.Write((uint)m_wave.nAvgBytesPerSec); w.Write(0u); w.Write(0x10u);
            w.Write((uint)m_index.Count); w.Write(0u); w.Write(1u); w.Write((uint)m_largest);
            w.Write(0u); w.Write(0u); w.Write(new byte[16]);
            fourCC("LIST"); w.Write(94u); fourCC("strl");
            fourCC("strh"); w.Write(56u);
            fourCC("auds"); w.Write(0u); w.Write(0u); w.Write((ushort)0); w.Write((ushort)0); w.Write(0u);
            w.Write((uint)m_wave.nBlockAlign); w.Write((uint)m_wave.nAvgBytesPerSec); w.Write(0u); w.Write((uint)blocks);
            w.Write((uint)m_largest); w.Write(uint.MaxValue); w.Write((uint)m_wave.nBlockAlign); w.Write(new byte[8]);
            fourCC("strf"); w.Write(18u);
            w.Write((short)1); w.Write(m_wave.nChannels); w.Write(m_wave.nSamplesPerSec); w.Write(m_wave.nAvgBytesPerSec);
            w.Write(m_wave.nBlockAlign); w.Write(m_wave.wBitsPerSample); w.Write((short)0);
            fourCC("LIST"); w.Write((uint)Math.Max(4, moviSize)); fourCC("movi");
            return header.ToArray();
        }
    }
}
