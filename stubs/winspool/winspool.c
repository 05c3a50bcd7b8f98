/*
 * Stand-in for the Windows print spooler's default-printer calls (winspool.drv:
 * GetDefaultPrinter, SetDefaultPrinter), as eDocNET and the printer stand-ins declare them
 * (ANSI strings, which Mono passes as UTF-8). The default printer is kept in a file,
 * $HOME/.config/winspool/default-printer, so that every process sees the same one.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static int default_printer_path(char *path, size_t size, int create)
{
	const char *home = getenv("HOME");
	if (home == NULL || *home == '\0')
		return 0;
	snprintf(path, size, "%s/.config", home);
	if (create)
		mkdir(path, 0755);
	snprintf(path, size, "%s/.config/winspool", home);
	if (create)
		mkdir(path, 0755);
	snprintf(path, size, "%s/.config/winspool/default-printer", home);
	return 1;
}

/* BOOL GetDefaultPrinter(LPSTR pszBuffer, LPDWORD pcchBuffer): on success *pcchBuffer is the
 * length written including the terminating zero; when the buffer is too small it is the length
 * needed and the call fails; with no default printer the call fails. */
int GetDefaultPrinter(char *buffer, unsigned int *size)
{
	char path[4096];
	char name[1024];
	size_t len;
	FILE *f;

	if (size == NULL || !default_printer_path(path, sizeof path, 0))
		return 0;
	f = fopen(path, "r");
	if (f == NULL)
		return 0;
	len = fread(name, 1, sizeof name - 1, f);
	fclose(f);
	name[len] = '\0';
	name[strcspn(name, "\r\n")] = '\0';
	len = strlen(name);
	if (len == 0)
		return 0;
	if (buffer == NULL || *size < len + 1) {
		*size = (unsigned int)(len + 1);
		return 0;
	}
	memcpy(buffer, name, len + 1);
	*size = (unsigned int)(len + 1);
	return 1;
}

/* BOOL SetDefaultPrinter(LPCSTR pszPrinter) */
int SetDefaultPrinter(const char *printer)
{
	char path[4096];
	char tmp[4200];
	FILE *f;

	if (printer == NULL || *printer == '\0' || !default_printer_path(path, sizeof path, 1))
		return 0;
	snprintf(tmp, sizeof tmp, "%s.%ld", path, (long)getpid());
	f = fopen(tmp, "w");
	if (f == NULL)
		return 0;
	fputs(printer, f);
	if (fclose(f) != 0 || rename(tmp, path) != 0) {
		remove(tmp);
		return 0;
	}
	return 1;
}
