/* Stand-in for the Windows print spooler (winspool.drv): printers, jobs, printer data, RAW
 * documents and the bidi channel, with the Windows structure layouts, over the state folder.
 * printers/<queue> is a printer (key=value lines), queues/<queue>/jobs/<id> a job,
 * queues/<queue>/data/<value> a printer data value, queues/<queue>/raw/<id> a RAW document. */
#define _GNU_SOURCE
#include "winspool.h"
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

#define HANDLE_MAGIC 0x57535048u
#define JOB_STATUS_PAUSED 0x1
#define JOB_STATUS_SPOOLING 0x8
#define JOB_STATUS_PRINTING 0x10
#define PRINTER_ATTRIBUTE_LOCAL 0x40

static uint32_t fnv(const char *s, uint32_t h)
{
    for (; *s; s++)
        h = (h ^ (BYTE)*s) * 16777619u;
    return h;
}

/* ---- printers and jobs ---- */

int printer_get(const char *name, printer_t *p)
{
    char path[4096];
    if (!st_valid_name(name) || !st_path(path, sizeof path, "printers/%s", name))
        return 0;
    char *t = st_read(path, NULL);
    if (!t)
        return 0;
    memset(p, 0, sizeof *p);
    snprintf(p->name, sizeof p->name, "%s", name);
    if (!kv_get(t, "driver", p->driver, sizeof p->driver))
        strcpy(p->driver, DEFAULT_DRIVER);
    if (!kv_get(t, "port", p->port, sizeof p->port))
        strcpy(p->port, "USB001");
    kv_get(t, "comment", p->comment, sizeof p->comment);
    kv_get(t, "location", p->location, sizeof p->location);
    if (!kv_get(t, "driver_version", p->version, sizeof p->version))
        strcpy(p->version, "1.0.0.0");
    p->status = kv_num(t, "status", 0);
    p->attributes = kv_num(t, "attributes", PRINTER_ATTRIBUTE_LOCAL);
    p->hash = fnv(t, fnv(name, 2166136261u));
    free(t);
    return 1;
}

int printers_list(printer_t **list)
{
    char dir[4096], **names;
    *list = NULL;
    if (!st_path(dir, sizeof dir, "printers"))
        return 0;
    int n = st_names(dir, &names), k = 0;
    *list = calloc(n + 1, sizeof(printer_t));
    for (int i = 0; i < n; i++)
        k += printer_get(names[i], &(*list)[k]);
    st_free_names(names, n);
    return k;
}

/* The jobs of a queue in id order. A job whose "done" time has passed has left the queue. */
int jobs_list(const char *queue, job_t **list)
{
    char dir[4096], path[4600], **names;
    *list = NULL;
    if (!st_valid_name(queue) || !st_path(dir, sizeof dir, "queues/%s/jobs", queue))
        return 0;
    int n = st_names(dir, &names), k = 0;
    printer_t pr;
    int have_printer = printer_get(queue, &pr);
    *list = calloc(n + 1, sizeof(job_t));
    for (int i = 0; i < n; i++) {
        snprintf(path, sizeof path, "%s/%s", dir, names[i]);
        char *t = st_read(path, NULL);
        long done = t ? kv_num(t, "done", 0) : 0;
        if (t && done && done <= time(NULL)) {
            unlink(path);
        } else if (t && atol(names[i]) > 0) {
            job_t *j = &(*list)[k++];
            j->id = atol(names[i]);
            snprintf(j->queue, sizeof j->queue, "%s", queue);
            if (!kv_get(t, "document", j->document, sizeof j->document))
                snprintf(j->document, sizeof j->document, "Job %u", j->id);
            if (!kv_get(t, "user", j->user, sizeof j->user))
                strcpy(j->user, "user");
            if (!kv_get(t, "machine", j->machine, sizeof j->machine))
                strcpy(j->machine, "localhost");
            if (!kv_get(t, "datatype", j->datatype, sizeof j->datatype))
                strcpy(j->datatype, "RAW");
            if (!kv_get(t, "port", j->port, sizeof j->port))
                strcpy(j->port, have_printer ? pr.port : "");
            j->status = kv_num(t, "status", 0);
            j->priority = kv_num(t, "priority", 1);
            j->pages = kv_num(t, "pages", 1);
            j->printed = kv_num(t, "printed", 0);
            j->size = kv_num(t, "size", 0);
            j->device = kv_num(t, "device", 0);
            struct stat st;
            j->submitted = kv_num(t, "submitted", stat(path, &st) ? time(NULL) : st.st_mtime);
            j->hash = fnv(t, fnv(names[i], fnv(queue, 2166136261u)));
        }
        free(t);
    }
    st_free_names(names, n);
    return k;
}

static int job_update(const char *queue, DWORD id, const char *key, const char *val)
{
    char path[4096];
    if (!st_path(path, sizeof path, "queues/%s/jobs/%u", queue, id))
        return 0;
    int lk = st_lock();
    char *t = st_read(path, NULL), *n = t ? kv_set(t, key, val) : NULL;
    int ok = n && st_write(path, n, strlen(n));
    st_unlock(lk);
    free(t);
    free(n);
    return ok;
}

/* ---- handles ---- */

handle_t *handle_from(HANDLE h)
{
    handle_t *p = h;
    return p && p->magic == HANDLE_MAGIC ? p : NULL;
}

static BOOL open_printer(char *name, HANDLE *out)
{
    printer_t p;
    *out = NULL;
    if (name && !printer_get(name, &p)) {
        free(name);
        set_error(ERROR_INVALID_PRINTER_NAME);
        return 0;
    }
    handle_t *h = calloc(1, sizeof *h);
    h->magic = HANDLE_MAGIC;
    h->fd = -1;
    snprintf(h->name, sizeof h->name, "%s", name ? name : "");
    free(name);
    *out = h;
    set_error(0);
    return 1;
}

/* pDefault (access, datatype, DEVMODE) and the options are accepted; every caller gets full access. */
EXPORT BOOL OpenPrinterA(const char *name, HANDLE *out, void *defaults)
{
    return open_printer(name ? strdup(name) : NULL, out);
}

EXPORT BOOL OpenPrinterW(const WCHAR *name, HANDLE *out, void *defaults)
{
    return open_printer(w2u(name), out);
}

EXPORT BOOL OpenPrinter2W(const WCHAR *name, HANDLE *out, void *defaults, void *options)
{
    return open_printer(w2u(name), out);
}

BOOL EndDocPrinter(HANDLE hp);

EXPORT BOOL ClosePrinter(HANDLE hp)
{
    handle_t *h = handle_from(hp);
    if (!h) {
        set_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (h->job)
        EndDocPrinter(hp);
    notify_handle_closed(h);
    h->magic = 0;
    free(h);
    set_error(0);
    return 1;
}

/* ---- buffers: records at the start, their strings packed from the end, as Windows does ---- */

typedef struct {
    BYTE *buf;
    size_t end, need;
    int wide;
} pack_t;

static void *pack_str(pack_t *p, const char *s)
{
    if (!s)
        return NULL;
    size_t size = p->wide ? u2w(s, NULL) * 2 : strlen(s) + 1;
    p->need += size;
    if (!p->buf)
        return NULL;
    p->end -= size;
    if (p->wide)
        u2w(s, (WCHAR *)(p->buf + p->end));
    else
        memcpy(p->buf + p->end, s, size);
    return p->buf + p->end;
}

/* Sizing pass (buf NULL) or filling pass; returns 0 with ERROR_INSUFFICIENT_BUFFER when short. */
static int pack_begin(pack_t *p, BYTE *buf, DWORD cb, size_t records, size_t strings, DWORD *needed)
{
    *needed = records + strings;
    if (!buf || cb < *needed) {
        set_error(ERROR_INSUFFICIENT_BUFFER);
        return 0;
    }
    memset(buf, 0, records);
    p->buf = buf;
    p->end = cb & ~(size_t)1;
    p->need = 0;
    return 1;
}

typedef struct {
    DWORD Flags;
    void *pDescription, *pName, *pComment;
} PRINTER_INFO_1;

typedef struct {
    void *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode;
    void *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
    void *pSecurityDescriptor;
    DWORD Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
} PRINTER_INFO_2;

typedef struct {
    void *pPrinterName, *pServerName;
    DWORD Attributes;
} PRINTER_INFO_4;

_Static_assert(sizeof(PRINTER_INFO_2) == 136, "PRINTER_INFO_2");

static size_t printer_record(DWORD level)
{
    return level == 1 ? sizeof(PRINTER_INFO_1) : level == 2 ? sizeof(PRINTER_INFO_2) : level == 4 ? sizeof(PRINTER_INFO_4) : 0;
}

static void fill_printer(const printer_t *p, DWORD level, void *rec, pack_t *k)
{
    job_t *jobs;
    int cjobs = level == 2 ? jobs_list(p->name, &jobs) : 0;
    if (level == 2)
        free(jobs);
    if (level == 1) {
        PRINTER_INFO_1 *r = rec;
        char desc[3 * NAME_MAX_LEN];
        snprintf(desc, sizeof desc, "%s,%s,%s", p->name, p->driver, p->location);
        void *d = pack_str(k, desc), *n = pack_str(k, p->name), *c = pack_str(k, p->comment);
        if (r) {
            r->Flags = 0x00800000; /* PRINTER_ENUM_ICON8: a printer */
            r->pDescription = d, r->pName = n, r->pComment = c;
        }
    } else if (level == 2) {
        PRINTER_INFO_2 *r = rec;
        void *s[11] = { pack_str(k, p->name), pack_str(k, ""), pack_str(k, p->port), pack_str(k, p->driver),
                        pack_str(k, p->comment), pack_str(k, p->location), pack_str(k, ""), pack_str(k, "winprint"),
                        pack_str(k, "RAW"), pack_str(k, ""), NULL };
        if (r) {
            r->pPrinterName = s[0], r->pShareName = s[1], r->pPortName = s[2], r->pDriverName = s[3];
            r->pComment = s[4], r->pLocation = s[5], r->pSepFile = s[6], r->pPrintProcessor = s[7];
            r->pDatatype = s[8], r->pParameters = s[9];
            r->Attributes = p->attributes, r->Priority = 1, r->Status = p->status, r->cJobs = cjobs;
        }
    } else {
        PRINTER_INFO_4 *r = rec;
        void *n = pack_str(k, p->name);
        if (r)
            r->pPrinterName = n, r->Attributes = p->attributes;
    }
}

#define PRINTER_ENUM_DEFAULT 0x1
#define PRINTER_ENUM_LOCAL 0x2
#define PRINTER_ENUM_NAME 0x8

/* Local printers (PRINTER_ENUM_LOCAL, or PRINTER_ENUM_NAME for this machine) at level 1, 2 or 4. */
EXPORT BOOL EnumPrintersA(DWORD flags, const char *name, DWORD level, BYTE *buf, DWORD cb, DWORD *needed, DWORD *returned)
{
    *needed = *returned = 0;
    size_t rec = printer_record(level);
    if (!rec) {
        set_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    printer_t *list = NULL;
    int n = (flags & (PRINTER_ENUM_LOCAL | PRINTER_ENUM_NAME | PRINTER_ENUM_DEFAULT)) && !(name && *name) ? printers_list(&list) : 0;
    if (n && (flags & PRINTER_ENUM_DEFAULT) && !(flags & (PRINTER_ENUM_LOCAL | PRINTER_ENUM_NAME)))
        n = 1;
    pack_t k = { 0 };
    for (int i = 0; i < n; i++)
        fill_printer(&list[i], level, NULL, &k);
    int ok = !n || pack_begin(&k, buf, cb, n * rec, k.need, needed);
    if (n && ok)
        for (int i = 0; i < n; i++)
            fill_printer(&list[i], level, buf + i * rec, &k);
    free(list);
    if (ok) {
        *returned = n;
        set_error(0);
    }
    return ok;
}

EXPORT BOOL GetPrinterA(HANDLE hp, DWORD level, BYTE *buf, DWORD cb, DWORD *needed)
{
    handle_t *h = handle_from(hp);
    printer_t p;
    size_t rec = printer_record(level);
    *needed = 0;
    if (!h || !printer_get(h->name, &p)) {
        set_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (!rec) {
        set_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    pack_t k = { 0 };
    fill_printer(&p, level, NULL, &k);
    if (!pack_begin(&k, buf, cb, rec, k.need, needed))
        return 0;
    fill_printer(&p, level, buf, &k);
    set_error(0);
    return 1;
}

/* ---- jobs ---- */

typedef struct {
    WORD wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

typedef struct {
    DWORD JobId;
    void *pPrinterName, *pMachineName, *pUserName, *pDocument, *pNotifyName, *pDatatype, *pPrintProcessor;
    void *pParameters, *pDriverName, *pDevMode, *pStatus, *pSecurityDescriptor;
    DWORD Status, Priority, Position, StartTime, UntilTime, TotalPages, Size;
    SYSTEMTIME Submitted;
    DWORD Time, PagesPrinted;
} JOB_INFO_2;

_Static_assert(sizeof(JOB_INFO_2) == 160, "JOB_INFO_2");

static void fill_job(const job_t *j, const char *driver, DWORD position, JOB_INFO_2 *r, pack_t *k)
{
    void *s[8] = { pack_str(k, j->queue), pack_str(k, j->machine), pack_str(k, j->user), pack_str(k, j->document),
                   pack_str(k, j->datatype), pack_str(k, "winprint"), pack_str(k, ""), pack_str(k, driver) };
    if (!r)
        return;
    struct tm tm;
    gmtime_r(&j->submitted, &tm);
    r->JobId = j->id;
    r->pPrinterName = s[0], r->pMachineName = s[1], r->pUserName = r->pNotifyName = s[2], r->pDocument = s[3];
    r->pDatatype = s[4], r->pPrintProcessor = s[5], r->pParameters = s[6], r->pDriverName = s[7];
    r->Status = j->status, r->Priority = j->priority, r->Position = position;
    r->TotalPages = j->pages, r->Size = j->size, r->PagesPrinted = j->printed;
    r->Submitted = (SYSTEMTIME){ tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_wday, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec, 0 };
}

EXPORT BOOL EnumJobsA(HANDLE hp, DWORD first, DWORD count, DWORD level, BYTE *buf, DWORD cb, DWORD *needed, DWORD *returned)
{
    handle_t *h = handle_from(hp);
    printer_t p;
    *needed = *returned = 0;
    if (!h || !printer_get(h->name, &p)) {
        set_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (level != 2) {
        set_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    job_t *jobs;
    int n = jobs_list(h->name, &jobs);
    DWORD from = first < (DWORD)n ? first : (DWORD)n, to = count < (DWORD)n - from ? from + count : (DWORD)n;
    pack_t k = { 0 };
    for (DWORD i = from; i < to; i++)
        fill_job(&jobs[i], p.driver, i + 1, NULL, &k);
    int ok = to == from || pack_begin(&k, buf, cb, (to - from) * sizeof(JOB_INFO_2), k.need, needed);
    for (DWORD i = from; ok && i < to; i++)
        fill_job(&jobs[i], p.driver, i + 1, (JOB_INFO_2 *)buf + (i - from), &k);
    free(jobs);
    if (ok) {
        *returned = to - from;
        set_error(0);
    }
    return ok;
}

#define JOB_CONTROL_PAUSE 1
#define JOB_CONTROL_RESUME 2
#define JOB_CONTROL_CANCEL 3
#define JOB_CONTROL_RESTART 4
#define JOB_CONTROL_DELETE 5

/* Level 0 job control: pause, resume, restart, cancel or delete (removes the job). */
EXPORT BOOL SetJobA(HANDLE hp, DWORD id, DWORD level, BYTE *job, DWORD command)
{
    handle_t *h = handle_from(hp);
    char path[4096], val[16];
    job_t *jobs;
    int n = h ? jobs_list(h->name, &jobs) : 0, found = -1;
    for (int i = 0; i < n; i++)
        if (jobs[i].id == id)
            found = i;
    DWORD status = found >= 0 ? jobs[found].status : 0;
    if (h)
        free(jobs);
    if (!h || found < 0 || (level != 0 && job) || !st_path(path, sizeof path, "queues/%s/jobs/%u", h->name, id)) {
        set_error(!h ? ERROR_INVALID_HANDLE : level != 0 ? ERROR_INVALID_LEVEL : ERROR_INVALID_PARAMETER);
        return 0;
    }
    int ok = 1;
    if (command == JOB_CONTROL_CANCEL || command == JOB_CONTROL_DELETE)
        ok = unlink(path) == 0;
    else if (command == JOB_CONTROL_PAUSE || command == JOB_CONTROL_RESUME || command == JOB_CONTROL_RESTART) {
        snprintf(val, sizeof val, "%u", command == JOB_CONTROL_PAUSE ? status | JOB_STATUS_PAUSED : status & ~JOB_STATUS_PAUSED);
        ok = job_update(h->name, id, "status", val);
    } else if (command) {
        set_error(ERROR_INVALID_PARAMETER);
        return 0;
    }
    set_error(ok ? 0 : ERROR_INVALID_PARAMETER);
    return ok;
}

/* ---- printer data: one file per value, its registry type beside it in <value>.type ---- */

static DWORD get_data(HANDLE hp, char *name, DWORD *type, BYTE *data, DWORD size, DWORD *needed)
{
    handle_t *h = handle_from(hp);
    char path[4096], tpath[4200];
    DWORD err = ERROR_FILE_NOT_FOUND;
    size_t len;
    char *v = NULL, *t = NULL;
    if (!h || !*h->name)
        err = ERROR_INVALID_HANDLE;
    else if (st_valid_name(name) && st_path(path, sizeof path, "queues/%s/data/%s", h->name, name) && (v = st_read(path, &len))) {
        snprintf(tpath, sizeof tpath, "%s.type", path);
        t = st_read(tpath, NULL);
        if (type)
            *type = t ? atol(t) : 3; /* REG_BINARY */
        if (needed)
            *needed = len;
        err = size < len ? ERROR_MORE_DATA : 0;
        if (!err && len)
            memcpy(data, v, len);
    }
    free(name);
    free(v);
    free(t);
    return err;
}

static DWORD set_data(HANDLE hp, char *name, DWORD type, const BYTE *data, DWORD size)
{
    handle_t *h = handle_from(hp);
    char path[4096], tpath[4200], tval[16];
    DWORD err = ERROR_INVALID_PARAMETER;
    if (!h || !*h->name)
        err = ERROR_INVALID_HANDLE;
    else if (st_valid_name(name) && st_path(path, sizeof path, "queues/%s/data/%s", h->name, name)) {
        snprintf(tpath, sizeof tpath, "%s.type", path);
        snprintf(tval, sizeof tval, "%u\n", type);
        err = st_write(path, data, size) && st_write(tpath, tval, strlen(tval)) ? 0 : ERROR_NOT_READY;
    }
    free(name);
    return err;
}

EXPORT DWORD GetPrinterDataA(HANDLE h, const char *name, DWORD *type, BYTE *data, DWORD size, DWORD *needed)
{
    return get_data(h, name ? strdup(name) : NULL, type, data, size, needed);
}

EXPORT DWORD GetPrinterDataW(HANDLE h, const WCHAR *name, DWORD *type, BYTE *data, DWORD size, DWORD *needed)
{
    return get_data(h, w2u(name), type, data, size, needed);
}

EXPORT DWORD SetPrinterDataA(HANDLE h, const char *name, DWORD type, const BYTE *data, DWORD size)
{
    return set_data(h, name ? strdup(name) : NULL, type, data, size);
}

EXPORT DWORD SetPrinterDataW(HANDLE h, const WCHAR *name, DWORD type, const BYTE *data, DWORD size)
{
    return set_data(h, w2u(name), type, data, size);
}

/* ---- the printer's driver: DRIVER_INFO levels 1 to 4 and 6 (each a prefix of level 6) ---- */

typedef struct {
    DWORD cVersion;
    void *pName, *pEnvironment, *pDriverPath, *pDataFile, *pConfigFile;
    void *pHelpFile, *pDependentFiles, *pMonitorName, *pDefaultDataType;
    void *pszzPreviousNames;
    DWORD ftDriverDate[2];
    uint64_t dwlDriverVersion;
    void *pszMfgName, *pszOEMUrl, *pszHardwareID, *pszProvider;
} DRIVER_INFO_6;

_Static_assert(sizeof(DRIVER_INFO_6) == 136, "DRIVER_INFO_6");

static void fill_driver(const printer_t *p, DWORD level, void *rec, pack_t *k)
{
    char mfg[NAME_MAX_LEN];
    snprintf(mfg, sizeof mfg, "%.*s", (int)strcspn(p->driver, " "), p->driver);
    if (level == 1) {
        void *n = pack_str(k, p->driver);
        if (rec)
            *(void **)rec = n;
        return;
    }
    DRIVER_INFO_6 d = { 3 };
    d.pName = pack_str(k, p->driver);
    d.pEnvironment = pack_str(k, "Windows x64");
    d.pDriverPath = pack_str(k, ""), d.pDataFile = pack_str(k, ""), d.pConfigFile = pack_str(k, "");
    if (level >= 3)
        d.pHelpFile = pack_str(k, ""), d.pDependentFiles = pack_str(k, ""), d.pDefaultDataType = pack_str(k, "RAW");
    if (level >= 6) {
        unsigned v[4] = { 0 };
        sscanf(p->version, "%u.%u.%u.%u", &v[0], &v[1], &v[2], &v[3]);
        d.dwlDriverVersion = (uint64_t)v[0] << 48 | (uint64_t)v[1] << 32 | v[2] << 16 | v[3];
        d.pszMfgName = pack_str(k, mfg), d.pszProvider = pack_str(k, mfg);
    }
    if (rec)
        memcpy(rec, &d, level == 2 ? 48 : level == 3 ? 80 : level == 4 ? 88 : sizeof d);
}

static BOOL get_driver(HANDLE hp, DWORD level, BYTE *buf, DWORD cb, DWORD *needed, int wide)
{
    handle_t *h = handle_from(hp);
    printer_t p;
    size_t rec = level == 1 ? 8 : level == 2 ? 48 : level == 3 ? 80 : level == 4 ? 88 : level == 6 ? sizeof(DRIVER_INFO_6) : 0;
    *needed = 0;
    if (!h || !printer_get(h->name, &p)) {
        set_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    if (!rec) {
        set_error(ERROR_INVALID_LEVEL);
        return 0;
    }
    pack_t k = { .wide = wide };
    fill_driver(&p, level, NULL, &k);
    if (!pack_begin(&k, buf, cb, rec, k.need, needed))
        return 0;
    fill_driver(&p, level, buf, &k);
    set_error(0);
    return 1;
}

EXPORT BOOL GetPrinterDriverA(HANDLE h, const char *env, DWORD level, BYTE *buf, DWORD cb, DWORD *needed)
{
    return get_driver(h, level, buf, cb, needed, 0);
}

EXPORT BOOL GetPrinterDriverW(HANDLE h, const WCHAR *env, DWORD level, BYTE *buf, DWORD cb, DWORD *needed)
{
    return get_driver(h, level, buf, cb, needed, 1);
}

/* ---- documents: a job spooled through the API; a RAW one goes to the device ---- */

typedef struct {
    WCHAR *pDocName, *pOutputFile, *pDatatype;
} DOC_INFO_1W;

static DWORD next_job_id(const char *queue)
{
    char path[4096], val[16];
    job_t *jobs;
    int n = jobs_list(queue, &jobs);
    DWORD id = n ? jobs[n - 1].id + 1 : 1;
    free(jobs);
    if (!st_path(path, sizeof path, "next_job_id"))
        return 0;
    char *t = st_read(path, NULL);
    if (t && (DWORD)atol(t) > id)
        id = atol(t);
    free(t);
    snprintf(val, sizeof val, "%u\n", id + 1);
    st_write(path, val, strlen(val));
    return id;
}

EXPORT DWORD StartDocPrinterW(HANDLE hp, DWORD level, DOC_INFO_1W *info)
{
    handle_t *h = handle_from(hp);
    char path[4096], text[1024], host[64] = "localhost";
    if (!h || !*h->name || h->job || (level != 1 && level != 2) || !info) {
        set_error(!h || !*h->name ? ERROR_INVALID_HANDLE : ERROR_INVALID_PARAMETER);
        return 0;
    }
    char *doc = w2u(info->pDocName), *type = w2u(info->pDatatype);
    const char *user = getenv("USER");
    gethostname(host, sizeof host - 1);
    int lk = st_lock();
    DWORD id = next_job_id(h->name);
    snprintf(text, sizeof text, "document=%s\nuser=%s\nmachine=%s\ndatatype=%s\nstatus=%u\nsubmitted=%ld\n",
             doc ? doc : "", user ? user : "user", host, type ? type : "RAW", JOB_STATUS_SPOOLING, (long)time(NULL));
    int ok = id && st_path(path, sizeof path, "queues/%s/raw/%u", h->name, id) && st_write(path, "", 0);
    h->fd = ok ? open(path, O_WRONLY | O_TRUNC) : -1;
    ok = h->fd >= 0 && st_path(path, sizeof path, "queues/%s/jobs/%u", h->name, id) && st_write(path, text, strlen(text));
    st_unlock(lk);
    free(doc);
    free(type);
    if (!ok) {
        if (h->fd >= 0)
            close(h->fd);
        h->fd = -1;
        set_error(ERROR_NOT_READY);
        return 0;
    }
    h->job = id;
    h->pages = h->written = 0;
    set_error(0);
    return id;
}

EXPORT BOOL StartPagePrinter(HANDLE hp)
{
    handle_t *h = handle_from(hp);
    set_error(h && h->job ? 0 : ERROR_SPL_NO_STARTDOC);
    return h && h->job;
}

EXPORT BOOL EndPagePrinter(HANDLE hp)
{
    handle_t *h = handle_from(hp);
    if (!h || !h->job) {
        set_error(ERROR_SPL_NO_STARTDOC);
        return 0;
    }
    h->pages++;
    set_error(0);
    return 1;
}

EXPORT BOOL WritePrinter(HANDLE hp, const void *data, DWORD count, DWORD *written)
{
    handle_t *h = handle_from(hp);
    *written = 0;
    if (!h || !h->job) {
        set_error(ERROR_SPL_NO_STARTDOC);
        return 0;
    }
    ssize_t r = count ? write(h->fd, data, count) : 0;
    if (r < 0) {
        set_error(ERROR_NOT_READY);
        return 0;
    }
    *written = r;
    h->written += r;
    set_error(0);
    return 1;
}

/* The document is complete: the job is printing until the device is done with it. */
EXPORT BOOL EndDocPrinter(HANDLE hp)
{
    handle_t *h = handle_from(hp);
    char val[32], doc[NAME_MAX_LEN] = "", type[32] = "RAW", path[4096];
    if (!h || !h->job) {
        set_error(ERROR_SPL_NO_STARTDOC);
        return 0;
    }
    close(h->fd);
    h->fd = -1;
    if (st_path(path, sizeof path, "queues/%s/jobs/%u", h->name, h->job)) {
        char *t = st_read(path, NULL);
        kv_get(t, "document", doc, sizeof doc);
        kv_get(t, "datatype", type, sizeof type);
        free(t);
    }
    if (!strcasecmp(type, "RAW"))
        device_raw_job(h->name, h->job, doc, h->written);
    snprintf(val, sizeof val, "%u", h->pages ? h->pages : 1);
    job_update(h->name, h->job, "pages", val);
    snprintf(val, sizeof val, "%u", h->written);
    job_update(h->name, h->job, "size", val);
    snprintf(val, sizeof val, "%u", JOB_STATUS_PRINTING);
    job_update(h->name, h->job, "status", val);
    snprintf(val, sizeof val, "%ld", device_busy_until(h->name));
    job_update(h->name, h->job, "done", val);
    h->job = 0;
    set_error(0);
    return 1;
}

/* ---- bidi: one BLOB request is one device command, the reply comes back as a BLOB ---- */

typedef struct {
    DWORD cbBuf;
    BYTE *pData;
} BINARY_CONTAINER;

typedef struct {
    DWORD dwBidiType;
    union {
        BOOL bData;
        int32_t iData;
        WCHAR *sData;
        float fData;
        BINARY_CONTAINER biData;
    } u;
} BIDI_DATA;

typedef struct {
    DWORD dwReqNumber;
    WCHAR *pSchema;
    BIDI_DATA data;
} BIDI_REQUEST_DATA;

typedef struct {
    DWORD Version, Flags, Count;
    BIDI_REQUEST_DATA aData[1];
} BIDI_REQUEST_CONTAINER;

typedef struct {
    DWORD dwResult, dwReqNumber;
    WCHAR *pSchema;
    BIDI_DATA data;
} BIDI_RESPONSE_DATA;

typedef struct {
    DWORD Version, Flags, Count;
    BIDI_RESPONSE_DATA aData[1];
} BIDI_RESPONSE_CONTAINER;

_Static_assert(sizeof(BIDI_DATA) == 24 && sizeof(BIDI_REQUEST_DATA) == 40 && sizeof(BIDI_RESPONSE_DATA) == 40, "bidi");
_Static_assert(offsetof(BIDI_REQUEST_CONTAINER, aData) == 16 && offsetof(BIDI_RESPONSE_CONTAINER, aData) == 16, "bidi");

#define BIDI_BLOB 7
#define E_NOTIMPL 0x80004001u
#define E_HANDLE 0x80070006u
#define HRESULT_NOT_READY 0x80070015u

/* Each request's reply in one block that RouterFreeBidiResponseContainer frees. A device that is
 * offline or rebooting gives no reply at all (HRESULT ERROR_NOT_READY). */
EXPORT DWORD SendRecvBidiData(HANDLE hp, const WCHAR *action, BIDI_REQUEST_CONTAINER *req, BIDI_RESPONSE_CONTAINER **resp)
{
    handle_t *h = handle_from(hp);
    *resp = NULL;
    if (!h || !*h->name)
        return E_HANDLE;
    if (!req || !req->Count)
        return 0x80070057u; /* E_INVALIDARG */
    DWORD n = req->Count;
    BYTE **replies = calloc(n, sizeof(BYTE *));
    size_t *lens = calloc(n, sizeof(size_t)), total = 16 + n * sizeof(BIDI_RESPONSE_DATA);
    DWORD hr = 0;
    for (DWORD i = 0; i < n && !hr; i++) {
        BIDI_REQUEST_DATA *r = &req->aData[i];
        if (r->data.dwBidiType == BIDI_BLOB &&
            device_query(h->name, r->data.u.biData.pData, r->data.u.biData.cbBuf, &replies[i], &lens[i]) < 0)
            hr = HRESULT_NOT_READY;
        size_t schema = 0;
        if (r->pSchema)
            while (r->pSchema[schema++])
                ;
        total += schema * 2 + lens[i] + 8;
    }
    if (!hr) {
        BIDI_RESPONSE_CONTAINER *c = calloc(1, total);
        BYTE *extra = (BYTE *)&c->aData[n];
        c->Version = 1, c->Count = n;
        for (DWORD i = 0; i < n; i++) {
            BIDI_REQUEST_DATA *r = &req->aData[i];
            BIDI_RESPONSE_DATA *d = &c->aData[i];
            d->dwReqNumber = r->dwReqNumber;
            d->dwResult = r->data.dwBidiType == BIDI_BLOB ? 0 : E_NOTIMPL;
            d->data.dwBidiType = BIDI_BLOB;
            if (r->pSchema) {
                size_t schema = 0;
                while (r->pSchema[schema++])
                    ;
                d->pSchema = memcpy(extra, r->pSchema, schema * 2);
                extra += (schema * 2 + 7) & ~(size_t)7;
            }
            if (lens[i]) {
                d->data.u.biData.cbBuf = lens[i];
                d->data.u.biData.pData = memcpy(extra, replies[i], lens[i]);
                extra += lens[i];
            }
        }
        *resp = c;
    }
    for (DWORD i = 0; i < n; i++)
        free(replies[i]);
    free(replies);
    free(lens);
    return hr;
}

EXPORT DWORD RouterFreeBidiResponseContainer(void *p)
{
    free(p);
    return 0;
}
