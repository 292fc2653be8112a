/*
 * Carries a request's outcome back to its caller: a Result code, a message that starts empty, and
 * the received content bytes, which stay null until assigned.
 */
using System.Collections.Generic;
using telreZo;

namespace ZenriRen
{
    public class ResponseInfo
    {
        public string Msg = "";
        private EnumObj.RequestResult _result;
        public EnumObj.RequestResult Result
        {
            set { _result = value; }
            get { return _result; }
        }
        private List<byte> _recContentBytes;
        public List<byte> RecContentBytes
        {
            set { _recContentBytes = value; }
            get { return _recContentBytes; }
        }
    }
}
