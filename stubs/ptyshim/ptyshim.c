/* Stands in for a serial port's modem lines: an LD_PRELOAD shim that makes the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) succeed on a pseudo terminal, which has no such lines,
 * so Mono's SerialPort can open a socat pty (it sets DTR/RTS on Open). TIOCMGET reports CTS, DSR
 * and CD up. Build: gcc -shared -fPIC -O2 -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, req);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int r = real(fd, req, arg);
	if (r < 0 && (errno == ENOTTY || errno == EINVAL) && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
		if (req == TIOCMGET)
			*(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		r = 0;
	}
	return r;
}
