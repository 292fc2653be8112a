/*
 * Holds the state of one exchange with a carbon-storage box module: the address, command code and
 * info bytes to send, the bytes received back, the send time and the request status flags.
 * SendBytes passes InfoBytes, Adr and Cmd to CommonMethod.GetData to build the outgoing frame, so
 * those three should be set before it is called. The received bytes and status fields are public
 * and mutable, and nothing in this class updates them after construction.
 */
using System;
using System.Collections.Generic;

namespace ZenriRen
{
    public class FrameInfo
    {
        private string msg;//向该命令盒子发送的字符串消息。
        private byte cmd;
        /// <summary>
        /// 01   读取工作参数
        /// 04   读储碳盒模块当前一次测快中C
        /// 05   读储碳盒模块当前一次测慢中C量
        /// 06   读储碳盒模块十分钟测快中C量
        /// 07   读储碳盒模块十分钟测慢中C量
        /// 08   置当前时间
        /// 09   清仪器内部小时数据
        /// 10   进入校零模式
        /// 11   退出校零模式
        /// 12   进入校正系数模式，指定预剪切碳带段数
        /// 13   退出校正系数模式
        /// 14   校零
        /// 15   设置仪器本底值
        /// 16   读取校正系数
        /// 17   进入工作模式
        /// 18   进入待机模式
        /// 21   读储碳盒当前十分钟数据
        /// 24   读储碳盒模块当前十分钟标志C碳带空白值
        /// 26   读储碳盒模块历史标志C碳带空白值
        /// 27   读储碳盒模块标志C碳带空白值阈值
        /// 28   读储碳盒模块当前小时数据
        /// 29   读储碳盒模块当前小时数据
        /// 30   记录当前标志C碳带空白参数值
        /// 31   读储碳盒模块历史小时数据
        /// 32   读储碳盒模块十分钟测快中C量
        /// 33   读储碳盒模块十分钟测慢中C量
        /// 34   储碳盒模块采样用电磁阀
        /// 35   储碳盒模块开关
        /// </summary>
        public byte Cmd
        {
            get { return cmd; }
            set { cmd = value; }
        }

        /// <summary>
        /// 报文中包含的内容。信息按照先低位后高位的顺序发送
        /// </summary>
        byte[] infoBytes;
        /// <summary>
        /// Starts as null and is never allocated here; RecContentBytes returns whatever list was
        /// last assigned.
        /// </summary>
        List<byte> recContentBytes;
        public byte Adr
        { 
            get
            {
                return adr;
            }
            set { adr = value; }
        }

        /// <summary>
        /// Builds the frame from the values the properties hold at the moment of the call, in the
        /// order info bytes, address, command.
        /// </summary>
        public byte[] SendBytes()
        {
            return CommonMethod.GetData(InfoBytes, this.Adr, this.Cmd);
        }

        /// <summary>
        /// The backing field has no initializer, so this reads DateTime.MinValue until a send time
        /// is assigned.
        /// </summary>
        public DateTime CmdTime
        {
            get
            {
                return cmdTime;
            }
            set
            {
                cmdTime = value;
            }
        }
        
        /// <summary>
        /// This and ReqestStatus both start at Reqesting, so a new frame reads as still in progress
        /// until other code records a result.
        /// </summary>
        public EnumObj.RequestResult FirstByteRecStatus=EnumObj.RequestResult.Reqesting;

        /// <summary>
        /// Stays false until other code sets it once the expected bytes have all arrived.
        /// </summary>
        public bool IsMonitorBytesAllRec=false;
        private EnumObj.OperationType operationType;
        private EnumObj.PurposeType purposeType;
        private EnumObj.CmdUseType useType;

        public string Msg
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }

        public EnumObj.RequestResult ReqestStatus=EnumObj.RequestResult.Reqesting;

        public EnumObj.OperationType OperationType
        {
            get { return operationType; }
            set { operationType = value; }
        }

        public EnumObj.PurposeType PurposeType
        {
            get { return purposeType; }
            set { purposeType = value; }
        }

        public EnumObj.CmdUseType UseType
        {
            get { return useType; }
            set { useType = value; }
        }

        /// <summary>
        /// 监测到字节命令时，解析字节的顺序。
        /// </summary>
        public EnumObj.CmdIndex CmdIndex = EnumObj.CmdIndex.OnlyOne;

        public byte[] InfoBytes
        {
            get
            {
                return this.infoBytes;
            }
            set { infoBytes = value; }
        }

        public List<byte> RecContentBytes
        {
            get
            {
                return this.recContentBytes;
            }
            set { recContentBytes = value; }
        }

        /// <summary>
        /// 发送命令时间
        /// </summary>
        DateTime cmdTime;
        /// <summary>
        /// 储碳盒模块的通讯地址
        /// </summary>
        byte adr;
    }
}
