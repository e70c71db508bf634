/*
 * Stream helpers. CopyTo copies one stream into another in 81920-byte chunks, after checking that
 * both streams are open and usable in the needed direction. ReadToEnd reads a whole stream into an
 * array of exactly the right size, doubling its buffer as it fills. For a seekable stream it
 * restores the original position afterwards.
 */
using System;
using System.IO;

namespace Common.Extensions
{
    public static class StreamExtensions
    {
        public static void CopyTo(this Stream src, Stream dst)
        {
            if (src == null)
                throw new ArgumentNullException(nameof(src));
            if (dst == null)
                throw new ArgumentNullException(nameof(dst));
            // A stream that can neither read nor write is treated as disposed. This check runs
            // before the direction checks, so a closed stream raises ObjectDisposedException and
            // not NotSupportedException.
            if (!src.CanRead && !src.CanWrite)
                throw new ObjectDisposedException(nameof(src));
            if (!dst.CanRead && !dst.CanWrite)
                throw new ObjectDisposedException(nameof(dst));
            if (!src.CanRead)
                throw new NotSupportedException(nameof(src));
            if (!dst.CanWrite)
                throw new NotSupportedException(nameof(dst));
            const int bufferSize = 81920;
            var buffer = new byte[bufferSize];
            int numRead;
            // Read returns 0 only at end of stream. Each write copies just numRead bytes, because
            // a read may return fewer bytes than the buffer holds.
            while ((numRead = src.Read(buffer, 0, buffer.Length)) != 0)
            {
                dst.Write(buffer, 0, numRead);
            }
        }

        public static byte[] ReadToEnd(this Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            long originalPosition = 0;

            // A non-seekable stream is read from its current position and is left wherever reading
            // stops.
            if (stream.CanSeek)
            {
                originalPosition = stream.Position;
                // Rewinds so the whole stream is read, not only the part after the current
                // position.
                stream.Position = 0;
            }

            try
            {
                byte[] readBuffer = new byte[4096];

                int totalBytesRead = 0;
                int bytesRead;

                // Reads into the unused tail of the buffer, so totalBytesRead is also the offset
                // for the next write.
                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // When the buffer is full, one byte is read to tell end of stream from more
                    // data before copying into a doubled buffer. For example, a 5000-byte stream
                    // fills 4096 bytes, reads byte 4097, grows to 8192 and carries on at offset
                    // 4097.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        int nextByte = stream.ReadByte();
                        if (nextByte != -1)
                        {
                            byte[] temp = new byte[readBuffer.Length * 2];
                            System.Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                            System.Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                            readBuffer = temp;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer = readBuffer;
                // Trims to the exact length; if the data exactly fills the buffer, that array is
                // returned as is.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer = new byte[totalBytesRead];
                    System.Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }
                return buffer;
            }
            finally
            {
                // Runs even when reading throws, so the caller's position is restored either way.
                if (stream.CanSeek)
                    stream.Position = originalPosition;
            }
        }
    }
}
