/*
 * Stands in for the Windows API entry points GALNOTIA calls through [DllImport] (user32, kernel32, winmm),
 * which Mono on Linux lacks; App.config maps those libraries to this one (libwinapi.so). Plain answers:
 * no input is tracked, so the last input is always one second ago (Mono's Environment.TickCount lags the
 * monotonic clock by a few ms, so "now" could read as a wrapped, huge idle time); no message is ever
 * pending; window-manager calls change nothing; the workstation is not locked; no sound is played.
 */
#include <stdint.h>
#include <time.h>

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;

/* Milliseconds since boot, the count Environment.TickCount gives (modulo 2^32). */
static uint32_t tick_count(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

int GetLastInputInfo(LASTINPUTINFO *plii) { plii->dwTime = tick_count() - 1000; return 1; }
int LockWorkStation(void) { return 0; }
uint32_t GetLastError(void) { return 0; }
int PeekMessage(void *msg, void *hwnd, int msgMin, int msgMax, int remove) { return 0; }
int SendMessage(void *hwnd, int msg, int wParam, int lParam) { return 0; }
int ReleaseCapture(void) { return 1; }
void *GetSystemMenu(void *hwnd, int revert) { return 0; }
int GetMenuItemCount(void *menu) { return -1; }
int RemoveMenu(void *menu, int position, int flags) { return 0; }
int PlaySound(const char *sound, int hmod, int flags) { return 0; }
