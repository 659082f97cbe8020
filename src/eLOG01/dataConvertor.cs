/*
 * Builds fixed-layout request frames for a serial device and reduces raw status registers to
 * indexes into display tables of name and colour pairs. The request builders fill a byte buffer
 * with the device ID, a command byte and big-endian fields. They then append two check bytes from
 * CheckData.CRC16_C. UshortsToStatusIndexes tests bits of a ushort array in a fixed priority order
 * and returns five indexes. No state is kept between calls.
 */
using System;
using System.Text;
using System.Collections;

namespace eLOG01
{
    /// <summary>
    /// 数据转换类
    /// </summary>
    public class dataConvertor
    {

        #region ** 请求报文构建 **
        /// <summary>
        /// 请求读取串口参数和从机ID
        /// </summary>
        /// <returns>返回请求报文</returns>
        public static byte[] requestReadSerialPortAndSlaveID()
        {
            // The whole frame, check bytes included, is a fixed literal, so the device ID is not a
            // parameter and nothing is computed. A new array is built on every call, so a caller
            // may change it without affecting later calls.
            byte[] requestData = new byte[8] { 0xF8, 0x45, 0x00, 0x01, 0x01, 0xF8, 0x89, 0xBE };
            return requestData;
        }
        /// <summary>
        /// 请求读取数据记录条数
        /// </summary>
        /// <returns>返回请求报文</returns>
        public static byte[] requestReadDataLogCount(Byte deviceID)
        {
            // The payload is 15 bytes: the device ID, the command byte 0x46, and thirteen zero
            // bytes.
            ushort dataLength = 15;
            byte[] data = new byte[dataLength];

            data[0] = deviceID;
            data[1] = 0x46;
            data[2] = 0x00;
            data[3] = 0x00;//R01
            data[4] = 0x00;//R02 
            data[5] = 0x00;//R03 
            data[6] = 0x00;//R04 
            data[7] = 0x00;//R05
            data[8] = 0x00;//R06
            data[9] = 0x00;//R07 
            data[10] = 0x00;//R08
            data[11] = 0x00;//R09
            data[12] = 0x00;//R10
            data[13] = 0x00;//R11 
            data[14] = 0x00;//R12

            // The frame is the payload plus two check bytes. The CRC result is written as
            // crcData[1] followed by crcData[0], so its bytes appear in the reverse of the order
            // the helper returns them.
            byte[] returnData = new byte[dataLength + 2];
            byte[] crcData = CheckData.CRC16_C(data);
            for (int i = 0; i < dataLength; i++)
            {
                returnData[i] = data[i];
            }
            returnData[dataLength] = crcData[1];
            returnData[dataLength + 1] = crcData[0];

            return returnData;
        }
        /// <summary>
        /// 请求读取历史数据
        /// </summary>
        /// <param name="startNum">开始记录编号</param>
        /// <param name="logCount">记录条数</param>
        /// <returns>返回请求报文</returns>
        public static byte[] requestReadDataLog(Byte deviceID, Int32 startNum, Byte logCount)
        {
            // The payload is 11 bytes: the device ID, command byte 0x47, a zero byte, a 4-byte
            // start number and a 4-byte count.
            ushort dataLength = 11;
            byte[] data = new byte[dataLength];
            data[0] = deviceID;
            data[1] = 0x47;
            data[2] = 0x00;

            // startNum is split big-endian into four bytes; for example 300 gives 0, 0, 1, 44. A
            // negative startNum produces negative remainders, and Convert.ToByte then throws
            // OverflowException.
            data[3] = Convert.ToByte(startNum / 16777216);// D17000, 高字节
            data[4] = Convert.ToByte(startNum % 16777216 / 65536);
            data[5] = Convert.ToByte(startNum % 65536 / 256);
            data[6] = Convert.ToByte(startNum % 65536 % 256);// D17001，低字节

            // logCount is a Byte, so the three upper bytes are always 0 and data[10] carries the
            // whole count.
            data[7] = Convert.ToByte(logCount / 16777216);// D17002，高字节
            data[8] = Convert.ToByte(logCount % 16777216 / 65536);
            data[9] = Convert.ToByte(logCount % 65536 / 256);
            data[10] = Convert.ToByte(logCount % 65536 % 256);// D17003，低字节

            // This uses the same two-byte tail as the record-count request: the payload is copied,
            // then crcData[1] and crcData[0] are appended.
            byte[] returnData = new byte[dataLength + 2];
            byte[] crcData = CheckData.CRC16_C(data);
            for (int i = 0; i < dataLength; i++)
            {
                returnData[i] = data[i];
            }
            returnData[dataLength] = crcData[1];
            returnData[dataLength + 1] = crcData[0];

            return returnData;
        }
        /// <summary>
        /// 请求读取数据（采样）周期
        /// </summary>
        /// <returns>返回请求报文</returns>
        public byte[] requestReadDataCircle(Byte deviceID)
        {
            byte[] data = new Byte[] { };
            return data;
        }
        /// <summary>
        /// 请求设置数据（采样）周期
        /// </summary>
        /// <param name="dataCircle">数据周期，单位为分钟</param>
        /// <returns>返回请求报文</returns>
        public byte[] requestSetDataCircle(Byte deviceID, Byte dataCircle)
        {
            byte[] data = new Byte[] { };
            return data;
        }

        #endregion

        #region ** 类数组（状态记录、文字说明、状态文字颜色）  **

        /// <summary>
        /// 控制状态
        /// </summary>
        public static readonly string[][] ArrayStatus = new string[][]{
            /* 控制状态（0） : *///文字, 颜色
         new string[] { "Input", "Green" },                //有输入电压
         new string[] { "CutOut", "Black" },             //无输入电压
         new string[] { "ChargeMOSTShortCircuit", "Red" },            //充电MOS管短路
         new string[] { "AntireverseMOSTShortCircuit", "Red" },            //防反向MOS管短路
         new string[] { "MOSTOpenCircuit", "Red" },          //MOS管开路
         new string[] { "OutputOverCurrent", "Red" },         //输出电流过大
         new string[] { "NotConnectToController", "Black" },      //未连接控制器
         new string[] { "PhotocellVoltTooHigh", "Red" },           //光电板电压过高
         new string[] { "PhotocellVoltError", "Red" },      //光电板电压异常
        };
        /// <summary>
        /// 充电状态
        /// </summary>
        public static readonly string[][] ChargeStatus = new string[][]{
            /* 充电状态（1-2） : *///文字, 颜色
            new string[] { "NotCharging", "Black" },         //不充电
            new string[] { "FloatCharge", "Green" },         //浮充
            new string[] { "RaisingCharge", "Green" },       //升压
            new string[] { "EqualizingCharge", "Green" }     //均充
        };
        /// <summary>
        /// 电池状态
        /// </summary>
        public static readonly string[][] BatteryStatus = new string[][]{
            /* 电池状态（3-4） : *///文字, 颜色
            new string[] { "Normal", "Green" },       //电池状态正常
            new string[] { "Overvoltage", "Red" },       //电池过压
            new string[] { "Undervoltage", "Black" },      //低电压报警/额定电压
            new string[] { "Overdischarge", "Red" },      //过放报警
            new string[] { "BatteryError", "Red" },       //电池异常
            new string[] { "OverMaxTemp", "Red" },     //温度超过工作最大值
            new string[] { "UnderMinTemp", "Red" },     //温度超过工作最小值
            new string[] { "InnerResistanceError", "Red" },     //电池内阻异常
        };
        /// <summary>
        /// 负载状态
        /// </summary>
        public static readonly string[][] LoadStatus = new string[][]{
            /* 负载状态（5-7） : */   //文字, 颜色
            new string[] { "On", "Green" },       //开启负载
            new string[] { "Off", "Black" },      //关闭负载
            new string[] { "Overload", "Red" },      //负载过载
            new string[] { "ShortCircuit", "Red" },       //短路保护
            new string[] { "MOSTShortCircuit", "Red" },       //MOS管短路
            new string[] { "LoadOverCurrent", "Red" },       //负载过流
            new string[] { "OutputOvervoltage", "Red" },     //输出过压
            new string[] { "BoosterOvervoltage", "Red" },     //升压过压
            new string[] { "HighSideShortCircuit", "Red" },     //高侧短路
            new string[] { "OutputVoltageError", "Black" },      //输出电压不正常
            new string[] { "UnableToStopDischarging", "Red" },       //无法关闭放电
            new string[] { "UnableToDischarge", "Black" },       //低压无法放电
            new string[] { "LoadOpenCircuit", "Black" },       //负载开路
        };
        /// <summary>
        /// 控制器状态
        /// </summary>
        public static readonly string[][] ControllerStatus = new string[][]{
            /* 控制器状态（8-11） : *///文字, 颜色
            new string[] { "Normal", "Green" },       //控制器温度正常
            new string[] { "Overheating", "Red" },       //控制器温度过高
            new string[] { "RatedVoltageError", "Red" },      //额定电压错误
            new string[] { "ThreeWayImbalance", "Red" },      //三路控制不平衡
        };
        #endregion

        #region ** 报文转换 **

        /// <summary>
        /// 将ushort数组转换为工作状态索引
        /// 注：对应数据格式索引为0～12位（数据起始位置为索引0）
        /// </summary>
        /// <returns>状态索引</returns>
        public static int[] UshortsToStatusIndexes(ushort[] data)
        {
            // The slots are zero-initialised, so any slot that no branch below assigns stays 0.
            // Slot 0 is set from 0 to 8 and slot 1 from 0 to 3, matching the row counts of
            // ArrayStatus and ChargeStatus. data must hold at least three values, or four when the
            // last branch of slot 4 is taken; otherwise an IndexOutOfRangeException is thrown.
            int[] arrIndexes = new int[5];

            int batteryVdcLevel = (data[0] & 0x0F);//D17006（寄存器地址低8位）
            int loadVdcLevel = (data[0] & 0xF0) >> 4;
            // On a little-endian host, BitArray index i is bit i of the ushort value, which is how
            // the bit tests below read the registers.
            BitArray arrayStatus1 = new BitArray(BitConverter.GetBytes(data[0]));    //D17006
            BitArray arrayStatus2 = new BitArray(BitConverter.GetBytes(data[1]));    //D17007
            BitArray arrayStatus3 = new BitArray(BitConverter.GetBytes(data[2]));    //D17008

            // Slot 1 is bits 2–3 of data[1]; for example, 0x0008 gives 2. Slot 0 reads this value
            // in its fallback branch, so it must be set first.
            arrIndexes[1] = (data[1] & 0x0C) >> 2;

            // Bit 15 of data[0] has the highest priority for slot 4, then bit 6 of data[1]. Only
            // when both are clear is data[3] copied unchanged.
            if (arrayStatus1[15])
            {
                arrIndexes[4] = 2;
            }
            else if (arrayStatus2[6])
            {
                arrIndexes[4] = 3;
            }
            else
            {
                arrIndexes[4] = data[3];//D17009
            }

            // For slot 0, the first set bit wins in the order 13, 11, 12, 10 of data[1]. Next, the
            // top two bits of data[1] add 5; for example, 0x8000 gives 2 + 5 = 7. If none of these
            // match, the result is 0 when slot 1 is nonzero and 1 otherwise.
            if (arrayStatus2[13])
            {
                arrIndexes[0] = 2;
            }
            else if (arrayStatus2[11])
            {
                arrIndexes[0] = 3;
            }
            else if (arrayStatus2[12])
            {
                arrIndexes[0] = 4;
            }
            else if (arrayStatus2[10])
            {
                arrIndexes[0] = 5;
            }
            else if ((data[1] & 0xC000) >> 14 != 0)
            {
                arrIndexes[0] = ((data[1] & 0xC000) >> 14) + 5;
            }
            else
            {
                arrIndexes[0] = arrIndexes[1] != 0 ? 0 : 1;
            }

            // Slot 2 is 0 whenever both level nibbles are zero, even if bit 8 of data[0] is set.
            // When either nibble is nonzero, bit 8 forces 7. Otherwise the battery nibble is used
            // as is, or the load nibble plus 4; for example, data[0] = 0x0030 gives 3 + 4 = 7.
            if (batteryVdcLevel != 0 || loadVdcLevel != 0)
            {
                if (arrayStatus1[8])
                {
                    arrIndexes[2] = 7;
                }
                else if (batteryVdcLevel != 0)
                {
                    arrIndexes[2] = batteryVdcLevel;
                }
                else if (loadVdcLevel != 0)
                {
                    arrIndexes[2] = loadVdcLevel + 4;
                }
            }
            else
            {
                arrIndexes[2] = 0;
            }

            // Bit 1 of data[2] switches slot 3 to the fault search. When it is clear, bit 0
            // chooses between 0 and 1.
            if (arrayStatus3[1])
            {
                if (arrayStatus2[8] || arrayStatus3[11])
                {
                    arrIndexes[3] = 3;
                }
                else if (arrayStatus2[7])
                {
                    arrIndexes[3] = 4;
                }
                else if (arrayStatus2[9])
                {
                    arrIndexes[3] = 5;
                }
                else if (arrayStatus2[5])
                {
                    arrIndexes[3] = 12;
                }
                else if (arrayStatus3[12] && arrayStatus3[13])
                {
                    arrIndexes[3] = 2;
                }
                else
                {
                    // The first set bit among bits 4–6 maps to 6–8; for example, data[2] = 0x0022
                    // gives 5 + 2 = 7. A set bit among bits 8–10 then overwrites that with 9–11.
                    // If no bit in either range is set, slot 3 stays 0.
                    for (int i = 4; i < 7; i++)
                    {
                        if (arrayStatus3[i])
                        {
                            arrIndexes[3] = i + 2;
                            break;
                        }
                    }
                    for (int i = 8; i < 11; i++)
                    {
                        if (arrayStatus3[i])
                        {
                            arrIndexes[3] = i + 1;
                            break;
                        }
                    }
                }
            }
            else
            {
                arrIndexes[3] = arrayStatus3[0] ? 0 : 1;
            }

            return arrIndexes;
        }
        #endregion

    }
}
