/* Stand-in for the two kernel32.dll calls of NeoFoxViewer, for Mono on Linux:
   LoadLibrary, which Main uses to load DeviceInterface.dll from
   <app folder><PROCESSOR_ARCHITECTURE>\DeviceInterface.dll before the first P/Invoke, and
   GetModuleHandleA(NULL), whose result the DeviceInterface constructor hands to ApplicationStartup.
   A Windows path is read with '/' for '\'; when no such file exists, "Name.dll" is looked up as
   libName.so in that folder and then beside this library, which is where the build lays the
   device stand-in (stubs/DeviceInterface). Mono finds this library through the dllmap lines in
   the viewer's App.config. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static void *open_so(const char *dir, int dirlen, const char *name, int namelen)
{
    char path[4096];
    if (snprintf(path, sizeof path, "%.*slib%.*s.so", dirlen, dir, namelen, name) >= (int)sizeof path)
        return NULL;
    return dlopen(path, RTLD_NOW);
}

void *LoadLibraryA(const char *lpFileName)
{
    char path[4096];
    void *h;
    Dl_info self;
    if (lpFileName == NULL || strlen(lpFileName) >= sizeof path)
        return NULL;
    strcpy(path, lpFileName);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    if ((h = dlopen(path, RTLD_NOW)) != NULL)
        return h;
    char *base = strrchr(path, '/');
    base = base ? base + 1 : path;
    int len = (int)strlen(base);
    if (len > 4 && strcasecmp(base + len - 4, ".dll") == 0)
        len -= 4;
    if ((h = open_so(path, (int)(base - path), base, len)) != NULL)
        return h;
    if (dladdr((void *)LoadLibraryA, &self) && self.dli_fname) {
        const char *slash = strrchr(self.dli_fname, '/');
        int dirlen = slash ? (int)(slash - self.dli_fname) + 1 : 0;
        h = open_so(self.dli_fname, dirlen, base, len);
    }
    return h;
}

int32_t GetModuleHandleA(const char *lpModuleName)
{
    void *h = dlopen(lpModuleName, RTLD_LAZY | RTLD_NOLOAD);
    if (h != NULL)
        dlclose(h);
    return (int32_t)(intptr_t)h;
}
