/* STAND-IN helper for the serial line: preloaded into mono (LD_PRELOAD) so that the modem-line
   ioctls that Mono's SerialPort sends succeed on a pseudo-terminal, which answers them with ENOTTY.
   socat links the pty to the fiscal device stand-in (see README). Build: gcc -shared -fPIC. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int res = real(fd, request, arg);
    if (res < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return res;
}
