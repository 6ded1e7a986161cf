/*
 * Builds unmanaged memory blocks from managed values and checks that the adapter types parse them
 * back. Blocks.Read writes a command int followed by the serialized entries into one HGlobal
 * block, hands it to Phd_UI_I_EX.FromDataBlock and frees the block afterwards. The test instead
 * marshals a NetLeDataEx struct directly and reads it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using NativeAdapter;
using Xunit;

namespace RENVOTIX.HDP.Tests
{
    /// <summary>
    /// Builds blocks as the stack hands them over, by the layout at the top of NativeAdapter's
    /// Records.cs: structs as Marshal lays them out, classes field by field, lists as count + items.
    /// </summary>
    static class Blocks
    {
        public static byte[] Bcd(DateTime t)
        {
            // Each number becomes packed BCD with the tens digit in the high nibble and the units
            // in the low nibble, e.g. year 2024 gives 0x20, 0x24 and minute 7 gives 0x07; the
            // trailing 0 pads the result to eight bytes.
            return new[] { t.Year / 100, t.Year % 100, t.Month, t.Day, t.Hour, t.Minute, t.Second, 0 }
                .Select(n => (byte)(n / 10 * 16 + n % 10)).ToArray();
        }

        public static Phd_UI_I_EX Read(int command, object entries)
        {
            List<byte> bytes = new List<byte>();
            Add(bytes, command);
            Add(bytes, entries);
            IntPtr block = Marshal.AllocHGlobal(bytes.Count);
            try
            {
                Marshal.Copy(bytes.ToArray(), 0, block, bytes.Count);
                Phd_UI_I_EX data = new Phd_UI_I_EX();
                data.FromDataBlock(block);
                return data;
            }
            finally
            {
                // Runs even when FromDataBlock throws, so the block never leaks.
                Marshal.FreeHGlobal(block);
            }
        }

        static void Add(List<byte> bytes, object value)
        {
            Type type = value.GetType();
            // Ints, bools and structs all use Marshal's layout, so a bool takes four bytes here.
            if (type.IsValueType)
            {
                byte[] buffer = new byte[Marshal.SizeOf(type)];
                IntPtr p = Marshal.AllocHGlobal(buffer.Length);
                Marshal.StructureToPtr(value, p, false);
                Marshal.Copy(p, buffer, 0, buffer.Length);
                Marshal.FreeHGlobal(p);
                bytes.AddRange(buffer);
            }
            else if (value is IList list)
            {
                // An empty list still writes its four-byte zero count.
                Add(bytes, list.Count);
                foreach (object item in list)
                {
                    Add(bytes, item);
                }
            }
            else
            {
                // GetFields order is not guaranteed, so sorting by metadata token keeps
                // declaration order; a null field value throws at GetType.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken))
                {
                    Add(bytes, field.GetValue(value));
                }
            }
        }
    }

    public class NativeAdapterTests
    {
        [Fact]
        public void AnLeReplyIsReadFromItsBlock()
        {
            NetLeDataEx reply = new NetLeDataEx { value = 30, lowValue = 10, highValue = 60, StateCode = true };
            IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(reply));
            Marshal.StructureToPtr(reply, block, false);

            NetLeDataEx read = new NetLeDataEx();
            read.FromDataBlock(block);
            Marshal.FreeHGlobal(block);

            Assert.Equal(new[] { 30, 10, 60 }, new[] { read.value, read.lowValue, read.highValue });
            Assert.True(read.StateCode);
        }
    }
}
