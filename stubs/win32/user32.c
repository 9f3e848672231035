/* Stand-in for Windows' user32.dll (as libuser32.so beside the program): FindWindow finds a
 * top-level X11 window by its title, PostMessage sends it an X11 client message (type
 * "WM_POSTMESSAGE", data: message, wParam, lParam). Titles may come as UTF-8 or UTF-16. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <stdlib.h>
#include <string.h>

static void to_utf8(const char *text, char *out, size_t size)
{
    size_t i = 0;
    if (text[0] != 0 && text[1] == 0) {
        const unsigned short *wide = (const unsigned short *)text;
        for (; wide[i] != 0 && i + 1 < size; i++) {
            out[i] = wide[i] < 0x80 ? (char)wide[i] : '?';
        }
        out[i] = 0;
    } else {
        strncpy(out, text, size - 1);
        out[size - 1] = 0;
    }
}

static int has_title(Display *display, Window window, const char *title)
{
    char *name = NULL;
    Atom type, utf8 = XInternAtom(display, "UTF8_STRING", False);
    int format, found = 0;
    unsigned long count, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(display, window, XInternAtom(display, "_NET_WM_NAME", False), 0, 1024, False, utf8,
            &type, &format, &count, &after, &data) == Success && data != NULL) {
        found = strcmp((char *)data, title) == 0;
        XFree(data);
    }
    if (!found && XFetchName(display, window, &name) && name != NULL) {
        found = strcmp(name, title) == 0;
        XFree(name);
    }
    return found;
}

static Window search(Display *display, Window window, const char *title, int depth)
{
    Window root, parent, *children = NULL, result = 0;
    unsigned int count, i;
    if (has_title(display, window, title)) {
        return window;
    }
    if (depth > 2 || !XQueryTree(display, window, &root, &parent, &children, &count)) {
        return 0;
    }
    for (i = 0; i < count && result == 0; i++) {
        result = search(display, children[i], title, depth + 1);
    }
    if (children != NULL) {
        XFree(children);
    }
    return result;
}

void *FindWindow(const char *className, const char *windowName)
{
    char title[1024];
    Display *display;
    Window found;
    if (windowName == NULL || (display = XOpenDisplay(NULL)) == NULL) {
        return NULL;
    }
    to_utf8(windowName, title, sizeof title);
    found = search(display, DefaultRootWindow(display), title, 0);
    XCloseDisplay(display);
    return (void *)found;
}

int PostMessage(void *window, unsigned int message, unsigned short wParam, unsigned int lParam)
{
    XEvent event;
    Display *display;
    int sent;
    if (window == NULL || (display = XOpenDisplay(NULL)) == NULL) {
        return 0;
    }
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)window;
    event.xclient.message_type = XInternAtom(display, "WM_POSTMESSAGE", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = message;
    event.xclient.data.l[1] = wParam;
    event.xclient.data.l[2] = lParam;
    sent = XSendEvent(display, (Window)window, False, NoEventMask, &event) != 0;
    XFlush(display);
    XCloseDisplay(display);
    return sent;
}
