/* Stand-in for what VelleMex asks of Windows, built as libuser32.so:
   - kernel32 SetThreadExecutionState (UpdaterHelpers.PreventSleep) and user32 keybd_event
     (VirtualKeyboard): they do nothing but return. Beside the exe Mono finds the library for
     user32.dll; given in LD_PRELOAD it serves kernel32.dll, which Mono looks up in its own process.
   - Windows paths: given in LD_PRELOAD, the file calls Mono makes take '\' as the separator, as
     Windows does, so the program's own paths (c:\1XSERVIS\...) stand for folders under the working
     folder. MONO_IOMAP=all maps only some of them. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/time.h>
#include <dirent.h>
#include <unistd.h>
#include <utime.h>

unsigned int SetThreadExecutionState(unsigned int esFlags)
{
    return esFlags;
}

unsigned int keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    return 0;
}

/* The path with '\' turned into '/', in buf when it holds one. */
static const char *unix_path(const char *path, char *buf)
{
    if (path == NULL || strchr(path, '\\') == NULL || strlen(path) >= 4096)
        return path;
    char *p = strcpy(buf, path);
    while ((p = strchr(p, '\\')) != NULL)
        *p = '/';
    return buf;
}

#define NEXT(name) ((__typeof__(&name))dlsym(RTLD_NEXT, #name))
#define WRAP1(ret, name, params, args) \
    ret name params { char b[4096]; path = unix_path(path, b); return NEXT(name) args; }

WRAP1(int, access, (const char *path, int mode), (path, mode))
WRAP1(int, chdir, (const char *path), (path))
WRAP1(int, chmod, (const char *path, mode_t mode), (path, mode))
WRAP1(FILE *, fopen, (const char *path, const char *mode), (path, mode))
WRAP1(int, stat, (const char *path, struct stat *st), (path, st))
WRAP1(int, lstat, (const char *path, struct stat *st), (path, st))
WRAP1(DIR *, opendir, (const char *path), (path))
WRAP1(ssize_t, readlink, (const char *path, char *out, size_t size), (path, out, size))
WRAP1(int, remove, (const char *path), (path))
WRAP1(int, rmdir, (const char *path), (path))
WRAP1(int, unlink, (const char *path), (path))
WRAP1(int, utime, (const char *path, const struct utimbuf *times), (path, times))
WRAP1(int, utimes, (const char *path, const struct timeval times[2]), (path, times))

/* Mono splits a path into the folders to make only at '/': the folders of a Windows path are
   made here, as Directory.CreateDirectory makes them on Windows. */
int mkdir(const char *path, mode_t mode)
{
    char b[4096];
    const char *p = unix_path(path, b);
    if (p == b) {
        for (char *s = strchr(b + 1, '/'); s != NULL; s = strchr(s + 1, '/')) {
            *s = '\0';
            NEXT(mkdir)(b, mode);
            *s = '/';
        }
    }
    return NEXT(mkdir)(p, mode);
}

int open(const char *path, int flags, ...)
{
    char b[4096];
    va_list ap;
    va_start(ap, flags);
    mode_t mode = (flags & (O_CREAT | O_TMPFILE)) ? va_arg(ap, mode_t) : 0;
    va_end(ap);
    return NEXT(open)(unix_path(path, b), flags, mode);
}

#define WRAP2(name) \
    int name(const char *from, const char *to) \
    { char b1[4096], b2[4096]; return NEXT(name)(unix_path(from, b1), unix_path(to, b2)); }

WRAP2(rename)
WRAP2(link)
