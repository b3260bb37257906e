/* Stand-in for the Windows print spooler (winspool.drv) and the card printer behind it:
 * declarations shared by its C files. Built as libwinspool.drv.so, which Mono loads for
 * [DllImport("winspool.drv")]. The state lives in the folder named by WINSPOOL_STATE
 * (see README.md). Types follow the Windows ABI on LP64: DWORD 32 bits, WCHAR UTF-16. */
#ifndef WINSPOOL_STANDIN_H
#define WINSPOOL_STANDIN_H

#include <stddef.h>
#include <stdint.h>
#include <time.h>

typedef uint32_t DWORD;
typedef uint16_t WORD;
typedef uint16_t WCHAR;
typedef int32_t BOOL;
typedef uint8_t BYTE;
typedef void *HANDLE;

/* The winspool entry points; everything else stays inside the library. */
#define EXPORT __attribute__((visibility("default")))

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_READY 21
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_LEVEL 124
#define ERROR_MORE_DATA 234
#define ERROR_INVALID_PRINTER_NAME 1801
#define ERROR_SPL_NO_STARTDOC 3003

#define DEFAULT_DRIVER "Norvi CX1 Card Printer"
#define NAME_MAX_LEN 256

/* state.c: the state folder, key=value text, UTF-16 */
const char *st_root(void);
int st_path(char *out, size_t n, const char *fmt, ...);
char *st_read(const char *path, size_t *len);
int st_write(const char *path, const void *data, size_t len);
int st_lock(void);
void st_unlock(int fd);
int st_names(const char *dir, char ***names);
void st_free_names(char **names, int n);
int st_valid_name(const char *name);
int kv_get(const char *text, const char *key, char *out, size_t n);
long kv_num(const char *text, const char *key, long def);
char *kv_set(const char *text, const char *key, const char *val);
char *w2u(const WCHAR *w);
size_t u2w(const char *u, WCHAR *out);
void set_error(DWORD err);

/* spooler.c: printers and jobs as read from the state */
typedef struct {
    char name[NAME_MAX_LEN], driver[NAME_MAX_LEN], port[NAME_MAX_LEN];
    char comment[NAME_MAX_LEN], location[NAME_MAX_LEN], version[32];
    DWORD status, attributes;
    uint32_t hash;
} printer_t;

typedef struct {
    DWORD id, status, priority, pages, printed, size, device;
    char queue[NAME_MAX_LEN], document[NAME_MAX_LEN], user[64], machine[64];
    char datatype[32], port[NAME_MAX_LEN];
    time_t submitted;
    uint32_t hash;
} job_t;

int printer_get(const char *name, printer_t *p);
int printers_list(printer_t **list);
int jobs_list(const char *queue, job_t **list);

typedef struct {
    uint32_t magic;
    char name[NAME_MAX_LEN];    /* "" for the print server */
    DWORD job;                  /* open document's job id, 0 if none */
    int fd;                     /* its RAW data file */
    DWORD pages, written;
    struct snapshot *snap;      /* change-notification baseline (notify.c) */
} handle_t;

handle_t *handle_from(HANDLE h);

/* notify.c */
void notify_handle_closed(handle_t *h);

/* device.c: the printer device of one queue */
int device_query(const char *queue, const BYTE *cmd, size_t n, BYTE **reply, size_t *len);
void device_raw_job(const char *queue, DWORD job, const char *doc, DWORD bytes);
long device_busy_until(const char *queue);

#endif
