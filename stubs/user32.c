/*
 * Stand-in for the window manager functions of Windows' user32 that the Dashboard and the
 * monitors call (FindWindow, ShowWindow, SetForegroundWindow, SendMessage, ReleaseCapture).
 * Mono has none of them; it loads this library as libuser32.dll.so from the program's folder.
 * FindWindow finds no window and returns 0; the others do nothing.
 */
#include <stdint.h>

intptr_t FindWindow(const char *cls, const char *title) { return 0; }
int ShowWindow(intptr_t hWnd, int cmd) { return 0; }
int SetForegroundWindow(intptr_t hWnd) { return 0; }
intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int ReleaseCapture(void) { return 1; }
