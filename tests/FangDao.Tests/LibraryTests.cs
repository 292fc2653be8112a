/*
 * Checks the helper libraries directly, without the form. It covers building frames and checking
 * their checksums, DES encryption of log lines, and ObjectCopy. The expected frames are worked out
 * by hand in the comments of the first test.
 */
using System.Text;
using telreZo;
using Xunit;
using ZenriRen;

namespace FangDao.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void GetDataBuildsReadAndWriteFramesOfTheProtocol()
        {
            // 读：25 01 46 C2 0000，字节和 0x0267，校验 0x10000-0x0267 = FD99
            Assert.Equal("~250146C20000FD99\r", Encoding.ASCII.GetString(CommonMethod.GetData(null, 1, 0xC2)));
            // 写：INFO "01" 两个字符，LCHKSUM = (-2)&0xF = E，LENGTH E002；字节和 0x02D0，校验 FD30
            Assert.Equal("~25014642E00201FD30\r", Encoding.ASCII.GetString(CommonMethod.GetData(new byte[] { 0x01 }, 1, 0x42)));
        }

        [Fact]
        public void ChkResponseDataAcceptsAGoodFrameAndRefusesAChangedOne()
        {
            byte[] frame = Encoding.ASCII.GetBytes("~25014642E00201FD30\r");
            Assert.True(CommonMethod.ChkResponseData(frame));
            // Index 14 is the second INFO character. Changing "01" to "02" leaves the checksum
            // stale.
            frame[14] = (byte)'2';
            Assert.False(CommonMethod.ChkResponseData(frame));
        }

        [Fact]
        public void DesRoundTripsAndLeavesAForeignTextAlone()
        {
            string secret = Encryption.Instance.EncryptDES("2026-12-11 发送 ~250146C20000FD99", "zenriren");
            Assert.NotEqual("2026-12-11 发送 ~250146C20000FD99", secret);
            Assert.Equal("2026-12-11 发送 ~250146C20000FD99", Encryption.Instance.DecryptDES(secret, "zenriren"));
            // Text that is not ciphertext comes back unchanged rather than throwing.
            Assert.Equal("plain line!", Encryption.Instance.DecryptDES("plain line!", "zenriren"));
        }

        [Fact]
        public void CopyMakesANewInstanceWithTheSameWritableProperties()
        {
            var entity = new Entity { CmdAdr = 2, Cmd = 0x42, Data = new byte[] { 1 }, UseType = EnumObj.CmdUseType.PrtRelease };
            var copy = (Entity)ObjectCopy.Copy(entity);
            Assert.NotSame(entity, copy);
            Assert.Equal(2, copy.CmdAdr);
            Assert.Equal(0x42, copy.Cmd);
            // The copy is shallow: the new Entity shares the same Data array instance.
            Assert.Same(entity.Data, copy.Data);
            Assert.Equal(EnumObj.CmdUseType.PrtRelease, copy.UseType);
        }
    }
}
