/*
 * Drives a real FrmMain through its controls by name, as a user would, against packs answering at
 * addresses 1 and 2 on the port named by BATTERY_PORT. Send pumps Windows messages while it waits
 * for the send button to come back. Without this, the background Exchange would block forever in
 * AddLog's Invoke. The tests share static state, namely CommonMethod.IsNeedSK, the running log and
 * Language.xls. Tests that change that state restore it in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using telreZo;
using Xunit;
using ZenriRen;

namespace FangDao.Tests
{
    /// <summary>
    /// 主窗体：在 Xvfb 下、经 stubs/battery 的替身电池包（$BATTERY_PORT）
    /// </summary>
    public class FrmMainTests
    {
        private static readonly string Port = Environment.GetEnvironmentVariable("BATTERY_PORT");

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search is recursive. A missing name throws IndexOutOfRangeException because [0]
            // is taken from an empty array.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 如 Program 般创建并显示主窗体，再选定语言
        /// </summary>
        private static FrmMain Open(string language)
        {
            var form = new FrmMain();
            // Show raises Load, which fills cmbLanguage before the item is selected here.
            form.Show();
            Find<ComboBox>(form, "cmbLanguage").SelectedItem = language;
            return form;
        }

        /// <summary>
        /// 如用户般填写并点击发送，等到发送按钮恢复
        /// </summary>
        private static void Send(Form form, string port, string adr, EnumObj.Command cmd)
        {
            Find<ComboBox>(form, "cmbPort").Text = port;
            Find<TextBox>(form, "txtAdr").Text = adr;
            Find<ComboBox>(form, "cmbCmd").SelectedItem = cmd;
            var btnSend = Find<Button>(form, "btnSend");
            // PerformClick runs btnSend_Click synchronously. If validation fails, the button is
            // still enabled, so the loop below runs only once.
            btnSend.PerformClick();
            DateTime end = DateTime.Now.AddSeconds(5);
            do
            {
                // This processes the Invoke calls queued by Exchange. The 5 s bound is well above
                // the roughly 1 s reply window.
                Application.DoEvents();
                Thread.Sleep(10);
            } while (!btnSend.Enabled && DateTime.Now < end);
        }

        [Fact]
        public void BarCodeOfEachAddressIsShownAndEachFrameLogged()
        {
            using (var form = Open("中文"))
            {
                var grid = Find<DataGridView>(form, "gridvwLog");
                Send(form, Port, "1", EnumObj.Command.GetBarCode);
                Assert.Contains("ZRBMS0001", Find<TextBox>(form, "txtResult").Text);
                Assert.Equal(2, grid.Rows.Count);
                Send(form, Port, "2", EnumObj.Command.GetBarCode);
                Assert.Contains("ZRBMS0002", Find<TextBox>(form, "txtResult").Text);
                Assert.Equal(4, grid.Rows.Count);
                Assert.StartsWith("7E 32 35 30 32 34 36 43 32", (string)grid.Rows[2].Cells[4].Value);
            }
        }

        [Fact]
        public void AnAddressWithNoPackTimesOut()
        {
            using (var form = Open("中文"))
            {
                // Only addresses 1 and 2 answer, so address 5 gets no bytes and ends in the
                // timeout text.
                Send(form, Port, "5", EnumObj.Command.GetVersionInfo);
                Assert.Equal("超时无应答", Find<Label>(form, "lblMsg").Text);
            }
        }

        [Fact]
        public void APortThatHangsUpEndsTheQuery()
        {
            const string port = "/tmp/ttyHangUp";
            // socat creates a pseudo-terminal at this path whose far side reads one byte and
            // exits. The port therefore hangs up during the exchange. The test expects the timeout
            // text and a re-enabled button.
            using (Process.Start("socat", "PTY,link=" + port + ",raw,echo=0 SYSTEM:\"head -c 1 >/dev/null\""))
            using (var form = Open("中文"))
            {
                // This waits up to 5 s (50 × 100 ms) for socat to create the link.
                for (int i = 0; i < 50 && !File.Exists(port); i++)
                {
                    Thread.Sleep(100);
                }
                Send(form, port, "1", EnumObj.Command.GetVersionInfo);
                Assert.Equal("超时无应答", Find<Label>(form, "lblMsg").Text);
                Assert.True(Find<Button>(form, "btnSend").Enabled);
            }
        }

        [Fact]
        public void NoPortOrNoNumberSendsNothing()
        {
            // The three checks cover three early exits: an empty port (text 101), a non-numeric
            // address (text 102) and a port that cannot open (text 103). None of them reaches
            // Write, so the grid stays empty.
            using (var form = Open("中文"))
            {
                Send(form, "", "1", EnumObj.Command.GetVersionInfo);
                Assert.Equal("请选择或输入串口", Find<Label>(form, "lblMsg").Text);
                Send(form, Port, "x", EnumObj.Command.GetVersionInfo);
                Assert.Equal("地址、波特率须为数字，数据须为十六进制", Find<Label>(form, "lblMsg").Text);
                Send(form, "/nonexistent/tty", "1", EnumObj.Command.GetVersionInfo);
                Assert.StartsWith("串口无法打开", Find<Label>(form, "lblMsg").Text);
                Assert.Equal(0, Find<DataGridView>(form, "gridvwLog").Rows.Count);
            }
        }

        [Fact]
        public void SwitchingLanguageTranslatesTheWindowEveryTime()
        {
            // Switching back and forth checks that every switch retranslates the window. It also
            // checks that messages use the current language.
            using (var form = Open("English"))
            {
                var cmbLanguage = Find<ComboBox>(form, "cmbLanguage");
                Assert.Equal(new object[] { "中文", "English" }, cmbLanguage.Items.Cast<object>());
                AssertTexts(form, "FangDao Anti-theft", "Send", "Time");
                cmbLanguage.SelectedItem = "中文";
                AssertTexts(form, "防盗", "发送", "时间");
                cmbLanguage.SelectedItem = "English";
                AssertTexts(form, "FangDao Anti-theft", "Send", "Time");
                Send(form, "", "1", EnumObj.Command.GetVersionInfo);
                Assert.Equal("Choose or type a port", Find<Label>(form, "lblMsg").Text);
            }
        }

        [Fact]
        public void IdsTypedAsTextAndRowsWithNoTypeDoNotStopTheLanguagePack()
        {
            // Edits the shipped workbook. It stores ID 1 as text, adds a row with only ID 200, and
            // adds ID 201 with a number in the second column. English must still load and ID 1
            // must still resolve. Finally the original bytes are written back for later tests.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Language", "Language.xls");
            byte[] shipped = File.ReadAllBytes(path);
            try
            {
                HSSFWorkbook book;
                using (var stream = File.OpenRead(path))
                {
                    book = new HSSFWorkbook(stream);
                }
                var sheet = book.GetSheetAt(0);
                sheet.GetRow(1).GetCell(0).SetCellValue("1");
                sheet.CreateRow(sheet.LastRowNum + 1).CreateCell(0).SetCellValue(200);
                var row = sheet.CreateRow(sheet.LastRowNum + 1);
                row.CreateCell(0).SetCellValue(201);
                row.CreateCell(1).SetCellValue(1);
                using (var stream = File.Create(path))
                {
                    book.Write(stream);
                }
                using (var form = Open("English"))
                {
                    Assert.Equal("FangDao Anti-theft", form.Text);
                    Assert.Equal("FangDao Anti-theft", LanguagePack.GetLanguageText(1));
                }
            }
            finally
            {
                File.WriteAllBytes(path, shipped);
            }
        }

        private static void AssertTexts(Form form, string title, string send, string timeHeader)
        {
            Assert.Equal(title, form.Text);
            Assert.Equal(send, Find<Button>(form, "btnSend").Text);
            Assert.Equal(timeHeader, Find<DataGridView>(form, "gridvwLog").Columns[0].HeaderText);
        }

        [Fact]
        public void RunningLogIsEncryptedWhenIsNeedSK()
        {
            // This flag is static and shared by all tests, so it is reset to false in finally.
            CommonMethod.IsNeedSK = true;
            try
            {
                using (var form = Open("中文"))
                {
                    Send(form, Port, "1", EnumObj.Command.GetPackCount);
                    // The last line is the receive entry, because AddLog writes the send line
                    // first.
                    string line = File.ReadAllLines(FrmMain.RunningLogPath).Last();
                    string plain = Encryption.Instance.DecryptDES(line, FrmMain.RunningLogKey);
                    Assert.NotEqual(line, plain);
                    // The decrypted line must end with direction 接收, address 01, command 90
                    // (GetPackCount) and the same hex text as row 1 of the grid.
                    Assert.EndsWith(" 接收 01 90 " + Find<DataGridView>(form, "gridvwLog").Rows[1].Cells[4].Value, plain);
                }
            }
            finally
            {
                CommonMethod.IsNeedSK = false;
            }
        }
    }
}
