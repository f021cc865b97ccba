/*
 * Checks AdvantechController, a static wrapper over the Advantech.Motion card API. It covers the
 * codes returned before the card is opened, a full session of moves, jogging, homing, servo
 * switching and digital IO, and opening when only one card is installed. The controller's state
 * lasts between tests, so each test closes the board in finally and puts back any Motion setting
 * it changed. Axis calls return uint codes (0 for success, 1 when the card is not open), while IO
 * calls return int codes.
 */
using Advantech.Motion;
using Xunit;
using ZentaVio.BLL;

namespace ZentaVio.Tests
{
    /// <summary>
    /// AdvantechController on the motion card stand-in; the card's state is static, so each test
    /// closes the card again.
    /// </summary>
    public class MotionTests
    {
        [Fact]
        public void CallsBeforeTheCardIsOpenReturnTheirNotInitialisedCodes()
        {
            // Closing first puts the controller in the not-opened state whatever ran before.
            AdvantechController.CloseBoard();

            Assert.Equal(1u, AdvantechController.AxisMove(0, 10));
            Assert.Equal(1u, AdvantechController.JogStart(0));
            Assert.Equal(1u, AdvantechController.MoveHome(0, 119));
            Assert.Equal(1u, AdvantechController.UpdateAxisState());
            Assert.Equal(1u, AdvantechController.AxSetSvOn(0, true));
            Assert.False(AdvantechController.SetAxisPToPParam(0, 1, 2, 3, 4));
            // Before opening, GetIN reports 0 while GetOut and SetIO report -1.
            Assert.Equal(0, AdvantechController.GetIN(0, 1));
            Assert.Equal(-1, AdvantechController.GetOut(0, 1));
            Assert.Equal(-1, AdvantechController.SetIO(0, 1, 1));
            // Bit 8 is outside a byte port's bits 0..7 and gives 2 even before opening, so that
            // check wins over the not-open -1.
            Assert.Equal(2, AdvantechController.SetIO(0, 8, 1));
            double position;
            Assert.Equal(1u, AdvantechController.GetActualPosition(0, out position));
        }

        [Fact]
        public void OpenCardMovesJogsHomesSwitchesServosAndIO()
        {
            try
            {
                Assert.Equal(0, AdvantechController.InitMotionController());
                // A second initialisation while the card is open returns -1.
                Assert.Equal(-1, AdvantechController.InitMotionController());
                Assert.Equal(8u, AdvantechController.m_ulAxisCount);

                Assert.True(AdvantechController.SetAxisPToPParam(2, 1000, 5000, 10000, 10000));
                Assert.Equal(0u, AdvantechController.AxisMove(2, 10));
                // With false, the 2.5 is added to the current 10, so both the actual and the
                // command positions read 12.5 once UpdateAxisInfo refreshes the arrays.
                Assert.Equal(0u, AdvantechController.AxisMove(2, 2.5, false));
                Assert.Equal(0u, AdvantechController.UpdateAxisInfo());
                Assert.Equal(12.5, AdvantechController.axGetActualPosition[2]);
                Assert.Equal(12.5, AdvantechController.axGetCmdPosition[2]);
                double position;
                Assert.Equal(0u, AdvantechController.GetActualPosition(2, out position));
                Assert.Equal(12.5, position);

                // Jog parameters are set before starting; AxisGetState reads 1 while jogging and 0
                // after the stop.
                AdvantechController.SetjogPara(3);
                Assert.Equal(0u, AdvantechController.JogStart(3));
                Assert.Equal(1u, AdvantechController.AxisGetState(3));
                Assert.Equal(0u, AdvantechController.JogStop(3));
                Assert.Equal(0u, AdvantechController.AxisGetState(3));

                // Homing in mode 119, then MoveHomeOK, leaves the axis position at 0.
                Assert.Equal(0u, AdvantechController.MoveHome(2, 119));
                Assert.Equal(0u, AdvantechController.MoveHomeOK(2));
                AdvantechController.GetActualPosition(2, out position);
                Assert.Equal(0, position);

                Assert.Equal(0u, AdvantechController.UpdateAxisState());
                Assert.Equal(1, AdvantechController.axGetSVON[7]);
                // Passing true switches the servos off on all eight axes, as the loop below
                // checks, not just on axis 0.
                Assert.Equal(0u, AdvantechController.AxSetSvOff(0, true));
                Assert.Equal(0u, AdvantechController.UpdateAxisState());
                for (int axis = 0; axis < 8; axis++)
                {
                    Assert.Equal(0, AdvantechController.axGetSVON[axis]);
                    Assert.Equal(0, AdvantechController.axGetALM[axis]);
                }

                // Setting port 1 bit 3 reads back as 1 on both the output and the matching input,
                // and the whole output port reads 8, which is 1 << 3.
                Assert.Equal(0, AdvantechController.SetIO(1, 3, 1));
                Assert.Equal(1, AdvantechController.GetOut(1, 3));
                Assert.Equal(1, AdvantechController.GetIN(1, 3));
                Assert.Equal(0, AdvantechController.GetIN(1, 2));
                byte port;
                Assert.Equal(0, AdvantechController.GetOut(1, out port));
                Assert.Equal(8, port);
                Assert.Equal(0, AdvantechController.SetIO(1, 3, 0));
                Assert.Equal(0, AdvantechController.GetIN(1, 3));
                // Bit 8 again gives 2 for both the output and the input read.
                Assert.Equal(2, AdvantechController.GetOut(1, 8));
                Assert.Equal(2, AdvantechController.GetIN(1, 8));
            }
            finally
            {
                Assert.Equal(0u, AdvantechController.CloseBoard());
            }
            // After closing, m_bInit is false and moves report 1 again.
            Assert.False(AdvantechController.m_bInit);
            Assert.Equal(1u, AdvantechController.AxisMove(2, 10));
        }

        [Fact]
        public void OpensTheOnlyCardWhenOneIsInstalled()
        {
            // With one card installed, initialisation picks that card's device number;
            // InstalledCards is set back to 2 in finally for the other tests.
            Motion.InstalledCards = 1;
            try
            {
                Assert.Equal(0, AdvantechController.InitMotionController());
                Assert.Equal(AdvantechController.CurAvailableDevs[0].DeviceNum, AdvantechController.DeviceNum);
            }
            finally
            {
                AdvantechController.CloseBoard();
                Motion.InstalledCards = 2;
            }
        }
    }
}
