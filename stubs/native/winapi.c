/*
 * Stands in for the Windows API entry points GALNOTIA calls through [DllImport] (user32, kernel32, winmm),
 * which Mono on Linux lacks; App.config maps those libraries to this one (libwinapi.so). The last input is
 * the X server's idle time ago (MIT-SCREEN-SAVER extension, libXss loaded at run time), or now where there is
 * no X display; otherwise plain answers: no message is ever pending; window-manager calls change nothing; the
 * workstation is not locked; no sound is played.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <time.h>

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;
typedef struct { unsigned long window; int state, kind; unsigned long til_or_since, idle, event_mask; } XScreenSaverInfo;

/* Milliseconds since boot, the count Environment.TickCount gives (modulo 2^32; Mono reads the coarse clock). */
static uint32_t tick_count(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC_COARSE, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

int GetLastInputInfo(LASTINPUTINFO *plii)
{
    static int opened;
    static void *display;
    static unsigned long (*root)(void *);
    static int (*query)(void *, unsigned long, XScreenSaverInfo *);
    XScreenSaverInfo info;
    void *xss;
    if (!opened && (opened = 1) && (xss = dlopen("libXss.so.1", RTLD_LAZY)))
    {
        void *(*open_display)(const char *) = dlsym(xss, "XOpenDisplay");
        root = dlsym(xss, "XDefaultRootWindow");
        query = dlsym(xss, "XScreenSaverQueryInfo");
        display = open_display && root && query ? open_display(0) : 0;
    }
    plii->dwTime = tick_count() - (display && query(display, root(display), &info) ? (uint32_t)info.idle : 0);
    return 1;
}
int LockWorkStation(void) { return 0; }
uint32_t GetLastError(void) { return 0; }
int PeekMessage(void *msg, void *hwnd, int msgMin, int msgMax, int remove) { return 0; }
int SendMessage(void *hwnd, int msg, int wParam, int lParam) { return 0; }
int ReleaseCapture(void) { return 1; }
void *GetSystemMenu(void *hwnd, int revert) { return 0; }
int GetMenuItemCount(void *menu) { return -1; }
int RemoveMenu(void *menu, int position, int flags) { return 0; }
int PlaySound(const char *sound, int hmod, int flags) { return 0; }
