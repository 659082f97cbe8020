/*
 * Stand-in for a serial port's modem lines, loaded with LD_PRELOAD: the device stand-in is served
 * on a pseudo-terminal, which has no DTR or RTS, so the kernel refuses TIOCMGET, TIOCMSET,
 * TIOCMBIS and TIOCMBIC there with ENOTTY, and Mono's SerialPort.Open fails. Those four calls are
 * answered as success (no lines set) when the real call fails so; every other call passes
 * through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*realIoctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int r;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (realIoctl == NULL)
    {
        realIoctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    r = realIoctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = 0;
        }
        return 0;
    }
    return r;
}
