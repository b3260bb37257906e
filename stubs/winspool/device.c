/* Stand-in for the card printer device behind each spooler queue: answers the commands that
 * reach it over the bidi channel (the ASCII name of the command resource without "_cmd", then an
 * optional ":argument") and takes RAW jobs (firmware), from plain state in queues/<queue>/:
 * device (key=value), ee and eelam (settings), ee.<lang> and eelam.<lang> (their names),
 * display.bmp (optional front-panel image); what it was told to do goes to device.log. */
#define _GNU_SOURCE
#include "winspool.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef struct {
    BYTE *b;
    size_t n;
} buf_t;

static void put(buf_t *b, const void *data, size_t len)
{
    b->b = realloc(b->b, b->n + len + 1);
    memcpy(b->b + b->n, data, len);
    b->n += len;
}

static void puts_(buf_t *b, const char *s)
{
    put(b, s, strlen(s));
}

/* ---- state ---- */

static const char *default_sensors =
    "PEN=1;PPP=0;ACE=0;CIF=1;FPS=0;FPR=0;CFH=1;CFL=0;CMG=0;TLP=0;FTS=1;FCP=0;FTR=0;HPU=1;HPD=0;HPP=0;"
    "CSC=0;CFI=0;FLP=0;RIB=1;HFS=0;FCO=0;TCO=0;DS1=0;DS2=0;";
static const char *default_lamsensors =
    "L0BH=0;L0BM=0;L0CP=0;L0DS=0;L0TH=175;L0TM=0;L1BH1=0;L1BM1=0;L1CP1=0;L1DS1=0;L1TH1=175;L1TM1=0;";

/* The device's key=value state; a new device starts with the defaults, and a key missing from a
 * file written by hand takes its default. */
static char *device_state(const char *queue, char *path, size_t n)
{
    printer_t p;
    char def[4096], key[64], found[8];
    if (!printer_get(queue, &p) || !st_path(path, n, "queues/%s/device", queue))
        return NULL;
    uint32_t h = 2166136261u;
    for (const char *c = queue; *c; c++)
        h = (h ^ (BYTE)*c) * 16777619u;
    snprintf(def, sizeof def,
             "online=1\nstatus=32\nmodel=%s\nfirmware=1.2.7\nserial=CX1%06u\ncards=0\n"
             "options=FI:1;LM:1;FL:1;MG:1;PE:0;SG:0;SC:1;MF:1;HD:1;IC:1;FT:1;DH:0\n"
             "ribbon=NCX-R01,0,0,1,0,80\nfilm=NCX-F01,0,0,1,0,90\n"
             "lam1=NCX-L01,0,0,1,0,70\nlam2=NCX-L02,0,0,2,0,65\nlamfirmware=L1.00.05\n"
             "sensors=%s\nlamsensors=%s\nlanguage=en\nlanguages=en;de;es;fr;it;ja;ko;pt;zh\n"
             "password=0\ntoken=%08X\nmag=,,\n"
             "card=none\nhopper=top\npanel=0\nfw_update_seconds=30\nfw_reboot_seconds=15\n",
             p.driver, h % 1000000, default_sensors, default_lamsensors, h);
    char *t = st_read(path, NULL);
    if (!t) {
        st_write(path, def, strlen(def));
        return strdup(def);
    }
    t = realloc(t, strlen(t) + strlen(def) + 2);
    if (*t && t[strlen(t) - 1] != '\n')
        strcat(t, "\n");
    for (char *l = def, *e; (e = strchr(l, '\n')); l = e + 1) {
        snprintf(key, sizeof key, "%.*s", (int)strcspn(l, "="), l);
        if (!kv_get(t, key, found, sizeof found))
            strncat(t, l, e - l + 1);
    }
    return t;
}

static void device_set(const char *queue, const char *key, const char *val)
{
    char path[4096];
    int lk = st_lock();
    char *t = device_state(queue, path, sizeof path), *n = t ? kv_set(t, key, val) : NULL;
    if (n)
        st_write(path, n, strlen(n));
    st_unlock(lk);
    free(t);
    free(n);
}

static void device_log(const char *queue, const char *line)
{
    char path[4096], stamp[32];
    time_t now = time(NULL);
    struct tm tm;
    strftime(stamp, sizeof stamp, "%Y-%m-%dT%H:%M:%S", localtime_r(&now, &tm));
    if (!st_path(path, sizeof path, "queues/%s/device.log", queue))
        return;
    FILE *f = fopen(path, "a");
    if (f) {
        fprintf(f, "%s %s\n", stamp, line);
        fclose(f);
    }
}

/* Time until which the device is busy with the last RAW job (updating, then rebooting). */
long device_busy_until(const char *queue)
{
    char path[4096];
    char *t = device_state(queue, path, sizeof path);
    long until = t ? kv_num(t, "reboot_until", 0) : 0, soon = time(NULL) + 2;
    free(t);
    return until > soon ? until : soon;
}

/* A RAW job is firmware: the device reports "updating" (64), then reboots (no reply), then is
 * ready again, on the clock set by fw_update_seconds and fw_reboot_seconds. */
void device_raw_job(const char *queue, DWORD job, const char *doc, DWORD bytes)
{
    char path[4096], line[512], val[32];
    char *t = device_state(queue, path, sizeof path);
    if (!t)
        return;
    long now = time(NULL), upd = now + kv_num(t, "fw_update_seconds", 30);
    free(t);
    snprintf(line, sizeof line, "RAW job %u \"%s\" %u bytes: firmware update", job, doc, bytes);
    device_log(queue, line);
    snprintf(val, sizeof val, "%ld", upd);
    device_set(queue, "updating_until", val);
    t = device_state(queue, path, sizeof path);
    snprintf(val, sizeof val, "%ld", upd + kv_num(t, "fw_reboot_seconds", 15));
    free(t);
    device_set(queue, "reboot_until", val);
}

/* ---- replies ---- */

/* "USR_CMD_SUCCESSFUL", a 6-byte header (payload length, CR LF), the payload, ETX ACK. */
static void frame(buf_t *r, const void *payload, size_t len, int trailer)
{
    BYTE hdr[6] = { len & 0xFF, len >> 8 & 0xFF, len >> 16 & 0xFF, len >> 24 & 0xFF, '\r', '\n' };
    puts_(r, "USR_CMD_SUCCESSFUL");
    put(r, hdr, 6);
    put(r, payload, len);
    if (trailer)
        put(r, "\x03\x06", 2);
}

static void frame_str(buf_t *r, const char *s)
{
    frame(r, s, strlen(s), 1);
}

/* Every "key=value" line of key, joined into "<pre>value<post>" records. */
static int kv_records(const char *text, const char *key, const char *pre, const char *post, buf_t *out)
{
    size_t klen = strlen(key);
    int n = 0;
    for (const char *l = text; l && *l; l = strchr(l, '\n'), l = l ? l + 1 : NULL)
        if (!strncmp(l, key, klen) && l[klen] == '=' && l[klen + 1] && l[klen + 1] != '\n') {
            puts_(out, pre);
            put(out, l + klen + 1, strcspn(l + klen + 1, "\r\n"));
            puts_(out, post);
            n++;
        }
    return n;
}

/* The settings a new device starts with, and their names in the languages the pages ask for. */
static const char *ee_default[2] = { "1,0,-50,50,0\n2,0,-30,30,0\n3,0,-30,30,0\n4,5,1,10,5\n5,15,1,60,15\n6,1,0,1,1\n",
                                     "1,175,100,200,175\n2,10,1,30,10\n3,175,100,200,175\n4,10,1,30,10\n" };
static const struct {
    const char *lang, *ee, *lam, *temp, *dwell;
} ee_names[] = {
    { "en", "Print Head Heat Offset|Horizontal Image Offset|Vertical Image Offset|Ribbon Tension|Sleep Timeout (min)|Eject Beep",
      "Laminator", "Temperature", "Dwell Time" },
    { "de", "Druckkopf-Heizkorrektur|Horizontaler Bildversatz|Vertikaler Bildversatz|Farbbandspannung|Ruhezustand nach (min)|Signalton bei Auswurf",
      "Laminator", "Temperatur", "Verweilzeit" },
    { "es", "Ajuste de calor del cabezal|Desplazamiento horizontal de imagen|Desplazamiento vertical de imagen|Tensión de la cinta|Tiempo de reposo (min)|Pitido al expulsar",
      "Laminador", "Temperatura", "Tiempo de permanencia" },
    { "fr", "Correction de chauffe de la tête|Décalage horizontal de l'image|Décalage vertical de l'image|Tension du ruban|Délai de veille (min)|Bip d'éjection",
      "Plastifieur", "Température", "Temps de maintien" },
    { "it", "Correzione calore testina|Spostamento orizzontale immagine|Spostamento verticale immagine|Tensione nastro|Timeout sospensione (min)|Segnale acustico espulsione",
      "Laminatore", "Temperatura", "Tempo di permanenza" },
    { "ja", "ヘッド加熱補正|水平画像オフセット|垂直画像オフセット|リボン張力|スリープ時間 (分)|排出時のビープ音", "ラミネーター", "温度", "保持時間" },
    { "ko", "헤드 열 보정|가로 이미지 오프셋|세로 이미지 오프셋|리본 장력|절전 시간 (분)|배출 신호음", "라미네이터", "온도", "유지 시간" },
    { "pt", "Ajuste de calor da cabeça|Deslocamento horizontal da imagem|Deslocamento vertical da imagem|Tensão da fita|Tempo de espera (min)|Bipe de ejeção",
      "Laminador", "Temperatura", "Tempo de permanência" },
    { "zh", "打印头加热补偿|水平图像偏移|垂直图像偏移|色带张力|休眠时间 (分钟)|出卡提示音", "覆膜机", "温度", "停留时间" },
};

/* ee and eelam: "id,value,min,max,default" lines; ee.<lang>, eelam.<lang>: "id,name" lines, written
 * with the defaults on first use; a language the device has no names in uses English. */
static char *ee_read(const char *queue, const char *base, const char *lang)
{
    char path[4096], def[1024] = "";
    int lam = !strcmp(base, "eelam"), k = -1;
    if ((lang && !st_valid_name(lang)) || !st_path(path, sizeof path, lang ? "queues/%s/%s.%s" : "queues/%s/%s", queue, base, lang))
        return NULL;
    char *t = st_read(path, NULL);
    for (size_t i = 0; !t && lang && i < sizeof ee_names / sizeof *ee_names; i++)
        if (!strcmp(lang, ee_names[i].lang))
            k = i;
    if (t || (lang && k < 0))
        return t ? t : ee_read(queue, base, "en");
    if (!lang)
        strcpy(def, ee_default[lam]);
    else if (!lam)
        for (int id = 1, n = 0; ee_names[k].ee[n]; id++, n += strcspn(ee_names[k].ee + n, "|"), n += !!ee_names[k].ee[n])
            sprintf(def + strlen(def), "%d,%.*s\n", id, (int)strcspn(ee_names[k].ee + n, "|"), ee_names[k].ee + n);
    else
        for (int id = 1; id <= 4; id++)
            sprintf(def + strlen(def), "%d,%s %d %s\n", id, ee_names[k].lam, (id + 1) / 2, id % 2 ? ee_names[k].temp : ee_names[k].dwell);
    st_write(path, def, strlen(def));
    return strdup(def);
}

static void ee_reply(const char *text, int what, buf_t *r)
{
    buf_t p = { 0 };
    char line[512];
    for (const char *l = text; l && *l; l = strchr(l, '\n'), l = l ? l + 1 : NULL) {
        int id, v[4];
        char name[256];
        size_t len = strcspn(l, "\r\n");
        if (!len || len >= sizeof line)
            continue;
        memcpy(line, l, len);
        line[len] = 0;
        if (what == 'N' && sscanf(line, "%d,%255[^\n]", &id, name) == 2)
            snprintf(line, sizeof line, "%d,\"%s\"\n", id, name);
        else if (what != 'N' && sscanf(line, "%d,%d,%d,%d,%d", &id, &v[0], &v[1], &v[2], &v[3]) == 5)
            snprintf(line, sizeof line, what == 'V' ? "%d,%d\n" : "%d,%d,%d,%d\n", id, what == 'V' ? v[0] : v[1], v[2], v[3]);
        else
            continue;
        puts_(&p, line);
    }
    if (p.n)
        frame(r, p.b, p.n, 1);
    free(p.b);
}

/* "id,value" within the setting's range replaces its value; anything else is refused. */
static int ee_set(const char *queue, const char *base, const char *arg)
{
    char path[4096];
    int id, val, ok = 0;
    if (sscanf(arg, "%d,%d", &id, &val) != 2 || !st_path(path, sizeof path, "queues/%s/%s", queue, base))
        return 0;
    int lk = st_lock();
    char *t = ee_read(queue, base, NULL);
    buf_t out = { 0 };
    for (const char *l = t; l && *l; l = strchr(l, '\n'), l = l ? l + 1 : NULL) {
        int i, v, lo, hi, def;
        char line[128];
        size_t len = strcspn(l, "\r\n");
        if (sscanf(l, "%d,%d,%d,%d,%d", &i, &v, &lo, &hi, &def) == 5 && i == id && val >= lo && val <= hi) {
            snprintf(line, sizeof line, "%d,%d,%d,%d,%d\n", i, val, lo, hi, def);
            puts_(&out, line);
            ok = 1;
        } else if (len) {
            put(&out, l, len);
            puts_(&out, "\n");
        }
    }
    if (ok)
        st_write(path, out.b, out.n);
    st_unlock(lk);
    free(t);
    free(out.b);
    return ok;
}

/* 128x32 front panel: green when ready, red with an error, amber otherwise; the bar under it
 * shows the menu item the panel buttons moved to. */
static void display(const char *queue, const char *t, buf_t *r)
{
    char path[4096];
    size_t len;
    char *file = st_path(path, sizeof path, "queues/%s/display.bmp", queue) ? st_read(path, &len) : NULL;
    if (file) {
        frame(r, file, len, 0);
        free(file);
        return;
    }
    enum { W = 128, H = 32, SIZE = 54 + W * H * 3 };
    BYTE *bmp = malloc(SIZE);
    BYTE hdr[54] = { 'B', 'M', SIZE & 0xFF, SIZE >> 8 & 0xFF, 0, 0, 0, 0, 0, 0, 54, 0, 0, 0, 40, 0, 0, 0, W, 0, 0, 0, H, 0, 0, 0, 1, 0, 24 };
    buf_t err = { 0 };
    int errors = kv_records(t, "error", "", "", &err), status = kv_num(t, "status", 32), item = kv_num(t, "panel", 0) & 3;
    free(err.b);
    BYTE bg[3] = { 0, 0, 0 };
    bg[errors ? 2 : status == 32 ? 1 : 0] = 160;
    if (!errors && status != 32)
        bg[1] = 100, bg[2] = 200;
    memcpy(bmp, hdr, 54);
    for (int y = 0; y < H; y++)
        for (int x = 0; x < W; x++) {
            BYTE *px = bmp + 54 + (y * W + x) * 3;
            int bar = y < 6 && x / 32 == item;
            px[0] = bar ? 255 : bg[0], px[1] = bar ? 255 : bg[1], px[2] = bar ? 255 : bg[2];
        }
    frame(r, bmp, SIZE, 0);
    free(bmp);
}

/* Queries come first; from EE_SET on, commands change the device or make it act (logged). */
enum { JOBS, ERRORS, SUPPLY, OPTIONS, COUNT, TEXT, LIST, VALUE, DISPLAY, EE_VALUES, EE_NAMES, EE_RANGES, MAG_READ,
       EE_SET, SET, SET_ARG, MAG_FEED, BUTTON, SELF_TEST, RESTART, ACTION };

static const struct {
    const char *name;
    int kind;
    const char *key, *arg;
} commands[] = {
    { "JobStatus", JOBS }, { "PrintJobStatus", JOBS }, { "PrinterError", ERRORS },
    { "RibbonInfo", SUPPLY, "ribbon", "Ribbon Info:" }, { "FilmInfo", SUPPLY, "film", "Film Info:" },
    { "LamInfo", SUPPLY, "lam1", "Lam Info:" }, { "Lam1Info", SUPPLY, "lam1", "Lam Info:" },
    { "Lam2Info", SUPPLY, "lam2", "Lam Info:" }, { "Options", OPTIONS, "options" }, { "CardCount", COUNT, "cards" },
    { "FwVersion", TEXT, "firmware" }, { "FwVersionLam", TEXT, "lamfirmware" }, { "Model", TEXT, "model" },
    { "SerialNumber", TEXT, "serial" }, { "SensorStates", LIST, "sensors" }, { "LamSensors", LIST, "lamsensors" },
    { "GetDisplayBmp", DISPLAY }, { "ListDisplayLanguages", LIST, "languages" }, { "GetDisplayLanguage", VALUE, "language" },
    { "SetDisplayLanguage", SET_ARG, "language" }, { "PasswordToken", VALUE, "token" },
    { "PasswordEnable", SET, "password", "1" }, { "PasswordDisable", SET, "password", "0" },
    { "PasswordReset", SET, "password", "0" },
    { "EEGetSettings", EE_VALUES, "ee" }, { "EEGetDefaults", EE_RANGES, "ee" }, { "EESetValue", EE_SET, "ee" },
    { "EEStrings_", EE_NAMES, "ee" }, { "EELamGetSettings", EE_VALUES, "eelam" },
    { "EELamGetDefaults", EE_RANGES, "eelam" }, { "EELamSetValue", EE_SET, "eelam" }, { "EELamStrings_", EE_NAMES, "eelam" },
    { "MagFeedCardAndRead", MAG_FEED }, { "MagGetTrackData", MAG_READ }, { "MoveCardEject", SET, "card", "none" },
    { "MoveCardSmartCard", SET, "card", "smartcard" }, { "MoveCardContactless", SET, "card", "contactless" },
    { "MoveCardMifare", SET, "card", "mifare" }, { "MoveCardiClass", SET, "card", "iclass" },
    { "MoveCardProx", SET, "card", "prox" }, { "InputHopperTop", SET, "hopper", "top" },
    { "InputHopperBottom", SET, "hopper", "bottom" }, { "ButtonPressLeft", BUTTON, "panel", "-1" },
    { "ButtonPressRight", BUTTON, "panel", "1" }, { "ButtonReleaseLeft", ACTION }, { "ButtonReleaseRight", ACTION },
    { "SelfTestAlignment", SELF_TEST }, { "SelfTestSettings", SELF_TEST }, { "SelfTestResin", SELF_TEST },
    { "SelfTestColor1", SELF_TEST }, { "SelfTestColor2", SELF_TEST }, { "LamSelfTest", SELF_TEST },
    { "RestartPrinter", RESTART }, { "CalRibbon", ACTION }, { "CalFilm", ACTION }, { "CalLam1", ACTION },
    { "CalLam2", ACTION }, { "CleanPrinter", ACTION }, { "CleanFilm", ACTION }, { "CleanLaminator", ACTION },
    { "PrintHeadRaise", ACTION }, { "PrintHeadLower", ACTION }, { "PrintHeadMove", ACTION }, { "FlipperHome", ACTION },
    { "AdvanceStepper", ACTION }, { "ReverseStepper", ACTION }, { "RibbonTakeup", ACTION }, { "RibbonSupply", ACTION },
    { "FilmTakeup", ACTION }, { "FilmSupply", ACTION }, { "MotorTransferRoller", ACTION },
    { "LamAdvSteppers", ACTION }, { "LamRevSteppers", ACTION }, { "LamEngageHead", ACTION },
    { "LamDisengageHead", ACTION }, { "LamHomeFlipper", ACTION }, { "LamInvertFlipper", ACTION },
    { "LamRotateLandscape", ACTION }, { "LamRotatePortrait", ACTION },
};

static void clean(char *s)
{
    for (; *s; s++)
        if (*s == ',' || *s == ';')
            *s = '_';
}

/* The reply to one command; -1 when the device is offline, rebooting or not there at all, an
 * empty reply for a command it does not know or refuses. */
int device_query(const char *queue, const BYTE *cmd, size_t n, BYTE **reply, size_t *len)
{
    char path[4096], name[64], arg[256] = "", val[512], line[600];
    buf_t r = { 0 };
    *reply = NULL;
    *len = 0;
    char *t = device_state(queue, path, sizeof path);
    long now = time(NULL);
    if (!t || !kv_num(t, "online", 1) || (now < kv_num(t, "reboot_until", 0) && now >= kv_num(t, "updating_until", 0))) {
        free(t);
        return -1;
    }
    size_t k = 0, a = 0;
    while (k < n && k < sizeof name - 1 && cmd[k] && cmd[k] != ':')
        name[k] = cmd[k], k++;
    name[k] = 0;
    if (k < n && cmd[k] == ':')
        for (k++; k < n && cmd[k] && a < sizeof arg - 1; k++)
            arg[a++] = cmd[k];
    while (a && arg[a - 1] == ' ')
        a--;
    arg[a] = 0;
    int c = -1;
    for (size_t i = 0; i < sizeof commands / sizeof *commands && c < 0; i++) {
        size_t l = strlen(commands[i].name);
        if (commands[i].kind == EE_NAMES ? !strncmp(name, commands[i].name, l) && name[l] : !strcmp(name, commands[i].name))
            c = i;
    }
    int kind = c < 0 ? -1 : commands[c].kind;
    const char *key = c < 0 ? NULL : commands[c].key;
    if (kind >= EE_SET) {
        snprintf(line, sizeof line, "%s%s%s", name, *arg ? ":" : "", arg);
        device_log(queue, line);
    }
    switch (kind) {
    case JOBS: {
        buf_t p = { 0 };
        job_t *jobs;
        int m = jobs_list(queue, &jobs);
        snprintf(line, sizeof line, "JOB:%d,0,0,%ld;", m, now < kv_num(t, "updating_until", 0) ? 64 : kv_num(t, "status", 32));
        puts_(&p, line);
        for (int i = 0; i < m; i++) {
            clean(jobs[i].user);
            snprintf(line, sizeof line, "JOB:%u,%s,%u;", jobs[i].id, jobs[i].user, jobs[i].device);
            puts_(&p, line);
        }
        free(jobs);
        frame(&r, p.b, p.n, 1);
        free(p.b);
        break;
    }
    case ERRORS: {
        buf_t p = { 0 };
        if (!kv_records(t, "error", "ERR:", ";", &p))
            puts_(&p, "ERR:0,0,0,0;");
        frame(&r, p.b, p.n, 1);
        free(p.b);
        break;
    }
    case SUPPLY:
        if (kv_get(t, key, val, sizeof val) && *val) {
            snprintf(line, sizeof line, "%s%s;", commands[c].arg, val);
            frame_str(&r, line);
        }
        break;
    case OPTIONS:
        kv_get(t, key, val, sizeof val);
        val[strcspn(val, "&")] = 0;
        snprintf(line, sizeof line, "%s%s&", val, *val && val[strlen(val) - 1] == ';' ? "" : ";");
        frame_str(&r, line);
        break;
    case COUNT: {
        int32_t count = kv_num(t, key, 0);
        BYTE le[4] = { count & 0xFF, count >> 8 & 0xFF, count >> 16 & 0xFF, count >> 24 & 0xFF };
        frame(&r, le, 4, 1);
        break;
    }
    case TEXT:
        if (kv_get(t, key, val, sizeof val) && *val)
            frame(&r, val, strlen(val) + 1, 1);
        break;
    case LIST:
        if (kv_get(t, key, val, sizeof val) && *val) {
            snprintf(line, sizeof line, "%s%s", val, val[strlen(val) - 1] == ';' ? "" : ";");
            frame_str(&r, line);
        }
        break;
    case VALUE:
        if (kv_get(t, key, val, sizeof val))
            frame_str(&r, val);
        break;
    case DISPLAY:
        display(queue, t, &r);
        break;
    case EE_VALUES:
    case EE_RANGES:
    case EE_NAMES: {
        char *ee = ee_read(queue, key, kind == EE_NAMES ? name + strlen(commands[c].name) : NULL);
        ee_reply(ee, kind == EE_VALUES ? 'V' : kind == EE_RANGES ? 'R' : 'N', &r);
        free(ee);
        break;
    }
    case EE_SET:
        if (ee_set(queue, key, arg))
            frame(&r, "", 0, 1);
        break;
    case SET_ARG: /* one of the languages the device lists */
        kv_get(t, "languages", val, sizeof val);
        for (char *save, *l = strtok_r(val, ";", &save); l && *arg; l = strtok_r(NULL, ";", &save))
            if (!strcmp(l, arg)) {
                device_set(queue, key, arg);
                frame(&r, "", 0, 1);
                break;
            }
        break;
    case SET:
        device_set(queue, key, commands[c].arg);
        if (!strcmp(key, "card"))
            device_set(queue, "magread", "");
        frame(&r, "", 0, 1);
        break;
    case MAG_FEED:
        kv_get(t, "mag", val, sizeof val);
        device_set(queue, "card", "mag");
        device_set(queue, "magread", val);
        frame(&r, "", 0, 1);
        break;
    case MAG_READ:
        if (!kv_get(t, "magread", val, sizeof val) || !*val)
            strcpy(val, ",,");
        snprintf(line, sizeof line, "MAG:%s;", val);
        frame_str(&r, line);
        break;
    case BUTTON:
        snprintf(val, sizeof val, "%ld", (kv_num(t, key, 0) + 4 + atoi(commands[c].arg)) % 4);
        device_set(queue, key, val);
        frame(&r, "", 0, 1);
        break;
    case SELF_TEST:
        snprintf(val, sizeof val, "%ld", kv_num(t, "cards", 0) + 1);
        device_set(queue, "cards", val);
        frame(&r, "", 0, 1);
        break;
    case RESTART:
        snprintf(val, sizeof val, "%ld", now + 1 + kv_num(t, "fw_reboot_seconds", 15));
        device_set(queue, "reboot_until", val);
        frame(&r, "", 0, 1);
        break;
    case ACTION:
        frame(&r, "", 0, 1);
        break;
    }
    free(t);
    *reply = r.b;
    *len = r.n;
    return 0;
}
