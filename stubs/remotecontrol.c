/*
 * Stand-in for the native remote control library (REMOTECONTROL64.DLL), built with gcc as a shared
 * library (see the Makefile). The real library reaches CAN devices over USB, RS-232 or TCP; this one
 * reads the same CSV of devices and registers and simulates those devices in memory, whatever
 * connection type is asked for. No hardware is involved.
 *
 * CSV: one register a line, device;register;value;min;max;flags;format;allowed values
 * Flags: W writeable, N non-volatile. Allowed values are separated by '|': such a register's value
 * is one of them, and its limits are their indexes (its min and max columns are not read).
 * The last line is CHECKSUM;XXXXXXXX, the CRC-32 of all the bytes before it in hex.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

enum { OK, NOMOREDATA, NOCFGFILE, WRONGCFGFILE, BUFFERTOOSHORT, NOSUCHDEVICE, NOSUCHREGISTER,
       CANTCONNECT, TIMEOUT, READONLY, NOT_NV, HILIMIT, LOLIMIT, NOSUCHVALUE, NOTLOGGED,
       MEMORYFULL, LOGISEMPTY, ALREADYCONNECTED, NOTYETCONNECTED };
#define LOGOVERFLOW ((int)0x80000000)

typedef struct { double v; int ts; } Entry;

typedef struct {
    char *line;                 /* owns the text that dev, reg, fmt and enums point into */
    char *dev, *reg, *fmt;
    char **enums;
    int nenum, writeable, nv;
    double value, min, max;
    Entry *log;                 /* NULL while the register is not logged */
    int logsize, logfirst, logcount, overflow;
} Reg;

static Reg *regs;
static int nregs;
static int open_handle, last_handle;        /* open_handle is 0 while not connected */
static int devcursor, regcursor, enumcursor;
static const char *regdev;                  /* device whose registers are being listed */
static struct timespec t0;

#define CHECK(h) if ((h) == 0 || (h) != open_handle) return NOTYETCONNECTED

static const char *csvpath(const char *path) { return path && *path ? path : "REMOTECONTROL.CSV"; }

static char *readfile(const char *path, long *n)
{
    FILE *f = fopen(path, "rb");
    char *text;

    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *n = ftell(f);
    rewind(f);
    if ((text = malloc(*n + 1)) != NULL) text[*n = fread(text, 1, *n, f)] = 0;
    fclose(f);
    return text;
}

/* Where the last line of the text starts. */
static long last_line(const char *text, long n)
{
    if (n > 0 && text[n - 1] == '\n') n--;
    while (n > 0 && text[n - 1] != '\n') n--;
    return n;
}

static unsigned crc32(const char *p, long n)
{
    unsigned c = 0xFFFFFFFF;
    int k;

    while (n-- > 0)
        for (c ^= (unsigned char)*p++, k = 0; k < 8; k++) c = (c >> 1) ^ (0xEDB88320 & -(c & 1));
    return ~c;
}

static int checksum_ok(const char *text, long end)
{
    const char *hex = text + end + 9;
    char *e;
    unsigned long sum;

    if (strncmp(text + end, "CHECKSUM;", 9)) return 0;
    sum = strtoul(hex, &e, 16);
    return e != hex && (*e == 0 || *e == '\r' || *e == '\n') && sum == crc32(text, end);
}

static int number(const char *s, double *v)
{
    char *e;

    *v = strtod(s, &e);
    return *s && !*e;
}

static int enum_index(const Reg *r, const char *s, double *v)
{
    int i;

    for (i = 0; i < r->nenum; i++)
        if (!strcmp(r->enums[i], s)) { *v = i; return 1; }
    return 0;
}

static int parse(char *line, Reg *r)
{
    char *f[8], *p = line;
    int n = 1, i;

    memset(r, 0, sizeof *r);
    r->line = f[0] = line;
    while ((p = strchr(p, ';')) != NULL) {
        if (n == 8) return 0;
        *p++ = 0;
        f[n++] = p;
    }
    if (n != 8 || !*f[0] || !*f[1] || strspn(f[5], "WN") != strlen(f[5])) return 0;
    r->dev = f[0];
    r->reg = f[1];
    r->fmt = f[6];
    r->writeable = strchr(f[5], 'W') != NULL;
    r->nv = strchr(f[5], 'N') != NULL;
    if (!*f[7]) return number(f[2], &r->value) && number(f[3], &r->min) && number(f[4], &r->max);
    for (r->nenum = 1, p = f[7]; (p = strchr(p, '|')) != NULL; p++) r->nenum++;
    r->enums = malloc(r->nenum * sizeof *r->enums);
    for (i = 0, p = f[7]; i < r->nenum; i++) {
        r->enums[i] = p;
        if ((p = strchr(p, '|')) != NULL) *p++ = 0;
    }
    r->max = r->nenum - 1;
    return enum_index(r, f[2], &r->value);
}

static void drop(void)
{
    int i;

    for (i = 0; i < nregs; i++) {
        free(regs[i].line);
        free(regs[i].enums);
        free(regs[i].log);
    }
    free(regs);
    regs = NULL;
    nregs = 0;
    regdev = NULL;
}

static int now(void)
{
    struct timespec t;

    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int)((t.tv_sec - t0.tv_sec) * 1000 + (t.tv_nsec - t0.tv_nsec) / 1000000);
}

/* Copies a text and its closing zero into a buffer of len bytes. */
static int put(char *out, int len, const char *s)
{
    if ((long)strlen(s) + 1 > len) return BUFFERTOOSHORT;
    strcpy(out, s);
    return OK;
}

static int find(int h, const char *dev, const char *reg, Reg **r)
{
    int i, known = 0;

    CHECK(h);
    for (i = 0; i < nregs; i++)
        if (!strcmp(regs[i].dev, dev)) {
            known = 1;
            if (!strcmp(regs[i].reg, reg)) { *r = &regs[i]; return OK; }
        }
    return known ? NOSUCHREGISTER : NOSUCHDEVICE;
}

static int text_of(const Reg *r, double v, char *out, int len)
{
    char buf[512];

    if (r->nenum) return put(out, len, r->enums[(int)v]);
    snprintf(buf, sizeof buf, *r->fmt ? r->fmt : "%g", v);
    return put(out, len, buf);
}

int rcConnect2(int *handle, int type, const char *hwdevice, const char *inipath)
{
    char *text, *line;
    long n, end;
    int ok;

    (void)hwdevice;
    if (open_handle) return ALREADYCONNECTED;
    if (type < 0 || type > 3) return CANTCONNECT;
    if ((text = readfile(csvpath(inipath), &n)) == NULL) return NOCFGFILE;
    end = last_line(text, n);
    ok = checksum_ok(text, end);
    text[end] = 0;
    for (line = strtok(text, "\n"); ok && line; line = strtok(NULL, "\n")) {
        line[strcspn(line, "\r")] = 0;
        if (!*line) continue;
        regs = realloc(regs, (nregs + 1) * sizeof *regs);
        ok = parse(strdup(line), &regs[nregs++]);
    }
    free(text);
    if (!ok) {
        drop();
        return WRONGCFGFILE;
    }
    devcursor = regcursor = enumcursor = 0;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    *handle = open_handle = ++last_handle;
    return OK;
}

int rcDisconnect2(int handle)
{
    CHECK(handle);
    drop();
    open_handle = 0;
    return OK;
}

static int next_device(char *out, int len)
{
    int i, e;

    for (; devcursor < nregs; devcursor++) {
        for (i = 0; i < devcursor && strcmp(regs[i].dev, regs[devcursor].dev); i++);
        if (i == devcursor) break;          /* the device's first register */
    }
    if (devcursor >= nregs) return NOMOREDATA;
    if ((e = put(out, len, regs[devcursor].dev)) == OK) devcursor++;
    return e;
}

int rcGetFirstDeviceName2(int handle, char *devname, int maxlen)
{
    CHECK(handle);
    devcursor = 0;
    return next_device(devname, maxlen);
}

int rcGetNextDeviceName2(int handle, char *devname, int maxlen)
{
    CHECK(handle);
    return next_device(devname, maxlen);
}

static int next_register(char *out, int len)
{
    int e;

    while (regcursor < nregs && strcmp(regs[regcursor].dev, regdev)) regcursor++;
    if (regcursor >= nregs) return NOMOREDATA;
    if ((e = put(out, len, regs[regcursor].reg)) == OK) regcursor++;
    return e;
}

int rcGetFirstRegisterName2(int handle, const char *devname, char *regname, int maxlen)
{
    int i;

    CHECK(handle);
    for (i = 0; i < nregs && strcmp(regs[i].dev, devname); i++);
    if (i == nregs) return NOSUCHDEVICE;
    regdev = regs[i].dev;
    regcursor = i;
    return next_register(regname, maxlen);
}

int rcGetNextRegisterName2(int handle, char *regname, int maxlen)
{
    CHECK(handle);
    return regdev ? next_register(regname, maxlen) : NOMOREDATA;
}

int rcIsRegisterWriteable2(int handle, const char *devname, const char *regname, int *writeable)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e == OK) *writeable = r->writeable;
    return e;
}

int rcIsRegisterNV2(int handle, const char *devname, const char *regname, int *nv)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e == OK) *nv = r->nv;
    return e;
}

int rcGetRegNextEnumValue2(int handle, const char *devname, const char *regname, char *value, int maxlen)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e != OK) return e;
    if (enumcursor >= r->nenum) return NOMOREDATA;
    if ((e = put(value, maxlen, r->enums[enumcursor])) == OK) enumcursor++;
    return e;
}

int rcGetRegFirstEnumValue2(int handle, const char *devname, const char *regname, char *value, int maxlen)
{
    enumcursor = 0;
    return rcGetRegNextEnumValue2(handle, devname, regname, value, maxlen);
}

int rcGetRegAsDouble2(int handle, const char *devname, const char *regname, double *value, int timeout, int *timestamp)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    (void)timeout;
    if (e == OK) {
        *value = r->value;
        *timestamp = now();
    }
    return e;
}

int rcGetRegAsString2(int handle, const char *devname, const char *regname, char *value, int maxlen, int timeout, int *timestamp)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    (void)timeout;
    if (e == OK && (e = text_of(r, r->value, value, maxlen)) == OK) *timestamp = now();
    return e;
}

/* Writes a value given as text (when text is not NULL) or as a number. */
static int set(int handle, const char *devname, const char *regname, const char *text, double v, int forcelimits, int nv)
{
    Reg *r;
    int e = find(handle, devname, regname, &r), i;

    if (e != OK) return e;
    if (!r->writeable) return READONLY;
    if (nv && !r->nv) return NOT_NV;
    if (text && !(r->nenum ? enum_index(r, text, &v) : number(text, &v))) return NOSUCHVALUE;
    if (v < r->min) {
        if (!forcelimits) return LOLIMIT;
        v = r->min;
    }
    if (v > r->max) {
        if (!forcelimits) return HILIMIT;
        v = r->max;
    }
    if (r->nenum && v != floor(v)) return NOSUCHVALUE;
    r->value = v;
    if (r->log && r->logcount == r->logsize) r->overflow = 1;
    else if (r->log) {
        i = (r->logfirst + r->logcount++) % r->logsize;
        r->log[i].v = v;
        r->log[i].ts = now();
    }
    return OK;
}

int rcSetRegFromDoubleA2(int handle, const char *devname, const char *regname, double value, int forcelimits)
{
    return set(handle, devname, regname, NULL, value, forcelimits, 0);
}

int rcSetRegFromDouble2(int handle, const char *devname, const char *regname, double value)
{
    return set(handle, devname, regname, NULL, value, 0, 0);
}

int rcSetRegNVFromDouble2(int handle, const char *devname, const char *regname, double value)
{
    return set(handle, devname, regname, NULL, value, 0, 1);
}

int rcSetRegFromStringA2(int handle, const char *devname, const char *regname, const char *value, int forcelimits)
{
    return set(handle, devname, regname, value, 0, forcelimits, 0);
}

int rcSetRegFromString2(int handle, const char *devname, const char *regname, const char *value)
{
    return set(handle, devname, regname, value, 0, 0, 0);
}

int rcSetRegNVFromString2(int handle, const char *devname, const char *regname, const char *value)
{
    return set(handle, devname, regname, value, 0, 0, 1);
}

int rcLogRegStart2(int handle, const char *devname, const char *regname, int queuesize)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e != OK) return e;
    free(r->log);
    r->log = queuesize < 1 ? NULL : malloc((size_t)queuesize * sizeof *r->log);
    r->logsize = queuesize;
    r->logfirst = r->logcount = r->overflow = 0;
    return r->log ? OK : MEMORYFULL;
}

int rcLogRegStop2(int handle, const char *devname, const char *regname)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e != OK) return e;
    if (!r->log) return NOTLOGGED;
    free(r->log);
    r->log = NULL;
    return OK;
}

/* Takes the oldest entry of a register's log, as text when out is not NULL. */
static int log_take(int handle, const char *devname, const char *regname, double *v, int *ts, char *out, int len)
{
    Reg *r;
    Entry *x;
    int e = find(handle, devname, regname, &r);

    if (e != OK) return e;
    if (!r->log) return NOTLOGGED;
    if (r->overflow) {
        r->overflow = 0;
        return LOGOVERFLOW;
    }
    if (!r->logcount) return LOGISEMPTY;
    x = &r->log[r->logfirst];
    if (out && (e = text_of(r, x->v, out, len)) != OK) return e;
    if (v) *v = x->v;
    *ts = x->ts;
    r->logfirst = (r->logfirst + 1) % r->logsize;
    r->logcount--;
    return OK;
}

int rcGetRegFromLogAsDouble2(int handle, const char *devname, const char *regname, double *value, int *timestamp)
{
    return log_take(handle, devname, regname, value, timestamp, NULL, 0);
}

int rcGetRegFromLogAsString2(int handle, const char *devname, const char *regname, char *value, int maxlen, int *timestamp)
{
    return log_take(handle, devname, regname, NULL, timestamp, value, maxlen);
}

int rcGetRegMinVal2(int handle, const char *devname, const char *regname, double *min)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e == OK) *min = r->min;
    return e;
}

int rcGetRegMaxVal2(int handle, const char *devname, const char *regname, double *max)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    if (e == OK) *max = r->max;
    return e;
}

int rcGetRegFmtString2(int handle, const char *devname, const char *regname, char *fmt, int maxlen)
{
    Reg *r;
    int e = find(handle, devname, regname, &r);

    return e == OK ? put(fmt, maxlen, r->fmt) : e;
}

/* Writes the checksum line for the file's present content, replacing an old one. */
int rcUpdateCSVChecksum(const char *inipath)
{
    const char *path = csvpath(inipath);
    long n, end;
    char *text = readfile(path, &n);
    FILE *f;

    if (!text) return NOCFGFILE;
    end = last_line(text, n);
    if (strncmp(text + end, "CHECKSUM;", 9)) end = n;
    if (end > 0 && text[end - 1] != '\n') text[end++] = '\n';
    if ((f = fopen(path, "wb")) == NULL) {
        free(text);
        return NOCFGFILE;
    }
    fwrite(text, 1, end, f);
    fprintf(f, "CHECKSUM;%08X\n", crc32(text, end));
    fclose(f);
    free(text);
    return OK;
}
