/*
 * A growable byte buffer with separate read and write positions: writes append at the writer index
 * and grow the array when needed, reads take from the reader index, and ints are stored as four
 * big-endian bytes. DiscardReadBytes reclaims the space before the reader index, and ToArray
 * copies everything written since the last Clear.
 */
using System;

/// <summary>
/// 字节缓冲: big-endian ints, a reader index that can be set back, and room that grows as it is
/// written to.
/// </summary>
public class ByteBuffer : IDisposable
{
    private byte[] m_buffer;
    private int m_readerIndex;
    private int m_writerIndex;

    private ByteBuffer(int capacity)
    {
        // Capacity is at least four bytes; zero or negative requests also get four.
        m_buffer = new byte[Math.Max(capacity, 4)];
    }

    public static ByteBuffer Allocate(int capacity)
    {
        return new ByteBuffer(capacity);
    }

    public int ReaderIndex
    {
        get { return m_readerIndex; }
        set { m_readerIndex = value; }
    }

    public int ReadableBytes()
    {
        return m_writerIndex - m_readerIndex;
    }

    /// <summary>
    /// 丢弃已读数据: the unread bytes move to the front and the reader index goes back to 0.
    /// </summary>
    public void DiscardReadBytes()
    {
        // With reader 6 and writer 10, the four unread bytes move to 0..3 and the writer becomes
        // 4.
        Array.Copy(m_buffer, m_readerIndex, m_buffer, 0, ReadableBytes());
        m_writerIndex -= m_readerIndex;
        m_readerIndex = 0;
    }

    private void EnsureWritable(int count)
    {
        if (m_writerIndex + count > m_buffer.Length)
        {
            // Grows to twice the current size or to the exact need, whichever is larger: with
            // length 8, writer 3 and a write of 10, the new length is 13.
            Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, m_writerIndex + count));
        }
    }

    public void WriteBytes(byte[] bytes)
    {
        WriteBytes(bytes, bytes.Length);
    }

    public void WriteBytes(byte[] bytes, int length)
    {
        EnsureWritable(length);
        Array.Copy(bytes, 0, m_buffer, m_writerIndex, length);
        m_writerIndex += length;
    }

    public void ReadBytes(byte[] disbytes, int disstart, int len)
    {
        Array.Copy(m_buffer, m_readerIndex, disbytes, disstart, len);
        m_readerIndex += len;
    }

    public void WriteInt(int value)
    {
        EnsureWritable(4);
        m_buffer[m_writerIndex++] = (byte)(value >> 24);
        m_buffer[m_writerIndex++] = (byte)(value >> 16);
        m_buffer[m_writerIndex++] = (byte)(value >> 8);
        m_buffer[m_writerIndex++] = (byte)value;
    }

    public int ReadInt()
    {
        // Byte 0 is the most significant, so a top byte of 0xFF yields a negative int, matching
        // WriteInt of a negative value.
        int value = (m_buffer[m_readerIndex] << 24) | (m_buffer[m_readerIndex + 1] << 16)
            | (m_buffer[m_readerIndex + 2] << 8) | m_buffer[m_readerIndex + 3];
        m_readerIndex += 4;
        return value;
    }

    /// <summary>
    /// The bytes written so far.
    /// </summary>
    public byte[] ToArray()
    {
        byte[] bytes = new byte[m_writerIndex];
        Array.Copy(m_buffer, bytes, m_writerIndex);
        return bytes;
    }

    public void Clear()
    {
        m_readerIndex = 0;
        m_writerIndex = 0;
    }

    public void Dispose()
    {
        Clear();
        m_buffer = new byte[0];
    }
}
