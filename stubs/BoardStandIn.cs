// Stand-in for the board at the other end of the link: a plain Stream, not the board itself.
// It keeps every byte the host writes and answers reads only from bytes its user has queued;
// with nothing queued a read returns no data.
using System;
using System.Collections.Generic;
using System.IO;

namespace sdpApi1.Stubs
{
    public class BoardStandIn : Stream
    {
        readonly Queue<byte> pending = new Queue<byte>();
        readonly MemoryStream written = new MemoryStream();

        /// <summary>
        /// Queues bytes for the host to read.
        /// </summary>
        public void queue(byte[] data)
        {
            foreach (byte b in data)
            {
                pending.Enqueue(b);
            }
        }

        /// <summary>
        /// Every byte the host has written so far.
        /// </summary>
        public byte[] received { get { return written.ToArray(); } }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = 0;
            while (n < count && pending.Count > 0)
            {
                buffer[offset + n++] = pending.Dequeue();
            }
            return n;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            written.Write(buffer, offset, count);
        }

        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
