/*
 * Stand-in for the modem lines of a serial port (not a real device): a pseudo-terminal has none, so
 * ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY and Mono's SerialPort.Open() throws.
 * Loaded through LD_PRELOAD by stubs/battery: only those four requests, only when they fail with
 * ENOTTY, answer 0 (TIOCMGET with no signals set); every other call is the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return rc;
}
