/*
 * Stand-in for Kernel32.dll's SetLocalTime, which exists only on Windows. The program's
 * RalbeTro.exe.config maps Kernel32.dll to this library on other systems (Mono), so that
 * SetSystemDateTime.SetLocalTimeByStr can run there. It checks the SYSTEMTIME it is given and
 * answers success for a valid date and time, but never changes this machine's clock.
 * Build: gcc -shared -fPIC -o libsetlocaltime.so setlocaltime.c
 */
typedef struct
{
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *t)
{
    static const unsigned short days[] = { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    if (t == 0 || t->wYear < 1601 || t->wYear > 30827 || t->wMonth < 1 || t->wMonth > 12)
        return 0;
    if (t->wDay < 1 || t->wDay > days[t->wMonth - 1])
        return 0;
    if (t->wMonth == 2 && t->wDay == 29 && !(t->wYear % 4 == 0 && (t->wYear % 100 != 0 || t->wYear % 400 == 0)))
        return 0;
    return t->wHour < 24 && t->wMinute < 60 && t->wSecond < 60 && t->wMilliseconds < 1000;
}
