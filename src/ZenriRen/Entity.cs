/*
 * Plain data holder for one command: an address, a command byte, a payload, the encoded frame to
 * send and two enum tags, each behind a get/set property with no checks.
 */
namespace ZenriRen
{
    public class Entity
    {
        private byte cmdAdr;
        private byte cmd;
        private byte[] data;
        private byte[] sendinfo;
        private EnumObj.OperationType operationType;
        private EnumObj.CmdUseType useType;
        public byte CmdAdr
        {
            get { return cmdAdr; }
            set { cmdAdr = value; }
        }
        public byte Cmd
        {
            get { return cmd; }
            set { cmd = value; }
        }
        /// <summary>
        /// Data and SendInfo return the stored array itself, so changes a caller makes to it show
        /// up in the entity.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public byte[] SendInfo
        {
            get { return sendinfo; }
            set { sendinfo = value; }
        }
        public EnumObj.OperationType OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }
        public EnumObj.CmdUseType UseType
        {
            get { return useType; }
            set { useType = value; }
        }
    }
}
