// 电池包替身（stand-in），不是真设备：从标准输入读请求帧，在标准输出上像地址 1、2 的两个电池包那样应答
// （VER 25、请求的 ADR、CID1 46、RTN 00、LENGTH、INFO、CHKSUM、EOI）；其他地址不应答。
// stubs/battery 用 socat 把它接到一个伪终端上。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZenriRen;

namespace BatteryStub
{
    static class Program
    {
        static void Main()
        {
            Stream input = Console.OpenStandardInput();
            Stream output = Console.OpenStandardOutput();
            var frame = new List<byte>();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b == 0x7E)
                {
                    frame.Clear();
                }
                frame.Add((byte)b);
                if (b != 0x0D)
                {
                    continue;
                }
                byte[] reply = Reply(Encoding.ASCII.GetString(frame.ToArray()));
                frame.Clear();
                if (reply != null)
                {
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
            }
        }

        /// <summary>
        /// 请求帧的应答帧，不应答时为 null
        /// </summary>
        static byte[] Reply(string request)
        {
            if (request.Length < 18)
            {
                return null;
            }
            byte adr = Convert.ToByte(request.Substring(3, 2), 16);
            string infoHex = request.Substring(13, request.Length - 18);
            byte index = infoHex.Length >= 2 ? Convert.ToByte(infoHex.Substring(0, 2), 16) : (byte)0;
            byte[] info;
            switch ((EnumObj.Command)Convert.ToByte(request.Substring(7, 2), 16))
            {
                case EnumObj.Command.GetVersionInfo: info = Encoding.ASCII.GetBytes("ZR-BMS V1.00"); break;
                case EnumObj.Command.GetBarCode: info = Encoding.ASCII.GetBytes("ZRBMS" + adr.ToString("D4")); break;
                case EnumObj.Command.GetPackCount: info = new byte[] { 2 }; break;
                case EnumObj.Command.GetAnalog: info = new byte[] { index, 0x0C, 0xE4, 0x19 }; break;
                case EnumObj.Command.GetAlarm: info = new byte[] { index, 0x00, 0x00 }; break;
                default: return null;
            }
            return adr == 1 || adr == 2 ? CommonMethod.GetData(info, adr, 0x00) : null;
        }
    }
}
