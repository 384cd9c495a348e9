/* Stand-in for a serial driver's modem lines, so that Mono's SerialPort opens the pseudo-terminal of the
   stand-in radio (stubs/radio.py): a pty refuses TIOCMGET and its kin with ENOTTY, and Open() throws on that.
   Loaded with LD_PRELOAD (stubs/run), it calls the real ioctl and answers 0 there, with no line set. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list arguments;
	va_start(arguments, request);
	void *argument = va_arg(arguments, void *);
	va_end(arguments);
	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	int result = real(fd, request, argument);
	if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
	{
		if (request == TIOCMGET)
			*(int *)argument = 0;
		return 0;
	}
	return result;
}
