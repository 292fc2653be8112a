/*
 * Builds and checks ASCII-hex command frames. GetData hex-encodes a payload behind a header and a
 * length field, then wraps the text as 0x7E, body, four checksum characters, 0x0D. ChkResponseData
 * recomputes the checksum of a received frame over the same body span. Both use the same rule as
 * ChkSum: the 16-bit sum of the body bytes, negated, written as four uppercase hex digits.
 */
using System;
using System.Text;
using System.Windows.Forms;
using telreZo;


namespace ZenriRen
{
    /// <summary>
    /// 公共方法定义类
    /// </summary>
    public static class CommonMethod
    {
        public static string ver = "25";
        #region 命令数据生成被调方法
        /// <summary>
        /// 接收的数据校验
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool ChkResponseData(byte[] data)
        {
            // The frame needs at least 5 bytes or GetString throws; the body summed runs from
            // data[1] up to data[Length-6].
            int sum = 0;
            string chkStr = Encoding.ASCII.GetString(data, data.Length - 5, 4);
            for (int i = 1; i < (data.Length - 5); i++)
            {
                sum = (sum + data[i]) & 0xFFFF;
            }
            // Negation gives the 16-bit two's complement, e.g. sum 0x01A3 yields "FE5D"; the match
            // against the received text is case-sensitive.
            string chkNum = ((UInt16)(~(sum % 0x10000) + 1)).ToString("X4");
            return chkNum == chkStr;
        }

        /// <summary>
        /// 获取数据帧
        /// </summary>
        /// <param name="data">data为空，或者数组长度为0，为read，附带数据为write</param>
        /// <param name="adr"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static byte[] GetData(byte[] data, byte adr, byte cmd)
        {
            // With no payload the length stays "0000": adr 0x01 and cmd 0x42 give body
            // "250146420000" and an 18-byte frame.
            string str = "0000";
            string code = "";
            if (data != null && data.Length != 0)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    code += data[i].ToString("X2");
                }
                byte[] infoData = Encoding.ASCII.GetBytes(code);
                str = InfoLength(infoData.Length);
            }
            string headStr = ver + adr.ToString("X2") + "46" + cmd.ToString("X2");
            byte[] sendData = Encoding.ASCII.GetBytes(headStr + str + code);
            byte[] chkData = CommonMethod.ChkSum(sendData, 0, sendData.Length);
            byte[] completeData = new byte[sendData.Length + 6];
            completeData[0] = 0x7E;
            completeData[completeData.Length - 1] = 0x0d;
            Array.Copy(sendData, 0, completeData, 1, sendData.Length);
            Array.Copy(chkData, 0, completeData, completeData.Length - 5, 4);
            return completeData;
        }

        /// <summary>
        /// The argument is the ASCII length, twice the payload byte count, and must fit in 12 bits;
        /// the top nibble is set so all four nibbles sum to 0 mod 16, e.g. 18 (0x012) has nibble
        /// sum 3 and becomes "D012".
        /// </summary>
        private static string InfoLength(int leng)
        {
            Int16 ichksum = (Int16)((leng & 0x0f) + ((leng & 0x00f0) >> 4) + ((leng & 0x0F00) >> 8));
            byte sum = (Byte)(~(ichksum % 16) + 1);
            return ((UInt16)(leng | (sum << 12))).ToString("X4");
        }

        /// <summary>
        /// 获取帧校验
        /// </summary>
        /// <param name="chk">校验的数据</param>
        /// <param name="start">开始位置</param>
        /// <param name="leng">长度</param>
        /// <returns></returns>
        public static byte[] ChkSum(byte[] chk, int start, int leng)
        {
            int sum = 0;
            for (int i = 0; i < leng; i++)
            {
                sum = (sum + chk[i + start]) & 0xFFFF;
            }

            string ret = ((UInt16)(~(sum % 0x10000) + 1)).ToString("X4");
            return Encoding.ASCII.GetBytes(ret);
        }

        #endregion

        #region 控制运行日志是否需要加密
        public static bool IsNeedSK = false;
        #endregion

        #region 锁对象

        public static object RunningLogLock = new object();
        public static object DatabaseLock = new object();
        public static object RecStatusLock = new object();
        #endregion
    }
}
