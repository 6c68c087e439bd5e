/* Stand-in for the modem lines of a serial device, for a pseudo-terminal that plays the port.
   Loaded with LD_PRELOAD: where the kernel refuses the TIOCM ioctls on a pty, this keeps DTR and
   RTS as set and reports CTS, DSR and CD up while the reader holds the far end open.
   Build: gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int set_lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    static int (*real_ioctl)(int, unsigned long, void *);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int rc = real_ioctl(fd, request, arg);
    if (rc == 0 || fd < 0 || fd >= 1024)
        return rc;
    int *bits = arg;
    struct pollfd far_end = { fd, 0, 0 };
    switch (request) {
    case TIOCMGET:
        poll(&far_end, 1, 0);
        *bits = set_lines[fd] | ((far_end.revents & POLLHUP) ? 0 : TIOCM_CTS | TIOCM_DSR | TIOCM_CD);
        return 0;
    case TIOCMSET:
        set_lines[fd] = *bits & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIS:
        set_lines[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIC:
        set_lines[fd] &= ~*bits;
        return 0;
    }
    return rc;
}
