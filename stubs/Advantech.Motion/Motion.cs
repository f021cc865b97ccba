// Stand-in for the motion card and its SDK (namespace Advantech.Motion), which are not here.
// It keeps two cards of eight axes in memory (InstalledCards says how many of them are listed and
// can be opened), with only the calls AdvantechController makes:
// moves end at once, a jog runs until it is stopped, outputs are looped back to the inputs.
using System;
using System.Collections.Generic;

namespace Advantech.Motion
{
    public struct DEV_LIST
    {
        public uint DeviceNum;
    }

    public static class Motion
    {
        private const uint Success = 0;
        private const uint InvalidHandle = 0x80000001;
        private const uint TotalAxesProperty = 1;
        private const ushort StateReady = 1;
        private const ushort StateJog = 2;
        private const uint ServoOffBit = 0x4000;

        private class Axis
        {
            public bool ServoOn;
            public double CmdPosition;
            public double ActualPosition;
            public ushort State = StateReady;
        }

        private class Card
        {
            public uint DeviceNum;
            public Axis[] Axes = { new Axis(), new Axis(), new Axis(), new Axis(), new Axis(), new Axis(), new Axis(), new Axis() };
            public Dictionary<int, byte> Outputs = new Dictionary<int, byte>();
        }

        private class Handle
        {
            public Card Card;
            public Axis Axis;
            public Dictionary<uint, double> Properties = new Dictionary<uint, double>();
        }

        private static readonly Card[] cards = { new Card { DeviceNum = 1 }, new Card { DeviceNum = 2 } };
        public static int InstalledCards = 2;
        private static readonly Dictionary<IntPtr, Handle> handles = new Dictionary<IntPtr, Handle>();
        private static long lastHandle = 0;

        private static IntPtr GiveHandle(Handle handle)
        {
            IntPtr ptr = new IntPtr(++lastHandle);
            handles[ptr] = handle;
            return ptr;
        }

        private static Axis AxisOf(IntPtr axHandle)
        {
            Handle handle;
            return handles.TryGetValue(axHandle, out handle) ? handle.Axis : null;
        }

        private static Card CardOf(IntPtr devHandle)
        {
            Handle handle;
            return handles.TryGetValue(devHandle, out handle) && handle.Axis == null ? handle.Card : null;
        }

        public static int mAcm_GetAvailableDevs(DEV_LIST[] devList, uint maxEntries, ref uint outEntries)
        {
            outEntries = 0;
            while (outEntries < InstalledCards && outEntries < maxEntries)
            {
                devList[outEntries].DeviceNum = cards[outEntries].DeviceNum;
                outEntries++;
            }
            return 0;
        }

        public static uint mAcm_DevOpen(uint deviceNum, ref IntPtr devHandle)
        {
            for (int i = 0; i < InstalledCards; i++)
            {
                Card card = cards[i];
                if (card.DeviceNum == deviceNum)
                {
                    Handle handle = new Handle { Card = card };
                    handle.Properties[TotalAxesProperty] = card.Axes.Length;
                    devHandle = GiveHandle(handle);
                    return Success;
                }
            }
            return InvalidHandle;
        }

        public static uint mAcm_DevClose(ref IntPtr devHandle)
        {
            if (CardOf(devHandle) == null)
                return InvalidHandle;
            handles.Remove(devHandle);
            devHandle = IntPtr.Zero;
            return Success;
        }

        public static uint mAcm_AxOpen(IntPtr devHandle, ushort axisNo, ref IntPtr axHandle)
        {
            Card card = CardOf(devHandle);
            if (card == null || axisNo >= card.Axes.Length)
                return InvalidHandle;
            axHandle = GiveHandle(new Handle { Card = card, Axis = card.Axes[axisNo] });
            return Success;
        }

        public static uint mAcm_AxClose(ref IntPtr axHandle)
        {
            if (AxisOf(axHandle) == null)
                return InvalidHandle;
            handles.Remove(axHandle);
            axHandle = IntPtr.Zero;
            return Success;
        }

        public static uint mAcm_GetU32Property(IntPtr handle, uint propertyId, ref uint value)
        {
            double stored = 0;
            uint ret = mAcm_GetF64Property(handle, propertyId, ref stored);
            value = (uint)stored;
            return ret;
        }

        public static uint mAcm_SetU32Property(IntPtr handle, uint propertyId, uint value)
        {
            return mAcm_SetF64Property(handle, propertyId, value);
        }

        public static uint mAcm_GetF64Property(IntPtr handle, uint propertyId, ref double value)
        {
            Handle owner;
            if (!handles.TryGetValue(handle, out owner))
                return InvalidHandle;
            owner.Properties.TryGetValue(propertyId, out value);
            return Success;
        }

        public static uint mAcm_SetF64Property(IntPtr handle, uint propertyId, double value)
        {
            Handle owner;
            if (!handles.TryGetValue(handle, out owner))
                return InvalidHandle;
            owner.Properties[propertyId] = value;
            return Success;
        }

        /// <summary>
        /// Does action on the handle's axis; a handle that is not an open axis gets an error.
        /// </summary>
        private static uint OnAxis(IntPtr axHandle, Action<Axis> action)
        {
            Axis axis = AxisOf(axHandle);
            if (axis == null)
                return InvalidHandle;
            action(axis);
            return Success;
        }

        /// <summary>
        /// This stub only checks that the handle is an open axis. The real SDK call clears the
        /// axis's error state, but this stub never puts an axis into error.
        /// </summary>
        public static uint mAcm_AxResetError(IntPtr axHandle)
        {
            return OnAxis(axHandle, axis => { });
        }

        public static uint mAcm_AxSetSvOn(IntPtr axHandle, uint onOff)
        {
            return OnAxis(axHandle, axis => axis.ServoOn = onOff != 0);
        }

        /// <summary>
        /// extDrvMode is ignored here. The real call sets the axis's external drive input mode.
        /// </summary>
        public static uint mAcm_AxSetExtDrive(IntPtr axHandle, ushort extDrvMode)
        {
            return OnAxis(axHandle, axis => { });
        }

        private static uint MoveTo(IntPtr axHandle, Func<Axis, double> target)
        {
            return OnAxis(axHandle, axis =>
            {
                axis.CmdPosition = target(axis);
                axis.ActualPosition = axis.CmdPosition;
                axis.State = StateReady;
            });
        }

        public static uint mAcm_AxMoveAbs(IntPtr axHandle, double position)
        {
            return MoveTo(axHandle, axis => position);
        }

        public static uint mAcm_AxMoveRel(IntPtr axHandle, double distance)
        {
            return MoveTo(axHandle, axis => axis.CmdPosition + distance);
        }

        /// <summary>
        /// homeMode and direction are ignored, and the axis is set to 0 at once. The real card runs
        /// the homing sequence those arguments select and moves until the home signal is found.
        /// </summary>
        public static uint mAcm_AxMoveHome(IntPtr axHandle, uint homeMode, uint direction)
        {
            return MoveTo(axHandle, axis => 0);
        }

        public static uint mAcm_AxJog(IntPtr axHandle, ushort direction)
        {
            return OnAxis(axHandle, axis => axis.State = StateJog);
        }

        public static uint mAcm_AxStopDec(IntPtr axHandle)
        {
            return OnAxis(axHandle, axis => axis.State = StateReady);
        }

        public static uint mAcm_AxGetState(IntPtr axHandle, ref ushort state)
        {
            Axis axis = AxisOf(axHandle);
            if (axis == null)
                return InvalidHandle;
            state = axis.State;
            return Success;
        }

        public static uint mAcm_AxGetMotionIO(IntPtr axHandle, ref uint motionIO)
        {
            Axis axis = AxisOf(axHandle);
            if (axis == null)
                return InvalidHandle;
            motionIO = axis.ServoOn ? 0 : ServoOffBit;
            return Success;
        }

        public static uint mAcm_AxGetCmdPosition(IntPtr axHandle, ref double position)
        {
            Axis axis = AxisOf(axHandle);
            if (axis == null)
                return InvalidHandle;
            position = axis.CmdPosition;
            return Success;
        }

        public static uint mAcm_AxGetActualPosition(IntPtr axHandle, ref double position)
        {
            Axis axis = AxisOf(axHandle);
            if (axis == null)
                return InvalidHandle;
            position = axis.ActualPosition;
            return Success;
        }

        public static uint mAcm_DaqDoSetBit(IntPtr devHandle, ushort channel, byte bitData)
        {
            Card card = CardOf(devHandle);
            if (card == null)
                return InvalidHandle;
            byte port;
            card.Outputs.TryGetValue(channel / 8, out port);
            byte mask = (byte)(1 << (channel % 8));
            card.Outputs[channel / 8] = bitData != 0 ? (byte)(port | mask) : (byte)(port & ~mask);
            return Success;
        }

        public static uint mAcm_DaqDoGetByte(IntPtr devHandle, ushort port, ref byte value)
        {
            Card card = CardOf(devHandle);
            if (card == null)
                return InvalidHandle;
            card.Outputs.TryGetValue(port, out value);
            return Success;
        }

        public static uint mAcm_DaqDiGetByte(IntPtr devHandle, ushort port, ref byte value)
        {
            return mAcm_DaqDoGetByte(devHandle, port, ref value);
        }
    }
}
