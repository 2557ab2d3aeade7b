/*
 * Stands in for the one Windows API call of kernel32.dll that the program makes at start:
 * GetLongPathName, called by 001 UIManager.ToLongPathName on the project file given as the
 * program's argument. Mapped for Mono in NORBEVIA.exe.config (001 App.config) by a dllmap entry
 * for that function only. This system has no short (8.3) names, so the long form of a path is the
 * path itself: it is copied into the caller's buffer within its size.
 */
#include <string.h>
#include <stdint.h>

/* Returns the path's length when it fits (with its terminating zero), else the size it needs. */
uint32_t GetLongPathName(const char *shortName, char *longName, uint32_t bufferSize)
{
    uint32_t length;
    if (!shortName) return 0;
    length = (uint32_t)strlen(shortName);
    if (length >= bufferSize) return length + 1;
    memcpy(longName, shortName, length + 1);
    return length;
}
