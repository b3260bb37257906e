/* Stand-in for the Windows print spooler (winspool.drv): the state folder named by
 * WINSPOOL_STATE, plain files read on every call, key=value text and UTF-16 strings. */
#define _GNU_SOURCE
#include "winspool.h"
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <unistd.h>

const char *st_root(void)
{
    const char *root = getenv("WINSPOOL_STATE");
    return (root && *root) ? root : NULL;
}

/* root + "/" + formatted rest; 0 when there is no state folder or the path is too long */
int st_path(char *out, size_t n, const char *fmt, ...)
{
    const char *root = st_root();
    if (!root)
        return 0;
    int len = snprintf(out, n, "%s/", root);
    va_list ap;
    va_start(ap, fmt);
    len += vsnprintf(out + len, n - len, fmt, ap);
    va_end(ap);
    return len < (int)n;
}

char *st_read(const char *path, size_t *len)
{
    int fd = open(path, O_RDONLY);
    if (fd < 0)
        return NULL;
    size_t cap = 4096, used = 0;
    char *buf = malloc(cap + 1);
    ssize_t r;
    while ((r = read(fd, buf + used, cap - used)) > 0) {
        used += r;
        if (used == cap)
            buf = realloc(buf, (cap *= 2) + 1);
    }
    close(fd);
    buf[used] = 0;
    if (len)
        *len = used;
    return buf;
}

static void make_parents(const char *path)
{
    char dir[4096];
    snprintf(dir, sizeof dir, "%s", path);
    for (char *p = dir + 1; *p; p++)
        if (*p == '/') {
            *p = 0;
            mkdir(dir, 0777);
            *p = '/';
        }
}

/* Written to a temporary file and renamed, so a reader never sees half a file. */
int st_write(const char *path, const void *data, size_t len)
{
    char tmp[4200];
    snprintf(tmp, sizeof tmp, "%s.%d.tmp", path, (int)getpid());
    make_parents(path);
    int fd = open(tmp, O_WRONLY | O_CREAT | O_TRUNC, 0666);
    if (fd < 0)
        return 0;
    int ok = write(fd, data, len) == (ssize_t)len;
    close(fd);
    if (ok && rename(tmp, path) == 0)
        return 1;
    unlink(tmp);
    return 0;
}

/* One lock for read-modify-write of the state, shared by every process using it. */
int st_lock(void)
{
    char path[4096];
    if (!st_path(path, sizeof path, ".lock"))
        return -1;
    make_parents(path);
    int fd = open(path, O_RDWR | O_CREAT, 0666);
    if (fd >= 0)
        flock(fd, LOCK_EX);
    return fd;
}

void st_unlock(int fd)
{
    if (fd >= 0)
        close(fd);
}

static int cmp_names(const void *a, const void *b)
{
    const char *x = *(char *const *)a, *y = *(char *const *)b;
    char *ex, *ey;
    long nx = strtol(x, &ex, 10), ny = strtol(y, &ey, 10);
    if (!*ex && !*ey && nx != ny)   /* job ids in numeric order */
        return nx < ny ? -1 : 1;
    return strcmp(x, y);
}

/* Sorted names of the plain files in dir, leaving out hidden and temporary ones. */
int st_names(const char *dir, char ***names)
{
    int n = 0, cap = 16;
    *names = malloc(cap * sizeof(char *));
    DIR *d = opendir(dir);
    if (!d)
        return 0;
    struct dirent *e;
    while ((e = readdir(d))) {
        size_t len = strlen(e->d_name);
        if (e->d_name[0] == '.' || (len > 4 && !strcmp(e->d_name + len - 4, ".tmp")))
            continue;
        if (n == cap)
            *names = realloc(*names, (cap *= 2) * sizeof(char *));
        (*names)[n++] = strdup(e->d_name);
    }
    closedir(d);
    qsort(*names, n, sizeof(char *), cmp_names);
    return n;
}

void st_free_names(char **names, int n)
{
    for (int i = 0; i < n; i++)
        free(names[i]);
    free(names);
}

/* A queue or value name is used as a file name. */
int st_valid_name(const char *name)
{
    return name && *name && *name != '.' && !strchr(name, '/') && strlen(name) < NAME_MAX_LEN;
}

static const char *kv_find(const char *text, const char *key)
{
    size_t klen = strlen(key);
    for (const char *line = text; line && *line; line = strchr(line, '\n'), line = line ? line + 1 : NULL)
        if (!strncmp(line, key, klen) && line[klen] == '=')
            return line + klen + 1;
    return NULL;
}

/* First value of key in "key=value" lines; 0 when it is missing. */
int kv_get(const char *text, const char *key, char *out, size_t n)
{
    const char *v = text ? kv_find(text, key) : NULL;
    if (!v)
        return 0;
    size_t len = strcspn(v, "\r\n");
    if (len >= n)
        len = n - 1;
    memcpy(out, v, len);
    out[len] = 0;
    return 1;
}

long kv_num(const char *text, const char *key, long def)
{
    char buf[64];
    return kv_get(text, key, buf, sizeof buf) && *buf ? strtol(buf, NULL, 0) : def;
}

/* New text with every line of key replaced by one "key=val" line (none when val is NULL). */
char *kv_set(const char *text, const char *key, const char *val)
{
    size_t klen = strlen(key), tlen = text ? strlen(text) : 0;
    char *out = malloc(tlen + klen + (val ? strlen(val) : 0) + 4), *o = out;
    int done = !val;
    for (const char *line = text; line && *line;) {
        const char *end = strchr(line, '\n');
        size_t len = end ? (size_t)(end - line) : strlen(line);
        if (!strncmp(line, key, klen) && line[klen] == '=') {
            if (!done)
                o += sprintf(o, "%s=%s\n", key, val);
            done = 1;
        } else if (len) {
            memcpy(o, line, len);
            o += len;
            *o++ = '\n';
        }
        line = end ? end + 1 : NULL;
    }
    if (!done)
        o += sprintf(o, "%s=%s\n", key, val);
    *o = 0;
    return out;
}

char *w2u(const WCHAR *w)
{
    if (!w)
        return NULL;
    size_t n = 0;
    while (w[n])
        n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80)
            *o++ = c;
        else if (c < 0x800) {
            *o++ = 0xC0 | c >> 6;
            *o++ = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            *o++ = 0xE0 | c >> 12;
            *o++ = 0x80 | (c >> 6 & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        } else {
            *o++ = 0xF0 | c >> 18;
            *o++ = 0x80 | (c >> 12 & 0x3F);
            *o++ = 0x80 | (c >> 6 & 0x3F);
            *o++ = 0x80 | (c & 0x3F);
        }
    }
    *o = 0;
    return out;
}

/* UTF-8 to UTF-16 with its terminator; returns the WCHAR count (out may be NULL to measure). */
size_t u2w(const char *u, WCHAR *out)
{
    const unsigned char *s = (const unsigned char *)u;
    size_t n = 0;
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        for (; more && (*s & 0xC0) == 0x80; more--)
            c = c << 6 | (*s++ & 0x3F);
        if (c >= 0x10000) {
            if (out) {
                out[n] = 0xD800 + ((c - 0x10000) >> 10);
                out[n + 1] = 0xDC00 + ((c - 0x10000) & 0x3FF);
            }
            n += 2;
        } else {
            if (out)
                out[n] = c;
            n++;
        }
    }
    if (out)
        out[n] = 0;
    return n + 1;
}

/* The error Mono's Marshal.GetLastWin32Error reads after a SetLastError import. */
void set_error(DWORD err)
{
    errno = err;
}
