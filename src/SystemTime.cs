using System.Runtime.InteropServices;

namespace RalbeTro
{
    /// <summary>
    /// The Win32 SYSTEMTIME structure that SetSystemDateTime passes to SetLocalTime.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
