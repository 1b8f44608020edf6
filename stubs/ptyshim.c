/* STAND-IN: the modem lines of a real serial adapter. Loaded with LD_PRELOAD, it lets the
   modem-line ioctls (TIOCMBIS, TIOCMBIC, TIOCMGET, TIOCMSET) succeed where they fail, as they do
   on the pseudo terminal of stubs/serial-line.sh, so that Mono's SerialPort, which sets DTR and
   RTS on open, can open it. Every other ioctl goes to the C library untouched. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
