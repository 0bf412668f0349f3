/* Stand-in for Windows' user32.dll off Windows: built into libuser32.so, which Mono loads for
 * DllImport("user32.dll"). GetDesktopWindow returns the root window of the X display named by
 * DISPLAY, or 0 when no display opens. */
#include <stdint.h>
#include <X11/Xlib.h>

intptr_t GetDesktopWindow(void)
{
    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
        return 0;

    Window root = DefaultRootWindow(display);
    XCloseDisplay(display);
    return (intptr_t)root;
}
