/*
 * Reads Int32 and Double values from a BinaryReader in a chosen byte order, reversing the bytes
 * when the data is declared big-endian. The swap is done by IPAddress.NetworkToHostOrder, which
 * reverses bytes only on a little-endian host. Doubles pass through the UInt64Double overlay so
 * their raw bits can be swapped as a 64-bit integer.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Utilities.Extensions
{
    public enum EndianType
    {
        Unknown = 0,
        BigEndian,
        LittleEndian,
        Vax,
    }

    public static class EndianExtensions
    {
        public static double ToLittleEndian(this double val)
        {
            UInt64Double x;

            x.UInt64Value = 0;

            x.DoubleValue = val;
            // On a little-endian host the eight bytes are reversed, so bits 0x0102030405060708
            // become 0x0807060504030201.
            Int64 xd = IPAddress.NetworkToHostOrder((Int64)x.UInt64Value);
            x.UInt64Value = (UInt64)xd;

            return x.DoubleValue;
        }

        public static Int32 ToLittleEndian(this Int32 val)
        {
            return IPAddress.NetworkToHostOrder(val);
        }

        public static Int32 ReadInt32(this BinaryReader br, EndianType fmt)
        {
            Int32 v = br.ReadInt32();
            // Only BigEndian triggers a swap; Unknown, LittleEndian and Vax values are returned as
            // read.
            if (fmt == EndianType.BigEndian)
            {
                v = v.ToLittleEndian();
            }

            return v;
        }

        public static Double ReadDouble(this BinaryReader br, EndianType fmt)
        {
            Double v = br.ReadDouble();
            if (fmt == EndianType.BigEndian)
            {
                v = v.ToLittleEndian();
            }

            return v;
        }

        [StructLayout(LayoutKind.Explicit)]
        private struct UInt64Double
        {
            [FieldOffset(0)]
            public Double DoubleValue;

            [FieldOffset(0)]
            public UInt64 UInt64Value;
        }
    }
}
