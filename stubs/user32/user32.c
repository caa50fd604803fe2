/* Stand-in for the two user32.dll calls that ScreenAreaControl makes, for Mono on X11, where there is
 * no user32.dll; src/App.config maps user32.dll to the libuser32.so built from this file.
 * SendMessage with WM_SYSCOMMAND and 0xF012 (SC_MOVE | HTCAPTION) runs the move loop: the top-level X
 * window of hwnd follows the pointer until the left button is up. */
#include <X11/Xlib.h>
#include <unistd.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(Window hwnd, int wMsg, int wParam, int lParam)
{
    Display *d;
    Window root, top, child, *children;
    unsigned int n, mask;
    int x0, y0, x, y, wx, wy, cx, cy;

    if (wMsg != 0x0112 || wParam != 0xF012 || !(d = XOpenDisplay(NULL)))
        return 0;
    /* Under Mono, hwnd is the client window; its parent is the top-level window that moves. */
    XQueryTree(d, hwnd, &root, &top, &children, &n);
    if (children)
        XFree(children);
    XTranslateCoordinates(d, top, root, 0, 0, &wx, &wy, &child);
    XQueryPointer(d, root, &root, &child, &x0, &y0, &cx, &cy, &mask);
    while (XQueryPointer(d, root, &root, &child, &x, &y, &cx, &cy, &mask) && (mask & Button1Mask)) {
        XMoveWindow(d, top, wx + x - x0, wy + y - y0);
        XFlush(d);
        usleep(10000);
    }
    XCloseDisplay(d);
    return 0;
}
