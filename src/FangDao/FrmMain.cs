/*
 * Runs one request and reply with a battery pack over a serial port and shows the result. On load,
 * the form fills the port, command and language lists. Changing the language reloads the pack and
 * retranslates the controls. btnSend_Click checks the input, builds a FrameInfo, disables the
 * button and hands the exchange to a background thread. Exchange writes the frame, collects bytes
 * until a carriage return, a deadline or a read error, logs each direction through AddLog, judges
 * the reply with GetResponse and re-enables the button. AddLog marshals onto the UI thread, then
 * appends to RunningLogPath under CommonMethod.RunningLogLock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using telreZo;
using ZenriRen;

namespace FangDao
{
    /// <summary>
    /// 主窗体：经串口查询电池包
    /// </summary>
    public partial class FrmMain : Form
    {
        #region 运行日志
        /// <summary>
        /// 运行日志加密密钥
        /// </summary>
        public const string RunningLogKey = "ZenriRen";
        /// <summary>
        /// 运行日志文件
        /// </summary>
        public static readonly string RunningLogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunningLog.txt");
        #endregion

        public FrmMain()
        {
            InitializeComponent();
        }

        #region 窗体加载
        /// <summary>
        /// The commands are listed in enum order and the first is preselected. The language pack is
        /// loaded before LanguageNameList is read. If the system language is not in that list, the
        /// list's first entry is chosen instead.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            UiMethod.ComboxItemAddRange(cmbPort, SerialPort.GetPortNames());
            foreach (var cmd in Enum.GetValues(typeof(EnumObj.Command)))
            {
                UiMethod.ComboxItemAdd(cmbCmd, cmd);
            }
            UiMethod.SetComboxSelected(cmbCmd, 0);
            LanguagePack.LoadLanguagePack(LanguagePack.SystemLanguage);
            UiMethod.ComboxItemAddRange(cmbLanguage, LanguagePack.LanguageNameList.ToArray());
            UiMethod.SetComboBoxItem(cmbLanguage, LanguagePack.LanguageNameList.Contains(LanguagePack.SystemLanguage)
                ? LanguagePack.SystemLanguage : LanguagePack.LanguageNameList[0]);
        }

        /// <summary>
        /// 切换语言：载入所选语言并更新界面
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pack must be loaded before LanguageShowToUi runs, or the controls would get the
            // previous language's texts.
            LanguagePack.LoadLanguagePack(UiMethod.GetComboxSelectedItem(cmbLanguage));
            LanguagePack.LanguageShowToUi(this, Controls);
        }
        #endregion

        #region 发送命令
        private void btnSend_Click(object sender, EventArgs e)
        {
            string port = cmbPort.Text.Trim();
            byte adr;
            int baud;
            byte[] info;
            // Input errors are reported by text id and nothing is sent; 101 means no port was
            // given.
            if (port == "")
            {
                UiMethod.SetControlText(lblMsg, LanguagePack.GetLanguageText(101));
                return;
            }
            // Short-circuit order means info is only parsed once the address (decimal 0–255) and
            // the baud rate are valid. Empty data gives an empty array, not null, so it passes.
            if (!byte.TryParse(txtAdr.Text.Trim(), out adr) || !int.TryParse(cmbBaud.Text.Trim(), out baud)
                || (info = HexToBytes(txtData.Text)) == null)
            {
                UiMethod.SetControlText(lblMsg, LanguagePack.GetLanguageText(102));
                return;
            }
            // An empty INFO marks a read and any data marks a write. For example, "01 02" gives
            // {0x01, 0x02} and Write.
            var frame = new FrameInfo
            {
                Adr = adr,
                Cmd = (byte)(EnumObj.Command)cmbCmd.SelectedItem,
                InfoBytes = info,
                PurposeType = info.Length == 0 ? EnumObj.PurposeType.Read : EnumObj.PurposeType.Write,
                OperationType = EnumObj.OperationType.Manual,
                CmdTime = DateTime.Now
            };
            // The button stays disabled until Exchange finishes; the tests poll this to know the
            // exchange ended.
            UiMethod.SetControlEnabled(btnSend, false);
            // A background thread keeps the window responsive during the wait and does not keep
            // the process alive on exit.
            new Thread(() => Exchange(port, baud, frame)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 后台线程：发送一帧，等待应答（至 EOI，约 1 秒），校验并显示
        /// </summary>
        private void Exchange(string port, int baud, FrameInfo frame)
        {
            // A ReadByte that gets nothing for 1000 ms throws TimeoutException, which ends the
            // read loop below.
            var serial = new SerialPort(port, baud) { ReadTimeout = 1000 };
            try
            {
                // If the port fails to open, the user sees text 103 plus the port name, nothing is
                // logged and the button is re-enabled.
                serial.Open();
            }
            catch (Exception)
            {
                UiMethod.SetControlText(lblMsg, LanguagePack.GetLanguageText(103) + port);
                UiMethod.SetControlEnabled(btnSend, true);
                return;
            }
            var rec = new List<byte>();
            // Disposing closes the port before the reply is parsed and the button is re-enabled.
            using (serial)
            {
                byte[] send = frame.SendBytes();
                // The send row is logged before reading. Because AddLog uses Invoke, it finishes
                // before the first read. The deadline is only checked between bytes, and each
                // ReadByte may itself wait up to ReadTimeout. The loop stops right after a 0x0D
                // byte. A timeout, an I/O error (such as a hung-up port) or a closed port is
                // swallowed, and whatever arrived so far is still judged.
                try
                {
                    serial.Write(send, 0, send.Length);
                    AddLog(new RecOrSend { Direction = "发送", Adr = frame.Adr, Cid2 = frame.Cmd, AllSendBytes = send });
                    DateTime end = DateTime.Now.AddSeconds(1);
                    int b;
                    while (DateTime.Now < end && (rec.Count == 0 || rec[rec.Count - 1] != 0x0D) && (b = serial.ReadByte()) != -1)
                    {
                        rec.Add((byte)b);
                    }
                }
                catch (Exception ex) when (ex is TimeoutException || ex is IOException || ex is InvalidOperationException)
                {
                }
            }
            byte[] data = rec.ToArray();
            // A partial reply without EOI is still logged when at least one byte came back.
            if (data.Length > 0)
            {
                AddLog(new RecOrSend { Direction = "接收", Adr = frame.Adr, Cid2 = frame.Cmd, AllSendBytes = data });
            }
            ResponseInfo response = GetResponse(data);
            UiMethod.SetControlText(lblMsg, response.Msg);
            // RecContentBytes is only set on success, so other outcomes show an empty result. For
            // example, {0x5A, 0x52} shows as "5A 52", a newline, then "ZR".
            byte[] content = response.RecContentBytes == null ? new byte[0] : response.RecContentBytes.ToArray();
            UiMethod.SetControlText(txtResult, BitConverter.ToString(content).Replace("-", " ") + Environment.NewLine + Encoding.ASCII.GetString(content));
            UiMethod.SetControlEnabled(btnSend, true);
        }

        /// <summary>
        /// 应答帧：~ VER ADR CID1 RTN LENGTH INFO CHKSUM \r
        /// </summary>
        private static ResponseInfo GetResponse(byte[] data)
        {
            // Timeout (text 104) stays the result when nothing came back or the last byte is not
            // CR.
            var response = new ResponseInfo { Result = EnumObj.RequestResult.TimeOut, Msg = LanguagePack.GetLanguageText(104) };
            if (data.Length == 0 || data[data.Length - 1] != 0x0D)
            {
                return response;
            }
            response.Result = EnumObj.RequestResult.Fail;
            // Offsets: ~ is at 0, VER at 1–2, ADR at 3–4, CID1 at 5–6, RTN at 7–8, LENGTH at 9–12,
            // INFO from 13, then a 4-character CHKSUM and CR. 1+2+2+2+2+4+4+1 = 18 is the length
            // with empty INFO, so anything shorter is malformed.
            string rtn = data.Length < 18 ? "" : Encoding.ASCII.GetString(data, 7, 2);
            if (rtn == "" || !CommonMethod.ChkResponseData(data))
            {
                response.Msg = LanguagePack.GetLanguageText(105);
            }
            else if (rtn != "00")
            {
                // A nonzero RTN is shown after text 106. For example, RTN "04" appears as that
                // text followed by "04".
                response.Msg = LanguagePack.GetLanguageText(106) + rtn;
            }
            else
            {
                response.Result = EnumObj.RequestResult.Success;
                response.Msg = LanguagePack.GetLanguageText(107);
                // INFO holds data.Length − 18 hex characters. A 9-byte barcode therefore needs a
                // 36-byte frame. INFO that is not hex becomes empty content.
                response.RecContentBytes = new List<byte>(HexToBytes(Encoding.ASCII.GetString(data, 13, data.Length - 18)) ?? new byte[0]);
            }
            return response;
        }

        /// <summary>
        /// 十六进制文本转字节，不是十六进制时为 null
        /// </summary>
        private static byte[] HexToBytes(string hex)
        {
            // Only spaces are removed. "0C E4" becomes "0CE4" and gives {0x0C, 0xE4}. "ABC" parses
            // "AB" but returns null because the length is odd. "" gives an empty array.
            hex = hex.Replace(" ", "");
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, null, out bytes[i]))
                {
                    return null;
                }
            }
            return hex.Length % 2 == 0 ? bytes : null;
        }
        #endregion

        #region 日志
        /// <summary>
        /// AddLog uses this to call itself again on the grid's UI thread.
        /// </summary>
        private delegate void AddLogCallBack(RecOrSend log);
        /// <summary>
        /// 收发帧加入日志表格，并写入运行日志（IsNeedSK 时加密）
        /// </summary>
        private void AddLog(RecOrSend log)
        {
            // Invoke blocks the background thread until the row is added and the file line is
            // written.
            if (gridvwLog.InvokeRequired)
            {
                gridvwLog.Invoke(new AddLogCallBack(AddLog), log);
                return;
            }
            // Values follow the designer's column order. Address and command are two-digit hex, so
            // address 1 is "01" and command 0x90 is "90". Cid2 holds the request's command byte,
            // also for received frames.
            gridvwLog.Rows.Add(log.TimeStr, log.Direction, log.Adr.ToString("X2"), log.Cid2.ToString("X2"), log.DataHexStr, log.DataAsciiStr);
            // The file line carries no ASCII column.
            string line = log.TimeStr + " " + log.Direction + " " + log.Adr.ToString("X2") + " " + log.Cid2.ToString("X2") + " " + log.DataHexStr;
            // Writers that take the same lock do not interleave their appends.
            lock (CommonMethod.RunningLogLock)
            {
                // Each line is encrypted on its own, so the file can be decrypted line by line.
                File.AppendAllText(RunningLogPath, (CommonMethod.IsNeedSK ? Encryption.Instance.EncryptDES(line, RunningLogKey) : line) + Environment.NewLine);
            }
        }
        #endregion
    }
}
