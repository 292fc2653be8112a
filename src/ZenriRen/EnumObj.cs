/*
 * Groups the program's enums as nested types of one class, so callers write names such as
 * EnumObj.Command.GetAnalog. Every enum but Command uses int as its underlying type.
 */
namespace ZenriRen
{
    /// <summary>
    /// 枚举集合
    /// </summary>
    public class EnumObj
    {
        #region 命令定义
        /// <summary>
        /// 打开数据库需要用的
        /// </summary>
        public enum DataBaseType
        {
            /// <summary>
            /// 上位机数据结构
            /// </summary>
            UpperSetting = 0,
        }
        public enum PurposeType
        {
            /// <summary>
            /// Read is 0 and Write is 1 by implicit numbering.
            /// </summary>
            Read,
            Write
        }
        /// <summary>
        /// 定义单条请求命令，起始命令，中间命令，结束命令
        /// </summary>
        public enum CmdIndex
        {
            /// <summary>
            /// The numbers don't follow sequence order: the middle commands (Other, 3) come after
            /// LastOne (2), so compare members by name, not by size.
            /// </summary>
            OnlyOne = 0,
            FirstOne = 1,
            LastOne = 2,
            Other = 3,
        }

        /// <summary>
        /// 返回命令的值
        /// </summary>
        public enum RequestResult
        {
            Init = 0,
            Reqesting = 1,
            TimeOut = 2,
            Success = 3,
            GiveUp = 4,
            Fail = 5,
            /// <summary>
            /// Takes the value 6, following Fail.
            /// </summary>
            sdsafdsaf
        }



        /// <summary>
        /// 启用此功能的命令
        /// </summary>
        public enum CmdUseType
        {
            None = 0,
            TheftPreventionOff = 1,//启用防盗开关
            PrtRelease = 2,//启用开锁

        }

        /// <summary>
        /// 模拟量历史数据处理结果
        /// </summary>
        public enum StoreAnalysisResult
        {
            None = 0,
            Success = 1,
            Faild = 2,
            Nomore = 3,
        }


        #endregion
        #region 动画显示状态
        /// <summary>
        /// 动画效果显示状态
        /// </summary>
        public enum ImgType
        {
            None = 0,
            Loading = 1,
            Warning = 2,
            Ok = 3
        }
        #endregion

        #region 自动保存时保存文件类型
        public enum AutoSaveFileType
        {
            Excel = 0,
            Xml = 1,
        }
        #endregion



        /// <summary>
        /// Byte-based, so a member casts straight to the cmd byte that GetData hex-encodes, e.g.
        /// GetAnalog becomes "42" in the header.
        /// </summary>
        public enum Command : byte
        {
            GetVersionInfo = 0xc1,
            GetBarCode = 0xc2,
            GetPackCount = 0x90,
            GetAnalog = 0x42,
            GetAlarm = 0x44
        }

        public enum Communication
        {
            Init = 0,
            Normal = 1,
            TimeOut = 2,
            Err = 3,
            /// <summary>
            /// Takes the value 4, following Err.
            /// </summary>
            fdsgyjh,

        }
        #region 运行操作类型
        public enum OperationType
        {
            /// <summary>
            /// 监控系统
            /// </summary>
            Monitor = 0,
            /// <summary>
            /// 修改程序
            /// </summary>
            Manual,
        }
        #endregion


        #region 权限分级
        /// <summary>
        /// 权限分级
        /// </summary>
        public enum PwdType
        {
            SuperAdmin = 0,
            User = 1,
            NonePwd = 2
        }

        #endregion
    }
}
