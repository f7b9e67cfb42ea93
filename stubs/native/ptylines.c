/* Stand-in for a serial port's modem control lines (DTR, RTS, ...) on a pseudo-terminal, which has none.
   Preloaded into the test host (tests/CalnoRix.Tests/test.runsettings) so that Mono's SerialPort, which sets
   DTR and RTS when it opens a port, can open the socat pty pairs that stand in for the device's COM ports.
   Only TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a terminal that refuses them are answered here, from lines
   kept in memory; every other ioctl goes to the C library. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result != -1 || (errno != ENOTTY && errno != EINVAL) || !isatty(fd))
        return result;

    int *lines = (int *)arg;
    switch (request)
    {
        case TIOCMGET: *lines = modem_lines; return 0;
        case TIOCMSET: modem_lines = *lines; return 0;
        case TIOCMBIS: modem_lines |= *lines; return 0;
        case TIOCMBIC: modem_lines &= ~*lines; return 0;
    }
    return result;
}
