/*
 * Stands in for the two native pieces the version 9 OCR engine loader (OCR.Engines.FR9,
 * FREngine9Loader) calls: the Windows loader calls of Kernel32.dll (LoadLibraryEx, GetProcAddress,
 * FreeLibrary; mapped here by the dllmap in OCR.Engines.FR9.dll.config) and the two exports of the
 * SDK's FREngine.dll (GetEngineObject, DeinitializeEngine). LoadLibraryEx opens the FREngine.dll
 * file the loader found and GetProcAddress hands out the exports below for it.
 * The SDK is a licensed engine that is not here: GetEngineObject grants no licence and hands out
 * no engine.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

/* CLASS_E_NOTLICENSED: "Class is not licensed for use". */
#define NOT_LICENSED 0x80040112u

struct module {
	FILE *file;
	int references;
};

static struct module loaded;

static uint32_t GetEngineObject(const void *devSN, const void *reserved1, const void *reserved2, void **engine)
{
	(void)devSN; (void)reserved1; (void)reserved2; (void)engine;
	return NOT_LICENSED;
}

static uint32_t DeinitializeEngine(void)
{
	return 0;
}

/* HMODULE LoadLibraryEx(LPCSTR, HANDLE, DWORD): NULL when the file cannot be opened. The path
 * is tried as given, then with Windows separators turned into '/'. As on Windows, each load is
 * counted and the module stays open until the matching FreeLibrary. */
void *LoadLibraryEx(const char *fileName, void *file, int flags)
{
	char path[4096];
	size_t i;
	(void)file; (void)flags;

	if (fileName == NULL)
		return NULL;
	if (loaded.file != NULL) {
		loaded.references++;
		return &loaded;
	}
	loaded.file = fopen(fileName, "rb");
	if (loaded.file == NULL && strlen(fileName) < sizeof(path)) {
		for (i = 0; fileName[i] != '\0'; i++)
			path[i] = fileName[i] == '\\' ? '/' : fileName[i];
		path[i] = '\0';
		loaded.file = fopen(path, "rb");
	}
	if (loaded.file == NULL)
		return NULL;
	loaded.references = 1;
	return &loaded;
}

/* FARPROC GetProcAddress(HMODULE, LPCSTR) */
void *GetProcAddress(void *module, const char *procName)
{
	if (module != &loaded || loaded.file == NULL || procName == NULL)
		return NULL;
	if (strcmp(procName, "GetEngineObject") == 0)
		return (void *)GetEngineObject;
	if (strcmp(procName, "DeinitializeEngine") == 0)
		return (void *)DeinitializeEngine;
	return NULL;
}

/* BOOL FreeLibrary(HMODULE) */
int FreeLibrary(void *module)
{
	if (module != &loaded || loaded.file == NULL)
		return 0;
	if (--loaded.references == 0) {
		fclose(loaded.file);
		loaded.file = NULL;
	}
	return 1;
}
