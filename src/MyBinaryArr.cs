/*
 * Growable byte buffer that appends or inserts bytes and reads them back one at a time from a
 * separate read cursor. _length marks the written bytes and _data.Length the capacity; resizeData
 * keeps capacity ahead of each write. The static helpers serialize ints, floats, strings and their
 * one- and two-level arrays, prefixing each array or string with a 4-byte count in BitConverter's
 * byte order, so a reader must consume them in the same order.
 */
using System;

///自写bytearr
public class MyBinaryArr
{
    private byte[] _data;
    private int _length;
    private int _readPosition;

    public MyBinaryArr()
    {
        _data = new byte[256];
    }

    public MyBinaryArr(int capcity)
    {
        _data = new byte[capcity];
    }

    /// <summary>
    /// dataCount
    /// </summary>
    public int length
    {
        get
        {
            return _length;
        }
    }

    /// <summary>
    /// Adopts the given array as both storage and content, so capacity equals length and the next
    /// write reallocates; the read cursor returns to 0.
    /// </summary>
    public void replaceBufferData(byte[] data)
    {
        _data = data;
        _readPosition = 0;
        _length = _data.Length;
    }

    /// <summary>
    /// 可读取的地址 
    /// </summary>
    /// <returns></returns>
    public int dataCount()
    {
        return _length - _readPosition;
    }

    public byte ReadByte()
    {
        // Reading stops at _length, not at capacity, so unwritten spare bytes are never returned.
        if (_length == _readPosition)
        {
            throw new Exception("no data");
        }
        byte re = _data[_readPosition];
        _readPosition++;

        return re;
    }

    /// <summary>
    /// Inserts dt before position index when 0 &lt;= index &lt; _length, otherwise appends. Growing
    /// comes first because offsetData writes up to _length + dt.Length - 1. Example: with 5 bytes
    /// and 2 inserted at index 1, bytes 1..4 move to 3..6, dt fills 1..2 and length becomes 7.
    /// </summary>
    public void writeDatas(byte[] dt, int index)
    {
        int needLen = _length + dt.Length;

        resizeData(needLen);

        offsetData(index, dt.Length);

        int cPos = (index < _length && index >= 0) ? index : _length;
        Buffer.BlockCopy(dt, 0, _data, cPos, dt.Length);

        _length += dt.Length;
    }

    /// <summary>
    /// Overwrites bytes in place from index without growing storage or changing length, so index +
    /// dt.Length must stay within the current capacity.
    /// </summary>
    public void setDatas(byte[] dt, int index)
    {
        int cPos = 0;
        int dtLen = dt.Length;
        int onewrPos = index;

        while (cPos < dtLen)
        {
            _data[onewrPos] = dt[cPos];
            cPos++;
            onewrPos++;
        }
    }

    public void writeDatas(byte[] dt)
    {
        int needLen = _length + dt.Length;

        resizeData(needLen);

        int cPos = _length;
        Buffer.BlockCopy(dt, 0, _data, cPos, dt.Length);

        _length += dt.Length;
    }

    /// <summary>
    /// Appends dt back to front, so {1,2,3} is stored as 3,2,1; this flips the byte order of a
    /// BitConverter result.
    /// </summary>
    public void writeDatasReverse(byte[] dt)
    {
        int needLen = _length + dt.Length;

        resizeData(needLen);

        int cPos = _length;
        for (int i = dt.Length - 1; i >= 0; i--)
        {
            _data[cPos] = dt[i];
            cPos++;
        }

        _length += dt.Length;
    }

    public void writeByte(byte dt)
    {
        resizeData(_length + 1);
        _length++;
        _data[_length - 1] = dt;
    }

    private void resizeData(int needLen)
    {
        // Also grows when needLen equals capacity. It doubles when that is enough and otherwise
        // takes needLen exactly, so 256 becomes 512 for 300 bytes and 600 for 600.
        if (needLen >= _data.Length)
        {
            int newLen = 0;
            if (_data.Length * 2 >= needLen)
            {
                newLen = _data.Length * 2;
            }
            else
            {
                newLen = needLen;
            }

            byte[] bf = new byte[newLen];

            Buffer.BlockCopy(_data, 0, bf, 0, _data.Length);

            _data = bf;
        }
    }

    /// <summary>
    /// index 偏移位置 
    /// </summary>
    private void offsetData(int index, int dCount)
    {
        if (index < _length && index >= 0)
        {
            int cPos = dCount + _length;

            // Walks backwards from the new end so each byte is read before the shift overwrites
            // it.
            for (int i = cPos - 1, toIndex = index + dCount; i >= toIndex; i--)
            {
                _data[i] = _data[i - dCount];
            }
        }
    }

    public byte[] curData
    {
        get
        {
            // Returns a fresh array trimmed to _length, so later writes do not change it.
            byte[] rs = new byte[_length];

            Buffer.BlockCopy(_data, 0, rs, 0, _length);

            return rs;
        }
    }

    /// <summary>
    /// Keeps the capacity and the old bytes; only the length and read markers reset.
    /// </summary>
    public void clear()
    {
        _readPosition = 0;
        _length = 0;
    }

    public void dispose(int capcity)
    {
        _data = new byte[capcity];
        _readPosition = 0;
        _length = 0;
    }

    ///  =====static func========================  
    public static void writeObj(MyBinaryArr bw, object obj)
    {
        if (obj is int)
        {
            bw.writeDatas(BitConverter.GetBytes((int)obj));
        }
        else if (obj is int[])
        {
            writeIntArr(bw, obj as int[]);
        }
        else if (obj is int[][])
        {
            writeIntArrs(bw, obj as int[][]);
        }
        else if (obj is float)
        {
            bw.writeDatas(System.BitConverter.GetBytes((float)obj));
        }
        else if (obj is float[])
        {
            writeFloatArr(bw, obj as float[]);
        }
        else if (obj is float[][])
        {
            writeFloatArrs(bw, obj as float[][]);
        }
        else if (obj is string)
        {
            writeStr(bw, obj as string);
        }
        else if (obj is string[])
        {
            writeStrArr(bw, obj as string[]);
        }
        else if (obj is string[][])
        {
            writeStrArrs(bw, obj as string[][]);
        }
        else
        {
            // null also lands here, since no is test matches it.
            throw new Exception("undied type :" + obj);
        }
    }

    // write int[]
    public static void writeIntArr(MyBinaryArr bw, int[] arr)
    {
        // Layout is the count, then one 4-byte value per element, so {7, 8} adds 12 bytes; float
        // arrays use the same pattern.
        int len = arr.Length;

        bw.writeDatas(System.BitConverter.GetBytes(len));

        for (int i = 0; i < len; i++)
        {
            bw.writeDatas(System.BitConverter.GetBytes(arr[i]));
        }
    }

    public static void writeIntArrs(MyBinaryArr bw, int[][] arr)
    {
        int len = arr.Length;

        bw.writeDatas(System.BitConverter.GetBytes(len));

        for (int i = 0; i < len; i++)
        {
            writeIntArr(bw, arr[i]);
        }
    }

    public static void writeStr(MyBinaryArr bw, string str)
    {
        // The prefix is the UTF-8 byte count, not the character count, so "é" is written as 2
        // followed by two bytes.
        byte[] bArr = System.Text.Encoding.UTF8.GetBytes(str);
        bw.writeDatas(BitConverter.GetBytes(bArr.Length));
        bw.writeDatas(bArr);
    }

    public static void writeStrArr(MyBinaryArr bw, string[] strarr)
    {
        int len = strarr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeStr(bw, strarr[i]);
        }
    }

    public static void writeStrArrs(MyBinaryArr bw, string[][] strarr)
    {
        int len = strarr.Length;
        bw.writeDatas(BitConverter.GetBytes(len));
        for (int i = 0; i < len; i++)
        {
            writeStrArr(bw, strarr[i]);
        }
    }

    public static void writeFloatArr(MyBinaryArr bw, float[] arr)
    {
        int len = arr.Length;

        bw.writeDatas(System.BitConverter.GetBytes(len));

        for (int i = 0; i < len; i++)
        {
            bw.writeDatas(System.BitConverter.GetBytes(arr[i]));
        }
    }

    public static void writeFloatArrs(MyBinaryArr bw, float[][] arr)
    {
        int len = arr.Length;

        bw.writeDatas(System.BitConverter.GetBytes(len));

        for (int i = 0; i < len; i++)
        {
            writeFloatArr(bw, arr[i]);
        }
    }
}
