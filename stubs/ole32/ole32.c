/* Stand-in for Windows' COM runtime and the native OS-info control, for Mono on Linux:
   plays ole32's CoCreateInstance and the control of class 2DB7AB77-DFF5-4050-BF8F-0143DFB9C207,
   whose vtable follows IDispatch with put_AutoSize, get_AutoSize and GetOSInfo. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/utsname.h>

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { void *const *vtbl; uint32_t refs; short autosize; } Control;

static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IKTSOSInfoControl = {0x48CF4DDC, 0xD42B, 0x4C55, {0x81, 0x2F, 0x32, 0x77, 0x70, 0xCC, 0x2A, 0xE0}};
static const GUID CLSID_Control = {0x2DB7AB77, 0xDFF5, 0x4050, {0xBF, 0x8F, 0x01, 0x43, 0xDF, 0xB9, 0xC2, 0x07}};

static int QueryInterface(Control *self, const GUID *iid, void **out)
{
    if (memcmp(iid, &IID_IUnknown, sizeof *iid) && memcmp(iid, &IID_IDispatch, sizeof *iid)
        && memcmp(iid, &IID_IKTSOSInfoControl, sizeof *iid)) {
        *out = NULL;
        return (int)0x80004002; /* E_NOINTERFACE */
    }
    self->refs++;
    *out = self;
    return 0;
}

static uint32_t AddRef(Control *self) { return ++self->refs; }

static uint32_t Release(Control *self)
{
    uint32_t refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}

static int NotImplemented(void) { return (int)0x80004001; /* E_NOTIMPL */ }

static int PutAutoSize(Control *self, short value)
{
    self->autosize = value ? -1 : 0; /* VARIANT_TRUE or VARIANT_FALSE */
    return 0;
}

static int GetAutoSize(Control *self, short *value)
{
    *value = self->autosize;
    return 0;
}

/* A BSTR as Mono makes it on Linux: malloc'd, a 4-byte byte count, UTF-16 units, a 0 unit;
   the BSTR points past the count. */
static int GetOSInfo(Control *self, uint16_t **text)
{
    struct utsname name;
    char line[sizeof name.sysname + sizeof name.release + sizeof name.machine];
    uint32_t *block;
    uint16_t *units;
    int i, n;

    if (*text)
        free((char *)*text - 4);
    uname(&name);
    n = snprintf(line, sizeof line, "%s %s %s", name.sysname, name.release, name.machine);
    block = malloc(4 + 2 * n + 2);
    block[0] = 2 * n;
    units = (uint16_t *)(block + 1);
    for (i = 0; i <= n; i++)
        units[i] = (unsigned char)line[i];
    *text = units;
    return 0;
}

static void *const vtbl[] = {QueryInterface, AddRef, Release, NotImplemented, NotImplemented,
                             NotImplemented, NotImplemented, PutAutoSize, GetAutoSize, GetOSInfo};

int CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    Control *control;
    int hr;

    if (memcmp(clsid, &CLSID_Control, sizeof *clsid)) {
        *out = NULL;
        return (int)0x80040154; /* REGDB_E_CLASSNOTREG */
    }
    control = calloc(1, sizeof *control);
    control->vtbl = vtbl;
    control->refs = 1;
    hr = QueryInterface(control, iid, out);
    Release(control);
    return hr;
}
