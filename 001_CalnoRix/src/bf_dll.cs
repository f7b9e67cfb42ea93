using System;
using System.Runtime.InteropServices;

namespace CalnoRix
{
    /// <summary>
    /// Calls into the device's OAL library (touch panel, FPGA registers and ports, and the OAL API
    /// call that takes a packed CDataValue2Marshal packet).
    /// </summary>
    public static class bf_dll
    {
        [DllImport("bf_oal.dll", EntryPoint = "OAL_F_TOUCH_Get_Pressure")]
        private static extern void NativeTouchGetPressure(out CStruct.GetTouch_Pressure_Coordinate_Struct pressure);

        [DllImport("bf_oal.dll", EntryPoint = "OAL_F_FPGA_InputPortRead")]
        private static extern int NativeInputPortRead(int address, byte[] data, int length);

        [DllImport("bf_oal.dll", EntryPoint = "FPGA_L_WriteDWORD")]
        private static extern void NativeWriteDWORD(uint address, uint value);

        [DllImport("bf_oal.dll", EntryPoint = "OAL_F_FPGA_OutputPortWrite")]
        private static extern void NativeOutputPortWrite(int address, byte data, bool save);

        [DllImport("bf_oal.dll", EntryPoint = "OALPC_L_CallAPI")]
        private static extern int NativeCallAPI(byte[] packet, int length);

        /// <summary>True when running on Windows CE (the device), false on a desktop.</summary>
        public static bool IsWince()
        {
            return Environment.OSVersion.Platform == PlatformID.WinCE;
        }

        /// <summary>The touch panel's current point and whether it is moving.</summary>
        public static void OAL_F_TOUCH_Get_Pressure(out CStruct.GetTouch_Pressure_Coordinate_Struct pressure)
        {
            NativeTouchGetPressure(out pressure);
        }

        /// <summary>Reads the FPGA input port at the address (one byte).</summary>
        public static void OAL_F_FPGA_InputPortRead(int address, out byte[] data)
        {
            data = new byte[1];
            NativeInputPortRead(address, data, data.Length);
        }

        public static void FPGA_L_WriteDWORD(uint address, uint value)
        {
            NativeWriteDWORD(address, value);
        }

        /// <summary>Writes the FPGA output port; save keeps the value over a restart.</summary>
        public static void OAL_F_FPGA_OutputPortWrite(int address, byte data, bool save)
        {
            NativeOutputPortWrite(address, data, save);
        }

        /// <summary>Runs an OAL API call packed by CDataValue2Marshal.Pack.</summary>
        public static int OALPC_L_CallAPI(byte[] packet)
        {
            return NativeCallAPI(packet, packet.Length);
        }
    }

    /// <summary>FPGA port addresses.</summary>
    public enum AddressList
    {
        /// <summary>Information port 2: its low three bits hold the LCD rotation.</summary>
        ADDRESS_INFORMATION2 = 0x12
    }

    /// <summary>Structures passed to the OAL library.</summary>
    public class CStruct
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct GetTouch_Pressure_Coordinate_Struct
        {
            public int x;
            public int y;
            public int move;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GradientFill_Struct
        {
            public IntPtr hdc;
            public int nVertex;
            public int nMesh;
            public uint ulMode;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Uni_Struct
        {
            public int cx;
            public int cy;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Uni_Rect_Struct
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
            public uint alpha0;
            public uint red0;
            public uint green0;
            public uint blue0;
            public uint alpha1;
            public uint red1;
            public uint green1;
            public uint blue1;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct GRADIENT_RECT
        {
            public uint UpperLeft;
            public uint LowerRight;
        }
    }

    /// <summary>
    /// Packs an OAL API call: the function id, then each argument as its attribute, index, size and bytes.
    /// </summary>
    public class CDataValue2Marshal
    {
        public enum FuncName
        {
            GradientFill = 1
        }

        public enum DataAttr
        {
            BasicStruct,
            Color
        }

        private readonly FuncName m_Func;
        public readonly System.Collections.Generic.List<byte[]> DataMarshalList = new System.Collections.Generic.List<byte[]>();

        public CDataValue2Marshal(FuncName func)
        {
            m_Func = func;
        }

        /// <summary>One argument: attribute, index and size (an int each), then the value's bytes.</summary>
        public static byte[] DataAttrMarshal(object value, DataAttr attr, int index)
        {
            int size = Marshal.SizeOf(value);
            byte[] item = new byte[12 + size];
            BitConverter.GetBytes((int)attr).CopyTo(item, 0);
            BitConverter.GetBytes(index).CopyTo(item, 4);
            BitConverter.GetBytes(size).CopyTo(item, 8);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, buffer, false);
                Marshal.Copy(buffer, item, 12, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return item;
        }

        /// <summary>The call: function id and argument count (an int each), then the arguments.</summary>
        public byte[] Pack()
        {
            int length = 8;
            foreach (byte[] item in DataMarshalList) length += item.Length;
            byte[] packet = new byte[length];
            BitConverter.GetBytes((int)m_Func).CopyTo(packet, 0);
            BitConverter.GetBytes(DataMarshalList.Count).CopyTo(packet, 4);
            int at = 8;
            foreach (byte[] item in DataMarshalList)
            {
                item.CopyTo(packet, at);
                at += item.Length;
            }
            return packet;
        }
    }

    /// <summary>Colour conversions for the OAL library.</summary>
    public static class CColorConverter
    {
        /// <summary>The colour as a Windows COLORREF (0x00BBGGRR).</summary>
        public static uint DrawingColorToUintColor(System.Drawing.Color color)
        {
            return (uint)(color.R | color.G << 8 | color.B << 16);
        }
    }
}
