/*
 * Stand-in for a serial port's modem-control lines (not a driver). Preloaded into the program,
 * it lets the TIOCM* ioctls, which a pseudo-terminal refuses, succeed on a terminal and reports
 * CTS as set, so that Mono's SerialPort opens the modem stand-in's line (modem.py).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int res;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	res = real_ioctl(fd, request, arg);
	if (res == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)) {
		switch (request) {
		case TIOCMGET:
			*(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
			return 0;
		case TIOCMSET:
		case TIOCMBIS:
		case TIOCMBIC:
			return 0;
		}
	}
	return res;
}
