/* Stand-in for Windows' kernel32.dll (as libkernel32.so beside the program): LoadLibrary,
 * GetProcAddress and FreeLibrary over dlopen, dlsym and dlclose. A library named without a
 * folder is looked for beside this library, that is, beside the program. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    void *module = dlopen(name, RTLD_NOW | RTLD_LOCAL);
    Dl_info self;
    if (module == NULL && strchr(name, '/') == NULL && dladdr((void *)LoadLibrary, &self) && self.dli_fname != NULL) {
        char path[PATH_MAX];
        const char *slash = strrchr(self.dli_fname, '/');
        int folder = slash == NULL ? 0 : (int)(slash - self.dli_fname + 1);
        snprintf(path, sizeof path, "%.*s%s", folder, self.dli_fname, name);
        module = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    }
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    return module == NULL ? NULL : dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return module != NULL && dlclose(module) == 0;
}
