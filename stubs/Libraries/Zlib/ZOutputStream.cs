/*
 * Stands in for ComponentAce zlib's ZOutputStream (namespace ComponentAce.Compression.Libs.zlib).
 * With a level, what is written is deflated into the base stream as a real zlib stream (RFC 1950:
 * header, deflate data from System.IO.Compression, Adler-32 trailer); without one, what is written
 * is a zlib stream that finish() inflates into the base stream, checking header and Adler-32.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZOutputStream : Stream
    {
        readonly Stream _out;
        readonly DeflateStream _deflate;
        readonly MemoryStream _inflate;
        uint _a = 1, _b;
        bool _finished;

        /// <summary>Inflating: the zlib stream written here comes out decompressed at finish().</summary>
        public ZOutputStream(Stream out_Renamed)
        {
            _out = out_Renamed;
            _inflate = new MemoryStream();
        }

        /// <summary>Deflating at the zlib level (0-9).</summary>
        public ZOutputStream(Stream out_Renamed, int level)
        {
            _out = out_Renamed;
            int flevel = level < 0 || level == 6 ? 2 : level < 2 ? 0 : level < 6 ? 1 : 3;
            int flg = flevel << 6;
            flg += (31 - (0x78 * 256 + flg) % 31) % 31;
            _out.WriteByte(0x78);
            _out.WriteByte((byte)flg);
            _deflate = new DeflateStream(_out, level == 0 ? CompressionLevel.NoCompression : level < 6 && level > 0 ? CompressionLevel.Fastest : CompressionLevel.Optimal, true);
        }

        void Adler(byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                _a = (_a + buffer[i]) % 65521;
                _b = (_b + _a) % 65521;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_deflate == null) { _inflate.Write(buffer, offset, count); return; }
            Adler(buffer, offset, count);
            _deflate.Write(buffer, offset, count);
        }

        /// <summary>Ends the stream: writes the deflate end and Adler-32, or inflates what was written.</summary>
        public virtual void finish()
        {
            if (_finished) return;
            _finished = true;
            byte[] trailer;
            if (_deflate != null)
            {
                _deflate.Dispose();
                trailer = new[] { (byte)(_b >> 8), (byte)_b, (byte)(_a >> 8), (byte)_a };
                _out.Write(trailer, 0, 4);
                return;
            }
            byte[] z = _inflate.ToArray();
            if (z.Length < 6 || (z[0] & 0x0f) != 8 || (z[0] * 256 + z[1]) % 31 != 0 || (z[1] & 0x20) != 0)
                throw new IOException("inflating: not a zlib stream");
            var data = new MemoryStream();
            using (var inflater = new DeflateStream(new MemoryStream(z, 2, z.Length - 6), CompressionMode.Decompress))
                inflater.CopyTo(data);
            byte[] plain = data.ToArray();
            Adler(plain, 0, plain.Length);
            if (z[z.Length - 4] != (byte)(_b >> 8) || z[z.Length - 3] != (byte)_b || z[z.Length - 2] != (byte)(_a >> 8) || z[z.Length - 1] != (byte)_a)
                throw new IOException("inflating: incorrect data check");
            _out.Write(plain, 0, plain.Length);
        }

        public override void Flush() => _out.Flush();

        public override void Close()
        {
            try { finish(); }
            finally { _out.Close(); base.Close(); }
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
