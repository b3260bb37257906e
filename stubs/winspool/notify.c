/* Stand-in for the Windows print spooler (winspool.drv): printer change notifications.
 * The handle FindFirstPrinterChangeNotification returns must be one Mono can wait on, so it is
 * the Handle of a System.Threading.ManualResetEvent made through Mono's embedding API (exported
 * by the mono executable, looked up with dlsym). A watcher thread compares the state folder with
 * what each printer handle was last told and Set()s the event; FindNextPrinterChangeNotification
 * resets it and reports one change at a time in a PRINTER_NOTIFY_INFO. */
#define _GNU_SOURCE
#include "winspool.h"
#include <dlfcn.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define PRINTER_NOTIFY_TYPE 0
#define JOB_NOTIFY_TYPE 1
#define MAX_FIELDS 32

typedef struct {
    WORD Type, Reserved0;
    DWORD Reserved1, Reserved2, Count;
    WORD *pFields;
} PRINTER_NOTIFY_OPTIONS_TYPE;

typedef struct {
    DWORD Version, Flags, Count;
    PRINTER_NOTIFY_OPTIONS_TYPE *pTypes;
} PRINTER_NOTIFY_OPTIONS;

typedef struct {
    WORD Type, Field;
    DWORD Reserved, Id;
    union {
        DWORD adwData[2];
        struct {
            DWORD cbBuf;
            void *pBuf;
        } Data;
    } NotifyData;
} PRINTER_NOTIFY_INFO_DATA;

typedef struct {
    DWORD Version, Flags, Count;
    PRINTER_NOTIFY_INFO_DATA aData[1];
} PRINTER_NOTIFY_INFO;

_Static_assert(sizeof(PRINTER_NOTIFY_INFO_DATA) == 32 && offsetof(PRINTER_NOTIFY_INFO, aData) == 16, "notify info");
_Static_assert(sizeof(PRINTER_NOTIFY_OPTIONS_TYPE) == 24 && sizeof(PRINTER_NOTIFY_OPTIONS) == 24, "notify options");

/* ---- Mono embedding ---- */

typedef void *P;
static struct {
    P (*corlib)(void);
    P (*class_from_name)(P, const char *, const char *);
    P (*object_new)(P, P);
    P (*domain_get)(void);
    P (*root_domain)(void);
    P (*method)(P, const char *, int);
    P (*invoke)(P, P, void **, P *);
    P (*property)(P, const char *);
    P (*property_get)(P, P, void **, P *);
    uint32_t (*gchandle_new)(P, int);
    P (*gchandle_target)(uint32_t);
    void (*gchandle_free)(uint32_t);
    P (*unbox)(P);
    P (*attach)(P, P *);
    int (*shutting_down)(void);
    void (*detach)(P, P *);
} mono;

static int mono_found(void)
{
#define SYM(f, n) (mono.f = dlsym(RTLD_DEFAULT, n))
    return mono.detach ||
           (SYM(corlib, "mono_get_corlib") && SYM(class_from_name, "mono_class_from_name") &&
            SYM(object_new, "mono_object_new") && SYM(domain_get, "mono_domain_get") &&
            SYM(root_domain, "mono_get_root_domain") && SYM(method, "mono_class_get_method_from_name") &&
            SYM(invoke, "mono_runtime_invoke") && SYM(property, "mono_class_get_property_from_name") &&
            SYM(property_get, "mono_property_get_value") && SYM(gchandle_new, "mono_gchandle_new") &&
            SYM(gchandle_target, "mono_gchandle_get_target") && SYM(gchandle_free, "mono_gchandle_free") &&
            SYM(unbox, "mono_object_unbox") && SYM(attach, "mono_threads_attach_coop") &&
            SYM(shutting_down, "mono_runtime_is_shutting_down") && SYM(detach, "mono_threads_detach_coop"));
#undef SYM
}

/* mono_threads_attach_coop attaches a foreign thread (as mono_thread_attach does) and enters
 * managed mode; detach_coop leaves it again, so the GC never waits on a thread in this library.
 * The lock is always taken before entering, so no thread waits for it while the GC waits for it. */
static P mono_enter(P *dummy)
{
    return mono.attach(mono.root_domain(), dummy);
}

static void event_call(uint32_t gch, const char *name)
{
    P cls = mono.class_from_name(mono.corlib(), "System.Threading", "EventWaitHandle"), exc = NULL;
    P obj = mono.gchandle_target(gch);
    if (obj)
        mono.invoke(mono.method(cls, name, 0), obj, NULL, &exc);
}

static HANDLE event_new(uint32_t *gch)
{
    P corlib = mono.corlib(), exc = NULL;
    P cls = mono.class_from_name(corlib, "System.Threading", "ManualResetEvent");
    P obj = mono.object_new(mono.domain_get(), cls);
    BOOL initial = 0;
    void *args[1] = { &initial };
    mono.invoke(mono.method(cls, ".ctor", 1), obj, args, &exc);
    P handle = mono.property(mono.class_from_name(corlib, "System.Threading", "WaitHandle"), "Handle");
    P boxed = exc ? NULL : mono.property_get(handle, obj, NULL, &exc);
    if (!boxed || exc)
        return NULL;
    *gch = mono.gchandle_new(obj, 0);
    return *(HANDLE *)mono.unbox(boxed);
}

/* ---- what a handle has been told: its printers and their jobs ---- */

typedef struct {
    char kind; /* 'P' printer, 'J' job */
    printer_t p;
    job_t j;
} item_t;

typedef struct snapshot {
    int n;
    item_t *v;
} snapshot_t;

static void snap_add(snapshot_t *s, const item_t *it)
{
    s->v = realloc(s->v, (s->n + 1) * sizeof(item_t));
    s->v[s->n++] = *it;
}

static void snap_free(snapshot_t *s)
{
    if (s)
        free(s->v);
    free(s);
}

/* The printer of a printer handle with its jobs, or every printer and job for the server. */
static snapshot_t *snap_now(const char *scope)
{
    snapshot_t *s = calloc(1, sizeof *s);
    printer_t *printers;
    int n = printers_list(&printers);
    for (int i = 0; i < n; i++) {
        if (*scope && strcmp(scope, printers[i].name))
            continue;
        item_t it = { 'P', printers[i] };
        snap_add(s, &it);
        job_t *jobs;
        int m = jobs_list(printers[i].name, &jobs);
        for (int k = 0; k < m; k++) {
            item_t jt = { 'J' };
            jt.j = jobs[k];
            snap_add(s, &jt);
        }
        free(jobs);
    }
    free(printers);
    return s;
}

static int same_item(const item_t *a, const item_t *b)
{
    if (a->kind != b->kind)
        return 0;
    return a->kind == 'P' ? !strcmp(a->p.name, b->p.name) : a->j.id == b->j.id && !strcmp(a->j.queue, b->j.queue);
}

static uint32_t item_hash(const item_t *a)
{
    return a->kind == 'P' ? a->p.hash : a->j.hash;
}

static item_t *find_item(snapshot_t *s, const item_t *it)
{
    for (int i = 0; i < s->n; i++)
        if (same_item(&s->v[i], it))
            return &s->v[i];
    return NULL;
}

/* The first change between what the handle was told and now that the flags ask for (ADD, SET or
 * DELETE of a printer or a job). Changes not asked for are taken in silently; with take set the
 * change found is taken in as well, so the next call finds the next one. */
static DWORD next_change(snapshot_t *told, snapshot_t *now, DWORD flags, item_t *out, int take)
{
    for (int i = 0; i < now->n; i++) {
        item_t *t = find_item(told, &now->v[i]);
        if (t && item_hash(t) == item_hash(&now->v[i]))
            continue;
        DWORD change = (t ? 2 : 1) << (now->v[i].kind == 'J' ? 8 : 0);
        if (out && (change & flags))
            *out = now->v[i];
        if (!(change & flags) || take) {
            if (t)
                *t = now->v[i];
            else
                snap_add(told, &now->v[i]);
        }
        if (change & flags)
            return change;
    }
    for (int i = 0; i < told->n; i++) {
        if (find_item(now, &told->v[i]))
            continue;
        DWORD change = 4 << (told->v[i].kind == 'J' ? 8 : 0);
        if (out && (change & flags))
            *out = told->v[i];
        if (!(change & flags) || take)
            told->v[i--] = told->v[--told->n];
        if (change & flags)
            return change;
    }
    return 0;
}

/* ---- change notification objects ---- */

typedef struct notify {
    struct notify *next;
    handle_t *h;
    HANDLE event;
    uint32_t gch;
    DWORD flags;
    int signalled, info, nfields[2]; /* info: options were given, so FindNext returns records */
    WORD fields[2][MAX_FIELDS];
} notify_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static notify_t *notifies;

static notify_t *notify_find(HANDLE event)
{
    for (notify_t *n = notifies; n; n = n->next)
        if (n->event == event)
            return n;
    return NULL;
}

static int pending(notify_t *n)
{
    if (!n->h)
        return 0;
    snapshot_t *now = snap_now(n->h->name);
    int change = next_change(n->h->snap, now, n->flags, NULL, 0) != 0;
    snap_free(now);
    return change;
}

/* Sets the events of the notifications with a change pending. It runs on a thread of its own
 * that ends at once: a thread that stays attached would hold Mono up when the program ends.
 * None is started once Mono shuts down, which would keep a thread attaching then for ever. */
static void *setter(void *arg)
{
    pthread_mutex_lock(&lock);
    P dummy, cookie = mono_enter(&dummy);
    for (notify_t *n = notifies; n; n = n->next)
        if (!n->signalled && pending(n)) {
            event_call(n->gch, "Set");
            n->signalled = 1;
        }
    mono.detach(cookie, &dummy);
    pthread_mutex_unlock(&lock);
    return NULL;
}

static void *watcher(void *arg)
{
    for (;;) {
        usleep(250000);
        int any = 0;
        pthread_mutex_lock(&lock);
        for (notify_t *n = notifies; n; n = n->next)
            any |= !n->signalled && pending(n);
        pthread_mutex_unlock(&lock);
        pthread_t t;
        if (any && !mono.shutting_down() && !pthread_create(&t, NULL, setter, NULL))
            pthread_join(t, NULL);
    }
    return NULL;
}

static void start_watcher(void)
{
    pthread_t t;
    pthread_attr_t a;
    pthread_attr_init(&a);
    pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
    pthread_create(&t, &a, watcher, NULL);
}

#define INVALID_HANDLE_VALUE ((HANDLE)(intptr_t)-1)

EXPORT HANDLE FindFirstPrinterChangeNotification(HANDLE hp, DWORD flags, DWORD options, PRINTER_NOTIFY_OPTIONS *opt)
{
    static pthread_once_t once = PTHREAD_ONCE_INIT;
    handle_t *h = handle_from(hp);
    if (!h || !mono_found()) {
        set_error(h ? ERROR_NOT_SUPPORTED : ERROR_INVALID_HANDLE);
        return INVALID_HANDLE_VALUE;
    }
    notify_t *n = calloc(1, sizeof *n);
    n->h = h;
    for (DWORD t = 0; opt && t < opt->Count; t++) {
        int type = opt->pTypes[t].Type;
        for (DWORD f = 0; type <= JOB_NOTIFY_TYPE && f < opt->pTypes[t].Count && n->nfields[type] < MAX_FIELDS; f++)
            n->fields[type][n->nfields[type]++] = opt->pTypes[t].pFields[f];
    }
    n->flags = flags ? flags : (n->nfields[0] ? 0x7 : 0) | (n->nfields[1] ? 0x700 : 0);
    n->info = opt != NULL;
    pthread_mutex_lock(&lock);
    P dummy, cookie = mono_enter(&dummy);
    HANDLE event = n->event = event_new(&n->gch);
    if (event) {
        if (!h->snap)
            h->snap = snap_now(h->name);
        if (pending(n)) {
            event_call(n->gch, "Set");
            n->signalled = 1;
        }
        n->next = notifies;
        notifies = n;
    }
    mono.detach(cookie, &dummy);
    pthread_mutex_unlock(&lock);
    if (!event) {
        free(n);
        set_error(ERROR_NOT_SUPPORTED);
        return INVALID_HANDLE_VALUE;
    }
    pthread_once(&once, start_watcher);
    set_error(0);
    return event;
}

static const char *printer_field(const printer_t *p, WORD f, DWORD *num)
{
    switch (f) {
    case 0x01: return p->name;
    case 0x03: return p->port;
    case 0x04: return p->driver;
    case 0x05: return p->comment;
    case 0x06: return p->location;
    case 0x00: case 0x02: case 0x08: case 0x0A: return "";
    case 0x09: return "winprint";
    case 0x0B: return "RAW";
    case 0x0D: *num = p->attributes; return NULL;
    case 0x12: *num = p->status; return NULL;
    }
    *num = (DWORD)-1;
    return NULL;
}

static const char *job_field(const job_t *j, WORD f, DWORD *num, char *driver)
{
    switch (f) {
    case 0x00: return j->queue;
    case 0x01: return j->machine;
    case 0x02: return j->port;
    case 0x03: case 0x04: return j->user;
    case 0x05: return j->datatype;
    case 0x06: return "winprint";
    case 0x07: return "";
    case 0x08: return driver;
    case 0x0A: *num = j->status; return NULL;
    case 0x0D: return j->document;
    case 0x0E: *num = j->priority; return NULL;
    case 0x14: *num = j->pages; return NULL;
    case 0x15: *num = j->printed; return NULL;
    case 0x16: *num = j->size; return NULL;
    }
    *num = (DWORD)-1;
    return NULL;
}

/* One record per field the options ask for, strings in UTF-16 after the records. */
static PRINTER_NOTIFY_INFO *notify_info(notify_t *n, const item_t *it)
{
    int type = it->kind == 'J' ? JOB_NOTIFY_TYPE : PRINTER_NOTIFY_TYPE, count = 0;
    const char *str[MAX_FIELDS];
    DWORD num[MAX_FIELDS];
    size_t size = sizeof(PRINTER_NOTIFY_INFO) + MAX_FIELDS * sizeof(PRINTER_NOTIFY_INFO_DATA);
    printer_t pr;
    if (type == JOB_NOTIFY_TYPE && !printer_get(it->j.queue, &pr))
        *pr.driver = 0;
    for (int i = 0; i < n->nfields[type]; i++) {
        num[i] = 0;
        str[i] = type == JOB_NOTIFY_TYPE ? job_field(&it->j, n->fields[type][i], &num[i], pr.driver)
                                         : printer_field(&it->p, n->fields[type][i], &num[i]);
        size += str[i] ? u2w(str[i], NULL) * 2 : 0;
    }
    PRINTER_NOTIFY_INFO *info = calloc(1, size);
    WCHAR *strings = (WCHAR *)&info->aData[MAX_FIELDS];
    info->Version = 2;
    for (int i = 0; i < n->nfields[type]; i++) {
        if (!str[i] && num[i] == (DWORD)-1)
            continue;
        PRINTER_NOTIFY_INFO_DATA *d = &info->aData[count++];
        d->Type = type;
        d->Field = n->fields[type][i];
        d->Id = type == JOB_NOTIFY_TYPE ? it->j.id : 0;
        if (str[i]) {
            size_t w = u2w(str[i], strings);
            d->NotifyData.Data.cbBuf = w * 2;
            d->NotifyData.Data.pBuf = strings;
            strings += w;
        } else
            d->NotifyData.adwData[0] = num[i];
    }
    info->Count = count;
    return info;
}

EXPORT BOOL FindNextPrinterChangeNotification(HANDLE event, DWORD *change, PRINTER_NOTIFY_OPTIONS *opt, void **info)
{
    if (change)
        *change = 0;
    if (info)
        *info = NULL;
    pthread_mutex_lock(&lock);
    P dummy, cookie = mono_found() ? mono_enter(&dummy) : NULL;
    notify_t *n = notify_find(event);
    int ok = n && n->h;
    if (ok) {
        event_call(n->gch, "Reset");
        n->signalled = 0;
        snapshot_t *now = snap_now(n->h->name);
        item_t it;
        DWORD c = next_change(n->h->snap, now, n->flags, &it, 1);
        snap_free(now);
        if (change)
            *change = c;
        if (c && info && n->info)
            *info = notify_info(n, &it);
        if (pending(n)) {
            event_call(n->gch, "Set");
            n->signalled = 1;
        }
    }
    if (cookie)
        mono.detach(cookie, &dummy);
    pthread_mutex_unlock(&lock);
    set_error(ok ? 0 : ERROR_INVALID_HANDLE);
    return ok;
}

EXPORT BOOL FindClosePrinterChangeNotification(HANDLE event)
{
    pthread_mutex_lock(&lock);
    notify_t **pp = &notifies, *n = NULL;
    for (; *pp; pp = &(*pp)->next)
        if ((*pp)->event == event) {
            n = *pp;
            *pp = n->next;
            break;
        }
    pthread_mutex_unlock(&lock);
    if (!n) {
        set_error(ERROR_INVALID_HANDLE);
        return 0;
    }
    P dummy, cookie = mono_enter(&dummy);
    mono.gchandle_free(n->gch);
    mono.detach(cookie, &dummy);
    free(n);
    set_error(0);
    return 1;
}

EXPORT BOOL FreePrinterNotifyInfo(void *info)
{
    free(info);
    set_error(0);
    return 1;
}

/* A closed printer handle ends the notifications made from it. */
void notify_handle_closed(handle_t *h)
{
    pthread_mutex_lock(&lock);
    for (notify_t *n = notifies; n; n = n->next)
        if (n->h == h)
            n->h = NULL;
    snap_free(h->snap);
    h->snap = NULL;
    pthread_mutex_unlock(&lock);
}
