/* Stand-in for Windows' kernel32, with the two functions the plug-in imports, over dlopen and dlsym. */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

/* Finds a module that is loaded already, by its name, which arrives as UTF-16 (module names are ASCII). As on
   Windows, finding it keeps no reference to it. */
void *GetModuleHandle(const uint16_t *name)
{
    char ascii[260];
    size_t i = 0;
    for (; name[i] != 0 && i < sizeof ascii - 1; i++)
    {
        ascii[i] = (char)name[i];
    }
    ascii[i] = 0;
    void *module = dlopen(ascii, RTLD_NOW | RTLD_NOLOAD);
    if (module != NULL)
    {
        dlclose(module);
    }
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}
