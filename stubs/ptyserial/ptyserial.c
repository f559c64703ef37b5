/* Stand-in for the modem lines of serial hardware, for a pseudo-terminal that takes the place of
 * the serial port. Mono's SerialPort.Open() sets DTR and RTS through TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC, which a pty refuses with ENOTTY. Preloaded (LD_PRELOAD), this library answers just
 * those four requests, when they fail so, as a line would: it keeps the lines that were set. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    __builtin_va_list args;
    __builtin_va_start(args, request);
    void *arg = __builtin_va_arg(args, void *);
    __builtin_va_end(args);

    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result != -1 || errno != ENOTTY) return result;

    switch (request)
    {
    case TIOCMGET: *(int *)arg = modem_lines; return 0;
    case TIOCMSET: modem_lines = *(int *)arg; return 0;
    case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
    case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
    }
    return result;
}
