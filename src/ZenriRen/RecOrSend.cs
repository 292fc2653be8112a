/*
 * Holds one logged frame in either direction: its raw bytes, the Adr, Cid2 and PackIndex values, a
 * direction string, operation and purpose kinds, and a timestamp. It also renders the bytes as hex
 * or ASCII text for display.
 */
using System;
using System.Text;
using telreZo;

namespace ZenriRen
{
    public   class RecOrSend
    {
        /// <summary>
        /// Captured when the object is constructed, in 24-hour year-month-day form, so it records
        /// creation time rather than the moment the bytes were sent.
        /// </summary>
        public string TimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        private byte _packIndex;
        private byte _adr;
        private byte _cid2;
        private byte[] _allSendBytes;
        private string _direction;
        public byte PackIndex
        {
            get { return _packIndex; }
            set { _packIndex = value; }
        }
        public byte Adr
        {
            get { return _adr; }
            set { _adr = value; }
        }
        public byte Cid2
        {
            get { return _cid2; }
            set { _cid2 = value; }
        }
        public byte[] AllSendBytes
        {
            get { return _allSendBytes; }
            set { _allSendBytes = value; }
        }
        public string Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        public string DataHexStr
        {
            get
            {
                string dataStr = "";
                if (AllSendBytes != null)
                {
                    foreach (var allSendByte in AllSendBytes)
                    {
                        // Each byte becomes two uppercase hex digits plus a space, so {0x01, 0xAB}
                        // gives "01 AB " with a trailing space; null bytes give an empty string.
                        dataStr += allSendByte.ToString("X2") + " ";
                    }
                }
                return dataStr;
            }
        }
        public string DataAsciiStr
        {
            get
            {
                if (AllSendBytes == null)
                {
                    return "";
                }
                // ASCII decoding turns bytes above 0x7F into '?', so this view is exact only for
                // 7-bit data.
                return Encoding.ASCII.GetString(AllSendBytes);
            }
        }
        private EnumObj.OperationType _operationType;
        public EnumObj.OperationType OperationType
        {
            set { _operationType = value; }
            get { return _operationType; }
        }
        private EnumObj.PurposeType _purposeType;
        public EnumObj.PurposeType PurposeType
        {
            get { return _purposeType; }
            set { _purposeType = value; }
        }
    }
}
