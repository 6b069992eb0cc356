/*
 * Sets the Windows clock from a date-time string. It parses the text, copies each part into a
 * SystemTime struct and passes that to the Kernel32 SetLocalTime call, which reads the fields as
 * local time. It returns whether the call succeeded.
 */
using System;

namespace RalbeTro
{
    public class SetSystemDateTime
    {
        // 设置系统时间  
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);

        /// <summary>
        /// 根据给定的时间字符串设置系统时间
        /// </summary>
        /// <param name="timestr">时间字符串，格式为：yyyy-MM-dd hh:mm:ss</param>
        public static bool SetLocalTimeByStr(string timestr)
        {
            bool res = false;
            SystemTime systime = new SystemTime();
            // A string that cannot be parsed throws here, before the try, so the caller gets the
            // exception rather than false.
            DateTime dt = Convert.ToDateTime(timestr);
            systime.wYear = Convert.ToUInt16(dt.Year);
            systime.wMonth = Convert.ToUInt16(dt.Month);
            systime.wDay = Convert.ToUInt16(dt.Day);
            systime.wHour = Convert.ToUInt16(dt.Hour);
            systime.wMinute = Convert.ToUInt16(dt.Minute);
            systime.wSecond = Convert.ToUInt16(dt.Second);
            systime.wMiliseconds = Convert.ToUInt16(dt.Millisecond);
            try
            {
                res = SetLocalTime(ref systime);
            }
            catch (Exception ex)
            {
                // res stays false, so a throwing call and a refused call give the same result.
                FileOpreate.SaveLog("SetSystemDateTime函数执行异常" + ex.Message, "SetSystemTimeError", 1);
            }
            return res;
        }
    }
}
