/*
 * Keeps process-wide UI state in static fields that any page can read or write: combo box
 * selections for the manual, welding and home pages, a shot count and a single-axis homing choice.
 * It also holds a shared log text that SetRichTextBoxShowInfo rebuilds under its own lock. The
 * string is replaced rather than edited in place, so a reader of richTextBoxShowInfo sees either
 * the whole old text or the whole new one.
 */
using System;
namespace ZentaVio.DAL
{
    public class UiInfo
    {
        public static int LeftLoadManualPageComboBoxSelectAxis = 0;//手动操作装载界面轴选择
        public static int LeftLoadManualPageComboBoxSelectMoveStep = 0;//手动操作装载界面步长选择
        public static int LeftLoadManualPageComboBoxPos = 0;//手动操作装载界面点位选择
        public static int LeftWeldingManualPageNewComboBoxSelectAxis = 0;//手动操作焊接界面轴选择
        public static int LeftWeldingManualPageNewComboBoxSelectMoveStep = 0;//手动操作焊接界面步长选择
        public static int LeftWeldingManualPageNewComboBoxPos = 0;//手动操作焊接界面点位选择
        public static int LeftWeldingManualPageNewComboBoxChannelSelect = 0;//手动操作焊接界面通道选择
        public static int LeftWeldingAutoPageComboBoxChannel1Dot = 0;//焊接界面自动选择点1
        public static int LeftWeldingAutoPageComboBoxChannel2Dot = 0;//焊接界面自动选择点2
        public static int LeftWeldingAutoPageComboBoxChannel3Dot = 0;//焊接界面自动选择点3
        public static int LeftWeldingAutoPageComboBoxChannel4Dot = 0;//焊接界面自动选择点4
        public static int LeftWeldingAutoPageSetchannel = 0;//焊接界面自动引导选择通道
        public static int LeftWeldingAutoPageShootCount = 10;//拍照次数
        public static bool LeftHomeStatePageIsSelectSingleAxis = false;//主页界面单轴选回原点
        public static int LeftHomeStatePageIsComboBoxSelectAxis = 0;//单轴选择的轴号
        public static string richTextBoxShowInfo = "";
        private static Object lockSetRichTextBoxShowInfo = new Object();
        /// <summary>
        /// Adds one line stamped with the time to the millisecond; a text of 2 characters or fewer
        /// starts over with just the new line.
        /// </summary>
        public static void SetRichTextBoxShowInfo(string addInfo)
        {
            lock (lockSetRichTextBoxShowInfo)
            {
                // Appending replaces every \r\n with \r followed by the new line: "A\r\n" plus B
                // becomes "A\r" + stamp + "  B\r\n". Earlier breaks thus turn into bare \r,
                // leaving a single \r\n at the end for the next call; a longer text with no \r\n
                // drops the new message.
                if (richTextBoxShowInfo.Length > 2)
                {
                    // Past 10000 characters the whole history is discarded and the text restarts
                    // with the new line.
                    if (richTextBoxShowInfo.Length > 10000)
                    {
                        richTextBoxShowInfo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "  " + addInfo + "\r\n";
                    }
                    else
                        richTextBoxShowInfo = richTextBoxShowInfo.Replace("\r\n", "\r" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "  " + addInfo + "\r\n");
                }
                else
                {
                    richTextBoxShowInfo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "  " + addInfo + "\r\n";
                }
            }
        }
    }

}
