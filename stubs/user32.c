/*
 * Stand-in for the window manager functions of Windows' user32 that the Dashboard and the
 * monitors call (FindWindow, ShowWindow, SetForegroundWindow, SendMessage, ReleaseCapture).
 * Mono has none of them; it loads this library as libuser32.dll.so from the program's folder.
 * They work on the X display that Mono's Windows Forms draws on, through an Xlib connection of
 * their own; a window handle is an X window id, as Mono's Control.Handle is.
 * FindWindow returns the first top-level window (a child of the root window) whose name is
 * exactly the title (Mono names a form's window with its Text), or 0. ShowWindow maps and raises
 * the window, SetForegroundWindow raises it and gives it the input focus.
 * SendMessage(h, WM_NCLBUTTONDOWN, HTCAPTION, 0) moves h's top-level window with the pointer
 * until the left button is released, as Windows does for a drag on a caption; other messages
 * return 0. ReleaseCapture has nothing to do: the pointer is followed with XQueryPointer, which
 * needs no grab (Mono holds the pointer while the button is down).
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>
#include <X11/Xlib.h>

#define WM_NCLBUTTONDOWN 0xA1
#define HTCAPTION 2

static Display *dpy;

static Display *display(void)
{
    if (!dpy) dpy = XOpenDisplay(NULL);
    return dpy;
}

intptr_t FindWindow(const char *cls, const char *title)
{
    Display *d = display();
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n, i;
    char *name;
    if (!d || !title || !XQueryTree(d, DefaultRootWindow(d), &root, &parent, &kids, &n)) return 0;
    for (i = 0; i < n && !found; i++) {
        if (XFetchName(d, kids[i], &name) && name) {
            if (strcmp(name, title) == 0) found = kids[i];
            XFree(name);
        }
    }
    if (kids) XFree(kids);
    return (intptr_t)found;
}

int ShowWindow(intptr_t hWnd, int cmd)
{
    Display *d = display();
    if (!d) return 0;
    XMapRaised(d, (Window)hWnd);
    XFlush(d);
    return 1;
}

int SetForegroundWindow(intptr_t hWnd)
{
    Display *d = display();
    XWindowAttributes wa;
    if (!d || !XGetWindowAttributes(d, (Window)hWnd, &wa)) return 0;
    XRaiseWindow(d, (Window)hWnd);
    /* only a viewable window can take the focus */
    if (wa.map_state == IsViewable) XSetInputFocus(d, (Window)hWnd, RevertToParent, CurrentTime);
    XFlush(d);
    return 1;
}

int SendMessage(intptr_t hWnd, int msg, int wParam, int lParam)
{
    Display *d = display();
    Window top = (Window)hWnd, root, parent, child, *kids;
    XWindowAttributes wa;
    unsigned int n, mask;
    int x0, y0, x, y, wx, wy;
    if (!d || msg != WM_NCLBUTTONDOWN || wParam != HTCAPTION) return 0;
    /* the top-level window: the ancestor whose parent is the root window */
    for (;;) {
        if (!XQueryTree(d, top, &root, &parent, &kids, &n)) return 0;
        if (kids) XFree(kids);
        if (parent == root) break;
        top = parent;
    }
    if (!XGetWindowAttributes(d, top, &wa)) return 0;
    if (!XQueryPointer(d, root, &root, &child, &x0, &y0, &wx, &wy, &mask)) return 0;
    x = x0;
    y = y0;
    while (mask & Button1Mask) {
        XMoveWindow(d, top, wa.x + x - x0, wa.y + y - y0);
        XFlush(d);
        usleep(10000);
        if (!XQueryPointer(d, root, &root, &child, &x, &y, &wx, &wy, &mask)) break;
    }
    return 0;
}

int ReleaseCapture(void) { return 1; }
