/* Stand-in for the three functions of Windows' kernel32.dll that the project imports
 * (GetModuleFileName, AttachConsole, GetVolumeInformation). Mono maps kernel32.dll to
 * its own process, where these are missing; the .config files beside the assemblies map
 * kernel32.dll to this library. Each answers as for a normally started Windows program. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <limits.h>
#include <unistd.h>
#include <sys/statvfs.h>

/* The absolute form of a path as Mono gives Application.ExecutablePath: relative to the current
 * folder, "." and ".." removed, symbolic links kept. */
static void canonical(const char *path, char *out, size_t size)
{
    char tmp[PATH_MAX * 2];
    char *parts[PATH_MAX / 2], *p, *save = NULL;
    int n = 0, i;
    tmp[0] = 0;
    if (path[0] != '/' && getcwd(tmp, PATH_MAX)) strcat(tmp, "/");
    strncat(tmp, path, sizeof(tmp) - strlen(tmp) - 1);
    for (p = strtok_r(tmp, "/", &save); p; p = strtok_r(NULL, "/", &save)) {
        if (strcmp(p, ".") == 0) continue;
        if (strcmp(p, "..") == 0) { if (n > 0) n--; continue; }
        parts[n++] = p;
    }
    out[0] = 0;
    for (i = 0; i < n; i++) {
        strncat(out, "/", size - strlen(out) - 1);
        strncat(out, parts[i], size - strlen(out) - 1);
    }
}

/* GetModuleFileName(NULL): the program's own file, i.e. the first .exe on the command line
 * of the mono process. */
int GetModuleFileName(void *module, char *buf, unsigned int size)
{
    char args[8192], full[PATH_MAX];
    FILE *f = fopen("/proc/self/cmdline", "rb");
    size_t n, i = 0;
    if (!f || size == 0) { if (f) fclose(f); return 0; }
    n = fread(args, 1, sizeof(args) - 1, f);
    fclose(f);
    args[n] = 0;
    buf[0] = 0;
    while (i < n) {
        char *a = args + i;
        size_t l = strlen(a);
        if (l > 4 && strcasecmp(a + l - 4, ".exe") == 0) {
            canonical(a, full, sizeof(full));
            strncpy(buf, full, size - 1);
            buf[size - 1] = 0;
            break;
        }
        i += l + 1;
    }
    return (int)strlen(buf);
}

/* AttachConsole: the process already writes to the console it was started from. */
int AttachConsole(int pid) { return 1; }

/* GetVolumeInformation: the serial number is the file system id of the root ("/"). */
long GetVolumeInformation(const char *path, char *name, unsigned int nameSize,
                          unsigned int *serial, unsigned int *maxLen, unsigned int *flags,
                          char *fsName, unsigned int fsNameSize)
{
    struct statvfs st;
    if (statvfs("/", &st) != 0) return 0;
    if (name && nameSize) name[0] = 0;
    if (serial) *serial = (unsigned int)st.f_fsid;
    if (maxLen) *maxLen = (unsigned int)st.f_namemax;
    if (flags) *flags = 0;
    if (fsName && fsNameSize) { strncpy(fsName, "ext", fsNameSize - 1); fsName[fsNameSize - 1] = 0; }
    return 1;
}
