using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
            return (T)form.Controls.Find(name, true)[0];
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
            btnSend.PerformClick();
            DateTime end = DateTime.Now.AddSeconds(5);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (!btnSend.Enabled && DateTime.Now < end);
        }

        [Fact]
        public void BarCodeOfEachAddressIsShownAndEachFrameLogged()
        {
            using (var form = new FrmMain())
            {
                form.Show();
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
            using (var form = new FrmMain())
            {
                form.Show();
                Send(form, Port, "5", EnumObj.Command.GetVersionInfo);
                Assert.Equal("超时无应答", Find<Label>(form, "lblMsg").Text);
            }
        }

        [Fact]
        public void NoPortOrNoNumberSendsNothing()
        {
            using (var form = new FrmMain())
            {
                form.Show();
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
        public void RunningLogIsEncryptedWhenIsNeedSK()
        {
            CommonMethod.IsNeedSK = true;
            try
            {
                using (var form = new FrmMain())
                {
                    form.Show();
                    Send(form, Port, "1", EnumObj.Command.GetPackCount);
                    string line = File.ReadAllLines(FrmMain.RunningLogPath).Last();
                    string plain = Encryption.Instance.DecryptDES(line, FrmMain.RunningLogKey);
                    Assert.NotEqual(line, plain);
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
