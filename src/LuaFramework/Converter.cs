/*
 * Converts numbers between host byte order and big- or little-endian order, reversing their bytes
 * only when the host order differs from the order asked for. Each public overload checks
 * BitConverter.IsLittleEndian and then either returns the value as it is or hands it to the
 * matching private swapByteOrder. Reversing bytes twice gives back the original value, so one call
 * serves both to prepare a value for writing and to decode a value just read.
 */
using System;
using System.Text;

namespace LuaFramework
{
    public class Converter {
        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static int GetBigEndian(int value)
        {
            // On a little-endian host the bytes are reversed, so the value's in-memory bytes come
            // out in big-endian order; a big-endian host already stores them that way.
            if (BitConverter.IsLittleEndian)
            {
                return swapByteOrder(value);
            }
            return value;
        }


        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static ushort GetBigEndian(ushort value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return swapByteOrder(value);
            }
            return value;
        }

        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static uint GetBigEndian(uint value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return swapByteOrder(value);
            }
            return value;
        }


        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static long GetBigEndian(long value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return swapByteOrder(value);
            }
            return value;
        }

        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static double GetBigEndian(double value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return swapByteOrder(value);
            }
            return value;
        }

        /// <summary>
        /// 按照BigEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static float GetBigEndian(float value)
        {
            if (BitConverter.IsLittleEndian)
            {
                // There is no float swap, so the bits are reinterpreted as an int, swapped, and
                // reinterpreted back; no numeric conversion takes place, so every bit is kept.
                return BitConverter.Int32BitsToSingle(swapByteOrder(BitConverter.SingleToInt32Bits(value)));
            }
            return value;
        }

        /// <summary>
        /// 按照LittleEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static int GetLittleEndian(int value)
        {
            // This mirrors GetBigEndian: only a big-endian host needs the swap here.
            if (BitConverter.IsLittleEndian)
            {
                return value;
            }
            return swapByteOrder(value);
        }

        /// <summary>
        /// 按照LittleEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static uint GetLittleEndian(uint value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return value;
            }
            return swapByteOrder(value);
        }

        /// <summary>
        /// 按照LittleEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static ushort GetLittleEndian(ushort value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return value;
            }
            return swapByteOrder(value);
        }

        /// <summary>
        /// 按照LittleEndian转换
        /// </summary>
        /// <param name="value">需要转换的值</param>
        /// <returns>转换完成后的值</returns>
        public static double GetLittleEndian(double value)
        {
            if (BitConverter.IsLittleEndian)
            {
                return value;
            }
            return swapByteOrder(value);
        }

        /// <summary>
        /// 交换字节顺序
        /// </summary>
        /// <param name="value">需要交换字节顺序的值</param>
        /// <returns>交换字节顺序完成的值</returns>
        private static int swapByteOrder(int value)
        {
            // Each byte moves to the opposite end, e.g. 0x12345678 becomes 0x78563412. Masking
            // after each shift drops the sign bits that >> copies in for negative values. The
            // literal 0xFF000000 is a uint, so the expression widens to long and the outer (int)
            // cast cuts it back to 32 bits.
            int swappedValue =
                (int)(
                ((0x000000FF) & (value >> 24)) |
                ((0x0000FF00) & (value >> 8)) |
                ((0x00FF0000) & (value << 8)) |
                ((0xFF000000) & (value << 24)));
            return swappedValue;
        }


        /// <summary>
        /// 交换字节顺序
        /// </summary>
        /// <param name="value">需要交换字节顺序的值</param>
        /// <returns>交换字节顺序完成的值</returns>
        private static long swapByteOrder(long value)
        {
            // Working in ulong makes >> fill with zeros instead of copying the sign bit. Each of
            // the eight masks keeps one byte after it has moved, e.g. 0x0102030405060708 becomes
            // 0x0807060504030201.
            ulong uvalue = (ulong)value;
            ulong swappedValue =
                  ((0x00000000000000FF) & (uvalue >> 56)
                  | (0x000000000000FF00) & (uvalue >> 40)
                  | (0x0000000000FF0000) & (uvalue >> 24)
                  | (0x00000000FF000000) & (uvalue >> 8)
                  | (0x000000FF00000000) & (uvalue << 8)
                  | (0x0000FF0000000000) & (uvalue << 24)
                  | (0x00FF000000000000) & (uvalue << 40)
                  | (0xFF00000000000000) & (uvalue << 56));

            return (long)swappedValue;
        }

        /// <summary>
        /// 交换字节顺序
        /// </summary>
        /// <param name="value">需要交换字节顺序的值</param>
        /// <returns>交换字节顺序完成的值</returns>
        private static ushort swapByteOrder(ushort value)
        {
            // The two bytes trade places, e.g. 0x1234 becomes 0x3412; the cast is needed because
            // the shifts produce an int.
            return (ushort)(
                  ((0x00FF) & (value >> 8))
                 | ((0xFF00) & (value << 8)));
        }

        /// <summary>
        /// 交换字节顺序
        /// </summary>
        /// <param name="value">需要交换字节顺序的值</param>
        /// <returns>交换字节顺序完成的值</returns>
        private static uint swapByteOrder(uint value)
        {
            // This follows the same scheme as the int version, but uint shifts already fill with
            // zeros, so no cast is needed.
            uint swappedValue =
                ((0x000000FF) & (value >> 24)) |
                ((0x0000FF00) & (value >> 8)) |
                ((0x00FF0000) & (value << 8)) |
                ((0xFF000000) & (value << 24));
            return swappedValue;
        }

        /// <summary>
        /// 交换字节顺序
        /// </summary>
        /// <param name="value">需要交换字节顺序的值</param>
        /// <returns>交换字节顺序完成的值</returns>
        private static double swapByteOrder(double value)
        {
            // A double can't be shifted, so its bytes are fetched in host order, reversed in
            // place, and read back as a double.
            var bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes, 0, bytes.Length);
            return BitConverter.ToDouble(bytes, 0);
        }
    }
}
