/*
 * Wraps the Advantech Common Motion driver calls (Motion.mAcm_*) in one static facade for a single
 * motion card. OpenBoard finds the devices, opens one, opens each axis, resets errors and turns
 * servos on, and only then sets m_bInit; nearly every other method checks that flag first and
 * returns a failure value if it is false. All per-axis calls go through the handle stored at
 * m_Axishand[axisNumber], so axisNumber must be below m_ulAxisCount. Profile setters prepare jog,
 * point-to-point and homing motion, the Update methods copy driver readings into the public static
 * arrays, and CloseBoard stops and closes everything and clears m_bInit so the card can be opened
 * again.
 */
using Advantech.Motion;
using System;

namespace ZentaVio.BLL
{
    /// <summary>
    /// Every member is static, so the opened card, its handles and the cached axis arrays are
    /// shared by the whole process.
    /// </summary>
    public class AdvantechController
    {
        /// <summary>
        /// Every driver return is compared with SUCCESS; EXEC_FAILURE is the value this class
        /// returns itself where it does not pass the driver's own error code through.
        /// </summary>
        private const uint SUCCESS = 0;
        private const uint EXEC_FAILURE = 1;
        /// <summary>
        /// Sizes CurAvailableDevs and is passed as its capacity to mAcm_GetAvailableDevs.
        /// </summary>
        private const int MAX_DEVICES = 100;

        /// <summary>
        /// Device property read from the device handle in OpenBoard to learn how many axes to open.
        /// </summary>
        private const uint FT_DEV_TOTAL_AXES = 1;
        /// <summary>
        /// CloseBoard compares each axis state with this value to decide whether to reset the error
        /// before stopping.
        /// </summary>
        private const ushort STA_AX_ERROR_STOP = 3;

        /// <summary>
        /// Driver property IDs passed to mAcm_SetF64Property and mAcm_GetF64Property. This
        /// point-to-point group (401 to 405) is written by SetAxisPToPParam, the homing group (408,
        /// 415 to 419) by MoveHome and SetAxisHomeParam, and the jog group (692 to 698) by
        /// SetjogPara and SetAxisJogParam.
        /// </summary>
        private const uint PRF_VEL_LOW = 401;
        private const uint PRF_VEL_HIGH = 402;
        private const uint PRF_ACC = 403;
        private const uint PRF_DEC = 404;
        private const uint PRF_JERK = 405;
        private const uint PRF_HOME_OFFSET = 408;
        private const uint PRF_HOME_VEL_LOW = 415;
        private const uint PRF_HOME_VEL_HIGH = 416;
        private const uint PRF_HOME_ACC = 417;
        private const uint PRF_HOME_DEC = 418;
        private const uint PRF_HOME_JERK = 419;
        private const uint PRF_JOGVLTIME = 692;
        private const uint PRF_JOGVELLOW = 695;
        private const uint PRF_JOGVELHIGH = 696;
        private const uint PRF_JOGACC = 697;
        private const uint PRF_JOGDEC = 698;

        ///<summary>
        ///研华固高卡方法
        ///</summary>
        public static DEV_LIST[] CurAvailableDevs = new DEV_LIST[MAX_DEVICES];
        /// <summary>
        /// Filled by mAcm_GetAvailableDevs in OpenBoard with the number of entries written to
        /// CurAvailableDevs.
        /// </summary>
        public static uint deviceCount = 0;
        /// <summary>
        /// Device number taken from CurAvailableDevs in OpenBoard and passed to mAcm_DevOpen.
        /// </summary>
        public static uint DeviceNum = 0;
        /// <summary>
        /// Zero before OpenBoard and after CloseBoard; the IO methods check it is non-zero before
        /// reading or writing ports.
        /// </summary>
        public static IntPtr m_DeviceHandle = IntPtr.Zero;
        /// <summary>
        /// Indexed by axis number; only the first m_ulAxisCount slots are opened by OpenBoard, so
        /// higher indexes hold no axis handle.
        /// </summary>
        public static IntPtr[] m_Axishand = new IntPtr[64];
        public static IntPtr m_GpHand = IntPtr.Zero;
        /// <summary>
        /// Bounds every all-axes loop; set from the device in OpenBoard and reset to 0 by
        /// CloseBoard.
        /// </summary>
        public static uint m_ulAxisCount = 0;
        /// <summary>
        /// Set true only as the last step of a successful OpenBoard and false in CloseBoard;
        /// OpenBoard refuses to run while it is true.
        /// </summary>
        public static bool m_bInit = false;       //控制器初始化
        public static bool m_bServoOn = false;
        public static UInt32[] AxEnableEvtArray = new UInt32[64];
        public static UInt32[] GpEnableEvt = new UInt32[64];
        public static UInt32 AxCountInGp = 0;
        public static Boolean CmpDoFlag = false;
        /// <summary>
        /// Written by UpdateAxisInfo. OpenBoard assigns new arrays to these fields, so a caller
        /// that kept a reference to an earlier array will not see later updates.
        /// </summary>
        public static double[] axGetActualPosition = new double[64];  //各轴实际位置
        public static double[] axGetCmdPosition = new double[64];     //各轴当前目标位置
        /// <summary>
        /// These four arrays hold 0/1 flags written by UpdateAxisState for axes below
        /// m_ulAxisCount.
        /// </summary>
        public static int[] axGetALM = new int[64];             //各轴告警状态  
        public static int[] axGetLMTP = new int[64];             //各轴正限位状态
        public static int[] axGetLMTN = new int[64];             //各轴负限位状态 
        public static int[] axGetSVON = new int[64];             //各轴伺服使能状态   

        /// <summary>
        /// 初始化板卡
        /// </summary>
        /// <returns>0：成功 -1：失败</returns>
        public static short InitMotionController()
        {
            // Returns OpenBoard's code: 0 on success, -1 if already open or an axis reset fails,
            // -2 to -6 for the other failed steps.
            return OpenBoard();
        }

        /// <summary>
        /// JOG开始
        /// </summary>
        /// <param name="axisNumber">轴编号</param>
        /// <param name="ExtDrvMode"></param>
        /// <returns></returns>
        public static uint JogStart(int axisNumber, ushort ExtDrvMode = 0)
        {
            // External drive is switched on before the jog starts, and JogStop switches it back
            // off after stopping. Each step returns the driver's own error code rather than
            // EXEC_FAILURE; ExtDrvMode is passed straight to mAcm_AxJog.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval = Motion.mAcm_AxSetExtDrive(m_Axishand[axisNumber], 1);
            if (retval != SUCCESS)
            {
                return retval;
            }
            retval = Motion.mAcm_AxJog(m_Axishand[axisNumber], ExtDrvMode);
            if (retval != SUCCESS)
            {
                return retval;
            }
            return SUCCESS;
        }

        /// <summary>
        /// JOG停止
        /// </summary>
        /// <param name="axisNumber">轴编号</param>
        /// <returns></returns>
        public static uint JogStop(int axisNumber)
        {
            if (!m_bInit)
                return EXEC_FAILURE;
            // Decelerates the axis first and only then turns external drive off, the reverse of
            // JogStart's order; a failed stop leaves external drive on.
            uint retval = Motion.mAcm_AxStopDec(m_Axishand[axisNumber]);
            if (retval != SUCCESS)
            {
                return retval;
            }

            retval = Motion.mAcm_AxSetExtDrive(m_Axishand[axisNumber], 0);
            if (retval != SUCCESS)
            {
                return retval;
            }
            return SUCCESS;
        }

        /// <summary>
        /// 设置轴的JOG速度等行为参数
        /// </summary>
        /// <param name="axisNumber">轴编号</param>
        public static void SetjogPara(int axisNumber)
        {
            // Writes a fixed jog profile in order and returns at the first write that fails; the
            // method returns nothing, so the caller gets no sign of which step failed. The later
            // writes are then skipped and the earlier ones stay applied.
            uint retval;
            // The low and high jog velocities are equal (50000), so the jog runs at one speed;
            // acceleration and deceleration are both 5000000, and vhtime 100 is written as an
            // unsigned 32-bit property.
            double jogVL = 50000, jogVh = 50000, jogAcc = 5000000, jogDec = 5000000;
            uint vhtime = 100;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGVELLOW, jogVL);
            string retstr;
            if (retval != SUCCESS)
            {
                retstr = "Set low velocity failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGVELHIGH, jogVh);
            if (retval != SUCCESS)
            {
                retstr = "Set high velocity failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGACC, jogAcc);
            if (retval != SUCCESS)
            {
                retstr = "Set acceleration failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGDEC, jogDec);
            if (retval != SUCCESS)
            {
                retstr = "Set deceleration failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_SetU32Property(m_Axishand[axisNumber], PRF_JOGVLTIME, vhtime);
            if (retval != SUCCESS)
            {
                retstr = "Set jog velocity low time failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            // Reads the jog properties back from the driver once every write has succeeded.
            GetAxisVelParam(axisNumber);

        }

        /// <summary>  
        /// 获取轴的速度相关参数
        /// </summary>
        /// <param name="axisNumber">轴编号</param>
        private static void GetAxisVelParam(int axisNumber)
        {
            // Reads the five jog properties in the same order SetjogPara writes them and stops at
            // the first read that fails; all values are kept in locals.
            double jogVL = 0, jogVH = 0, jogAcc = 0, jogDec = 0;
            uint vhTime = 0;
            uint retval;
            string retstr = "";
            retval = Motion.mAcm_GetF64Property(m_Axishand[axisNumber], PRF_JOGVELLOW, ref jogVL);
            if (retval != SUCCESS)
            {
                retstr = "Get low velocity failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_GetF64Property(m_Axishand[axisNumber], PRF_JOGVELHIGH, ref jogVH);
            if (retval != SUCCESS)
            {
                retstr = "Get High velocity failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_GetF64Property(m_Axishand[axisNumber], PRF_JOGACC, ref jogAcc);
            if (retval != SUCCESS)
            {
                retstr = "Get acceleration  failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_GetF64Property(m_Axishand[axisNumber], PRF_JOGDEC, ref jogDec);
            if (retval != SUCCESS)
            {
                retstr = "Get deceleration  failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }
            retval = Motion.mAcm_GetU32Property(m_Axishand[axisNumber], PRF_JOGVLTIME, ref vhTime);
            if (retval != SUCCESS)
            {
                retstr = "Get jog VH time  failed with error code: [0x" + Convert.ToString(retval, 16) + "]";
                return;
            }

        }

        /// <summary>
        /// 设置点到点速度参数
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <param name="axVelLow"></param>
        /// <param name="axVelHigh"></param>
        /// <param name="axAcc"></param>
        /// <param name="axDec"></param>
        /// <returns></returns>
        public static bool SetAxisPToPParam(int axisNumber, double axVelLow, double axVelHigh, double axAcc, double axDec)
        {
            // Writes low velocity, high velocity, acceleration, deceleration and then jerk 0 in
            // that order. It returns false at the first rejected write, leaving the earlier writes
            // in effect, and true only when all five succeed. AxisMove uses this profile.
            if (!m_bInit)
                return false;
            uint retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_VEL_LOW, axVelLow);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_VEL_HIGH, axVelHigh);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_ACC, axAcc);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_DEC, axDec);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JERK, 0.0);
            if (retval != SUCCESS)
                return false;
            return true;
        }

        /// <summary>
        /// 设置轴的JOG速度等行为参数
        /// </summary>
        /// <param name="axisNumber">轴编号</param>
        public static bool SetAxisJogParam(int axisNumber, double axVelLow, double axVelHigh, double axAcc, double axDec)
        {
            // Works like SetAxisPToPParam but writes the jog properties used by JogStart. The
            // velocity-low time of 100 is written through the F64 setter here, while SetjogPara
            // writes the same property through the U32 setter.
            if (!m_bInit)
                return false;
            uint retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGVELLOW, axVelLow);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGVELHIGH, axVelHigh);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGACC, axAcc);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGDEC, axDec);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_JOGVLTIME, 100);
            if (retval != SUCCESS)
                return false;
            return true;
        }



        /// <summary>
        /// 复位轴故障
        /// </summary>
        /// <returns></returns>
        public static uint ResetErrAll()
        {

            // Resets axes in index order and returns EXEC_FAILURE at the first failure, so axes
            // after the failing one are not reset. With zero axes it returns SUCCESS at once.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval;
            string retstr;
            for (int i = 0; i < (int)m_ulAxisCount; i++)
            {
                // 复位轴故障以便下一个动作正常执行
                retval = Motion.mAcm_AxResetError(m_Axishand[i]);
                if (retval != SUCCESS)
                {
                    retstr = "Reset axis's error failed With Error Code: [0x" + Convert.ToString(retval, 16) + "]";
                    return EXEC_FAILURE;
                }
            }
            return SUCCESS;

        }

        /// <summary>
        /// 复位轴故障
        /// </summary>
        /// <returns></returns>
        public static uint ResetErr(int axisNumber)
        {

            if (!m_bInit)
                return EXEC_FAILURE;

            // Single-axis form of ResetErrAll; any driver error becomes EXEC_FAILURE.
            uint ret = Motion.mAcm_AxResetError(m_Axishand[axisNumber]);
            if (ret != SUCCESS)
            {
                return EXEC_FAILURE;
            }
            return SUCCESS;
        }

        /// <summary>
        /// 绝对或相对移动
        /// </summary>
        public static uint AxisMove(int axisNumber, double pos, bool isAbs = true)
        {
            // isAbs picks the driver call. Example: an axis at 100 given pos 50 moves to 50 when
            // absolute, or to 150 when relative. Any driver error is reported as EXEC_FAILURE, and
            // the call starts the move without waiting for it to end.
            if (!m_bInit)
                return EXEC_FAILURE;

            if (isAbs)
            {
                if (Motion.mAcm_AxMoveAbs(m_Axishand[axisNumber], pos) != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
            }
            else
            {
                if (Motion.mAcm_AxMoveRel(m_Axishand[axisNumber], pos) != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// 获取指定轴的状态
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <returns></returns>
        public static uint AxisGetState(int axisNumber)
        {
            // Uses its own 0/1 convention: 0 only when the state read succeeds and the state is 1;
            // 1 for any other state or a failed read. When the card is not open it also returns 0.
            if (!m_bInit)
                return 0;
            uint retval;
            ushort status = 0;
            retval = Motion.mAcm_AxGetState(m_Axishand[axisNumber], ref status);
            if (retval == SUCCESS)
            {
                if (status == 1)
                {
                    return 0;
                }
            }
            return 1;

        }

        /// <summary>
        /// 轴停止
        /// </summary>
        /// <param name="axisNumber">轴号</param>
        /// <param name="isall">
        /// 是否所有轴，如果设置为 True
        ///  所有轴都会进行刹车和故障复位。
        /// 否则只有指定轴会被刹车和故障复位</param>
        /// <returns></returns>
        public static uint AxisStop(int axisNumber, bool isall = false)
        {
            // Each axis is decelerated to a stop and then has its error reset, so the next command
            // is not blocked by an error state.
            if (!m_bInit)
            {
                return EXEC_FAILURE;
            }
            if (isall)
            {
                // Stops at the first failing call; later axes are then neither stopped nor reset.
                for (int i = 0; i < (int)m_ulAxisCount; i++)
                {
                    // 停止相应的运动
                    if (Motion.mAcm_AxStopDec(m_Axishand[i]) != SUCCESS)
                        return EXEC_FAILURE;
                    // 复位轴故障以便下一个动作正常执行
                    if (Motion.mAcm_AxResetError(m_Axishand[i]) != SUCCESS)
                        return EXEC_FAILURE;
                }
            }
            else
            {
                if (Motion.mAcm_AxStopDec(m_Axishand[axisNumber]) != SUCCESS)
                    return EXEC_FAILURE;
                // 复位轴故障以便下一个动作正常执行
                if (Motion.mAcm_AxResetError(m_Axishand[axisNumber]) != SUCCESS)
                    return EXEC_FAILURE;
            }
            return SUCCESS;
        }

        /// <summary>
        /// 执行回零动作
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <param name="homeMode"></param>
        /// <returns></returns>
        public static uint MoveHome(int axisNumber, uint homeMode)
        {
            // Writes a fixed home offset of 1000 before starting homing with the given mode and a
            // third argument of 1. Driver errors are returned as their own codes. The call only
            // starts homing; MoveHomeOK waits for it to finish.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_OFFSET, 1000);
            if (retval != SUCCESS)
            {
                return retval;
            }

            retval = Motion.mAcm_AxMoveHome(m_Axishand[axisNumber], homeMode, 1);
            if (retval != SUCCESS)
            {
                return retval;
            }
            return SUCCESS;
        }

        /// <summary>
        /// 等待回零完成
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <returns></returns>
        public static uint MoveHomeOK(int axisNumber)
        {
            // Busy-polls the axis state with no sleep between reads until it reads 1, returning
            // SUCCESS then. A failed state read is not an error and is simply retried. It returns
            // EXEC_FAILURE only on timeout or when the card is not open.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval;
            bool flag = true;
            ushort status = 0;
            DateTime t1 = DateTime.Now;
            DateTime t2 = DateTime.Now;
            double ts;
            while (flag)
            {
                t2 = DateTime.Now;
                ts = (t2 - t1).TotalMilliseconds;
                // 500000 ms is 500 seconds, about 8.3 minutes, of polling before giving up.
                if (ts > 500000)
                {
                    return EXEC_FAILURE;
                }

                retval = Motion.mAcm_AxGetState(m_Axishand[axisNumber], ref status);
                if (retval == SUCCESS)
                {
                    if (status == 1)
                    {
                        flag = false;
                    }
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// 等待回零完成
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <returns></returns>
        public static uint MoveHomeOKOld(int axisNumber)
        {
            // Like MoveHomeOK, it fails on a closed card and gives up after 500000 ms if the axis
            // never reaches state 1.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval;
            bool flag = true;
            DateTime t1 = DateTime.Now;
            while (flag)
            {
                if ((DateTime.Now - t1).TotalMilliseconds > 500000)
                    return EXEC_FAILURE;
                // status is declared inside the loop and starts at 0 on every pass, unlike
                // MoveHomeOK, which keeps one variable for the whole wait.
                ushort status = 0;
                retval = Motion.mAcm_AxGetState(m_Axishand[axisNumber], ref status);
                if (retval == SUCCESS)
                {
                    if (status == 1)
                    {
                        flag = false;
                    }
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// 更新各个轴的实际位置与命令位置
        /// </summary>
        public static uint UpdateAxisInfo()
        {
            // Returns SUCCESS whenever the card is open, even if reads fail or an exception is
            // thrown inside the loop.
            if (!m_bInit)
                return EXEC_FAILURE;
            try
            {
                // One pair of locals is reused for every axis; each value is copied into the array
                // only after a successful read.
                double pdPos = 0, pdValue = 0;
                for (int i = 0; i < (int)m_ulAxisCount; i++)
                {
                    // A position is stored only when its read succeeds; a failed read keeps the
                    // axis's last value.
                    if (Motion.mAcm_AxGetCmdPosition(m_Axishand[i], ref pdPos) == SUCCESS)
                        axGetCmdPosition[i] = pdPos;
                    if (Motion.mAcm_AxGetActualPosition(m_Axishand[i], ref pdValue) == SUCCESS)
                        axGetActualPosition[i] = pdValue;
                }
            }
            catch (Exception ex)
            {
            }
            return SUCCESS;
        }

        /// <summary>
        /// 更新各个轴的状态
        /// </summary>
        public static uint UpdateAxisState()
        {
            // Decodes each axis's motion IO word into the four flag arrays. It returns SUCCESS
            // whenever the card is open, whatever the reads give.
            if (!m_bInit)
                return EXEC_FAILURE;
            try
            {
                uint retval;
                uint pdValue = 0;
                for (int i = 0; i < (int)m_ulAxisCount; i++)
                {
                    // When this read fails, all four flags for that axis keep their previous
                    // values.
                    retval = Motion.mAcm_AxGetMotionIO(m_Axishand[i], ref pdValue);
                    if (retval == SUCCESS)
                    {
                        if ((pdValue & 2) != 0)   ///是否有告警
                        {
                            axGetALM[i] = 1;
                        }
                        else
                        {
                            axGetALM[i] = 0;
                        }

                        if ((pdValue & 4) != 0)   ///是否正限位
                        {
                            axGetLMTP[i] = 1;
                        }
                        else
                        {
                            axGetLMTP[i] = 0;
                        }

                        if ((pdValue & 8) != 0)  ///是否负限位
                        {
                            axGetLMTN[i] = 1;
                        }
                        else
                        {
                            axGetLMTN[i] = 0;
                        }

                        // The servo flag is inverted relative to the others: the bit being set
                        // gives axGetSVON 0. Example: pdValue 0x4006 gives ALM 1, LMTP 1, LMTN 0,
                        // SVON 0.
                        if ((pdValue & 0x4000) != 0) ///是否伺服状态
                        {
                            axGetSVON[i] = 0;
                        }
                        else
                        {
                            axGetSVON[i] = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return SUCCESS;
        }

        /// <summary>
        /// 伺服ON
        /// </summary>
        /// <returns></returns>
        public static uint AxSetSvOn(int axisNumber, bool isall = false)
        {
            // For each target axis it resets the error, waits 50 ms and then turns the servo on.
            // With isall it handles axes in index order and aborts at the first failure, leaving
            // earlier axes on. N axes take at least N×50 ms.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval;
            if (isall)
            {
                for (int i = 0; i < (int)m_ulAxisCount; i++)
                {
                    //清除伺服不在位告警
                    retval = Motion.mAcm_AxResetError(m_Axishand[i]);
                    if (retval != SUCCESS)
                    {
                        return EXEC_FAILURE;
                    }
                    System.Threading.Thread.Sleep(50);
                    retval = Motion.mAcm_AxSetSvOn(m_Axishand[i], 1);
                    if (retval != SUCCESS)
                    {
                        return EXEC_FAILURE;
                    }
                }
            }
            else
            {
                retval = Motion.mAcm_AxResetError(m_Axishand[axisNumber]);
                if (retval != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
                System.Threading.Thread.Sleep(50);
                retval = Motion.mAcm_AxSetSvOn(m_Axishand[axisNumber], 1);
                if (retval != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
            }
            return SUCCESS;
        }


        /// <summary>
        /// 伺服OFF
        /// </summary>
        /// <returns></returns>
        public static uint AxSetSvOff(int axisNumber, bool isall = false)
        {
            // Mirrors AxSetSvOn with servo value 0, resetting the error and waiting 50 ms before
            // each servo-off. It aborts at the first failure.
            if (!m_bInit)
                return EXEC_FAILURE;
            uint retval;
            if (isall)
            {
                for (int i = 0; i < (int)m_ulAxisCount; i++)
                {
                    //清除伺服不在位告警
                    retval = Motion.mAcm_AxResetError(m_Axishand[i]);
                    if (retval != SUCCESS)
                    {
                        return EXEC_FAILURE;
                    }
                    System.Threading.Thread.Sleep(50);
                    retval = Motion.mAcm_AxSetSvOn(m_Axishand[i], 0);
                    if (retval != SUCCESS)
                    {
                        return EXEC_FAILURE;
                    }
                }
            }
            else
            {
                retval = Motion.mAcm_AxResetError(m_Axishand[axisNumber]);
                if (retval != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
                System.Threading.Thread.Sleep(50);
                retval = Motion.mAcm_AxSetSvOn(m_Axishand[axisNumber], 0);
                if (retval != SUCCESS)
                {
                    return EXEC_FAILURE;
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// 设置回零参数
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <param name="axHomeVelLow"></param>
        /// <param name="axHomeVelHigh"></param>
        /// <param name="axHomeAcc"></param>
        /// <param name="axHomeDec"></param>
        /// <returns></returns>
        public static bool SetAxisHomeParam(int axisNumber, double axHomeVelLow, double axHomeVelHigh, double axHomeAcc, double axHomeDec)
        {
            // Writes the homing profile in order (low and high velocity, acceleration,
            // deceleration, jerk 0) and returns false at the first rejected write. MoveHome uses
            // this profile.
            if (!m_bInit)
                return false;
            uint retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_VEL_LOW, axHomeVelLow);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_VEL_HIGH, axHomeVelHigh);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_ACC, axHomeAcc);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_DEC, axHomeDec);
            if (retval != SUCCESS)
                return false;
            retval = Motion.mAcm_SetF64Property(m_Axishand[axisNumber], PRF_HOME_JERK, 0.0);
            if (retval != SUCCESS)
                return false;
            return true;
        }

        /// <summary>
        /// 关闭运动控制平台，包括控制卡、伺服
        /// </summary>
        /// <returns></returns>
        public static uint CloseBoard()
        {
            // pstate has 64 slots indexed by axis. Driver return values here are not checked, so
            // the shutdown goes on past failed calls. Every axis is stopped before any axis is
            // closed. It returns SUCCESS whether or not the card was open.
            ushort[] pstate = new ushort[64];
            if (m_bInit)
            {
                for (uint i = 0; i < m_ulAxisCount; i++)
                {
                    Motion.mAcm_AxGetState(m_Axishand[i], ref pstate[i]);  //获取轴的状态
                    if (pstate[i] == STA_AX_ERROR_STOP)
                    {
                        Motion.mAcm_AxResetError(m_Axishand[i]);
                    }
                    Motion.mAcm_AxStopDec(m_Axishand[i]);
                }
                for (uint i = 0; i < m_ulAxisCount; i++)
                {
                    Motion.mAcm_AxClose(ref m_Axishand[i]);
                }
                // Clearing the count, the device handle and m_bInit returns the class to its
                // closed state, so OpenBoard can run again and the other methods refuse to touch
                // the closed handles.
                m_ulAxisCount = 0;
                Motion.mAcm_DevClose(ref m_DeviceHandle);
                m_DeviceHandle = IntPtr.Zero;
                m_bInit = false;
            }

            return SUCCESS;
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="axisNumber"></param>
        /// <returns></returns>
        public static uint AxStopDec(int axisNumber)
        {
            // Returns the driver's own error code if the stop is rejected, and EXEC_FAILURE when
            // the card is not open.
            if (!m_bInit)
                return EXEC_FAILURE;
            if (m_bInit)
            {
                uint retval = Motion.mAcm_AxStopDec(m_Axishand[axisNumber]);
                if (retval != SUCCESS)
                {
                    return retval;
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// 研华初始化
        /// </summary>
        /// <returns>0：success else：fail</returns>
        public static short OpenBoard()
        {
            // Opening twice is refused with -1, the same code a later axis-reset failure returns.
            if (m_bInit)
                return -1;
            // All 64 slots start at 0.001; the loop further down sets opened axes to 0, so slots
            // beyond the axis count keep 0.001.
            axGetActualPosition = new double[64];
            axGetCmdPosition = new double[64];
            for (int i = 0; i < 64; i++)
            {
                axGetActualPosition[i] = 0.001;
                axGetCmdPosition[i] = 0.001;
            }

            uint retval;
            string retstr;

            // The driver result is an int here, compared with the unsigned SUCCESS; a failure
            // returns -2.
            int ret = Motion.mAcm_GetAvailableDevs(CurAvailableDevs, MAX_DEVICES, ref deviceCount);
            if (ret != SUCCESS)
            {
                retstr = "Get Device Numbers Failed With Error Code: [0x" + Convert.ToString(ret, 16) + "]";
                return -2;
            }
            /**************获取设备和轴个数开始***********************************/
            if (deviceCount != 0)
            {
                // 简单起见此处只演示最多两块板卡的程序,
                // 此处认为是两块PCI-8254/58卡; with only one card installed, that card is opened.
                DeviceNum = CurAvailableDevs[Math.Min(deviceCount, 2) - 1].DeviceNum;
            }
            else
            {
                // 未发现运动控制设备
                return -3;
            }

            //打开设备,并获取设备句柄
            uint tryCount = 0;  //打开失败后尝试多少次
            // The device is opened up to 11 times (the first try plus 10 retries) with 200 ms
            // between failures. So about 2 s pass before -4 is returned.
            bool tryFlag = false;
            do
            {
                retval = Motion.mAcm_DevOpen(DeviceNum, ref m_DeviceHandle);
                if (retval != SUCCESS)
                {
                    retstr = "Open Device Failed With Error Code[0x" + Convert.ToString((int)retval, 16) + "]";
                    if (++tryCount > 10)
                        return -4;
                    System.Threading.Thread.Sleep(200);
                    tryFlag = true;
                }
                else
                    tryFlag = false;
            }
            while (tryFlag);

            // 从设备中获取轴个数并保存到全局变量m_ulAxisCount中
            uint ulValue = 0;
            // A failure here also returns -4, the same code as a failed device open.
            retval = Motion.mAcm_GetU32Property(m_DeviceHandle, FT_DEV_TOTAL_AXES, ref ulValue);
            if (retval != SUCCESS)
            {
                retstr = "Get Axis Number Failed With Error Code: [0x" + Convert.ToString((int)retval, 16) + "]";
                return -4;
            }

            m_ulAxisCount = ulValue;
            /**************获取设备和轴个数完成***********************************/

            /**************打开轴开始***********************************/
            for (int i = 0; i < m_ulAxisCount; i++)  //保存轴句柄
            {
                // Axis i is opened with its index cast to ushort, and its handle is stored in
                // m_Axishand[i]. Any failure returns -6.
                retval = Motion.mAcm_AxOpen(m_DeviceHandle, (ushort)i, ref m_Axishand[i]);
                if (retval != SUCCESS)
                {
                    retstr = "Open Axis Failed With Error Code: [0x" + Convert.ToString((int)retval, 16) + "]";
                    return -6;
                }
            }
            for (int j = 0; j < m_ulAxisCount; j++)   //每轴当前命令位置和给定脉冲数均设为0
            {
                axGetActualPosition[j] = 0;   //伺服输出的脉冲数
                axGetCmdPosition[j] = 0;      //给伺服的脉冲数 理论值
            }

            //清零与复位设置
            for (int i = 0; i < m_ulAxisCount; i++)
            {
                // A failed reset returns -1 at once.
                retval = Motion.mAcm_AxResetError(m_Axishand[i]);    // 复位轴故障以便下一个动作正常执行
                if (retval != SUCCESS)
                {
                    return -1;
                }
                // Waits 20 ms between the error reset and servo-on for each axis.
                System.Threading.Thread.Sleep(20);
                retval = Motion.mAcm_AxSetSvOn(m_Axishand[i], 1);
                if (retval != SUCCESS)
                {
                    // Rolls back by turning the servo off on axes 0 to i-1, which were already
                    // enabled; the results of these calls are not checked.
                    for (int j = 0; j < i; j++)   //将已经建立起来的与伺服的连接断开
                    {
                        retval = Motion.mAcm_AxSetSvOn(m_Axishand[j], 0);
                    }

                    return -6;
                }

            }

            // m_bInit must be set before ResetErrAll, which returns failure while it is false;
            // that reset's result is not checked, and 0 is returned either way.
            m_bInit = true;
            ResetErrAll();  /// 复位故障

            return 0;
        }

        /// <summary>
        /// 获取指定输入端口的IO
        /// </summary>
        /// <param name="DiPort">端口号</param>
        /// <param name="number">IO序号</param>
        /// <returns> 0：失败 1：成功 2 号码数大于8 3 控制器未连接  -1 控制器数据出错</returns>
        public static int GetIN(ushort DiPort, int number)
        {
            // Return values: 0 when the card is not open or the bit is low, 1 when the bit is
            // high, 2 for number above 7, and 3 when the handle is zero or the read fails.
            // Example: port byte 0b00000100 with number 2 gives 1.
            if (!m_bInit)
            {
                return 0;
            }
            if (number > 7)
            {
                return 2;
            }
            if (m_DeviceHandle != IntPtr.Zero)
            {
                byte DiStatus = 0;

                uint retval = Motion.mAcm_DaqDiGetByte(m_DeviceHandle, DiPort, ref DiStatus);
                if (retval == SUCCESS)
                {
                    if (((DiStatus >> number) & 1) == 1)
                        return 1;
                    else
                        return 0;
                }
            }

            return 3;
        }

        /// <summary>
        /// 获取指定输入端口的IO
        /// </summary>
        /// <param name="DiPort">端口号</param>
        /// <param name="DiStatus">IO状态</param>
        /// <returns> 0：失败 1：成功  3 控制器未连接  -1 控制器数据出错 </returns>
        public static int GetIN(ushort DiPort, out byte DiStatus)
        {
            // Returns the whole input port byte: 0 with DiStatus set on success, -1 when the card
            // is not open, and 3 when the handle is zero or the read fails, with DiStatus then
            // left at 0.
            DiStatus = 0;
            if (!m_bInit)
            {
                return -1;
            }

            if (m_DeviceHandle != IntPtr.Zero)
            {
                uint retval = Motion.mAcm_DaqDiGetByte(m_DeviceHandle, DiPort, ref DiStatus);
                if (retval == SUCCESS)
                {
                    return 0;
                }

            }
            return 3;
        }

        /// <summary>
        /// 获取指定输出绑定端口的IO
        /// </summary>
        /// <param name="DiPort">端口号</param>
        /// <param name="number">IO序号</param>
        /// <returns> 0：失败 1：成功 2 号码数大于8 3 控制器未连接  -1 控制器数据出错  </returns>
        public static int GetOut(ushort DiPort, int number)
        {
            // Reads the output port byte back and tests one bit as GetIN does. Unlike GetIN, it
            // returns -1 when the card is not open.
            if (!m_bInit)
            {
                return -1;
            }
            if (number > 7)
            {
                return 2;
            }
            if (m_DeviceHandle != IntPtr.Zero)
            {
                byte DiStatus = 0;

                uint retval = Motion.mAcm_DaqDoGetByte(m_DeviceHandle, DiPort, ref DiStatus);
                if (retval == SUCCESS)
                {
                    if (((DiStatus >> number) & 1) == 1)
                        return 1;
                    else
                        return 0;
                }
            }
            return 3;
        }

        /// <summary>
        /// 获取指定输出绑定端口的IO
        /// </summary>
        /// <param name="DiPort">端口号</param>
        /// <param name="DiStatus">IO状态</param>
        /// <returns> 0：失败 1：成功  3 控制器未连接  -1 控制器数据出错  </returns>
        public static int GetOut(ushort DiPort, out byte DiStatus)
        {
            // Whole-byte output readback: 0 on success, -1 when the card is not open, and 3
            // otherwise with DiStatus left at 0.
            DiStatus = 0;
            if (!m_bInit)
            {
                return -1;
            }
            if (m_DeviceHandle != IntPtr.Zero)
            {
                uint retval = Motion.mAcm_DaqDoGetByte(m_DeviceHandle, DiPort, ref DiStatus);
                if (retval == SUCCESS)
                {
                    return 0;
                }
            }
            return 3;
        }

        /// <summary>
        /// 设置数字量输出
        /// </summary>
        /// <param name="DiPort">端口号</param>
        /// <param name="number">IO序号</param>
        /// <param name="state">IO状态</param>
        /// <returns>0：成功 -1 控制器出错  1：失败 2 号码数大于8 3 控制器未连接 </returns>
        public static int SetIO(ushort DiPort, int number, byte state)
        {
            // The number range is checked before the open state, so an out-of-range number returns
            // 2 even when the card is closed.
            if (number > 7)
            {
                return 2;
            }
            if (!m_bInit)
            {
                return -1;
            }
            if (m_DeviceHandle != IntPtr.Zero)
            {
                // Ports are flattened to a channel index of port×8+bit. Example: port 1, number 3
                // sets channel 11.
                uint retval = Motion.mAcm_DaqDoSetBit(m_DeviceHandle, (ushort)(DiPort * 8 + number), state);
                if (retval == SUCCESS)
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// 获取指定轴的实际位置
        /// </summary>
        /// <param name="nAxis"></param>
        /// <param name="dPos"></param>
        /// <returns></returns>
        public static uint GetActualPosition(int nAxis, out double dPos)
        {
            // Reads the position live from the driver rather than the cached axGetActualPosition.
            // dPos is 0 whenever EXEC_FAILURE is returned.
            dPos = 0;
            if (!m_bInit)
            {
                return EXEC_FAILURE;
            }
            double pactpos = 0;
            uint retval = Motion.mAcm_AxGetActualPosition(m_Axishand[nAxis], ref pactpos);
            if (retval == SUCCESS)
            {
                dPos = pactpos;
                return SUCCESS;
            }
            return EXEC_FAILURE;
        }
    }
}
