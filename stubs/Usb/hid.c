/*
 * Stands in for the Windows HID layer under Win32Usb: the setupapi.dll, hid.dll, kernel32.dll
 * (CreateFile, CloseHandle) and user32.dll (device notification) calls. Mono's <dllmap> in
 * BririRo.Common.dll.config points those DLL names at this library. It holds the fake devices that
 * UsbStandIn.cs declares, lists and opens them, records every output and feature report written to
 * each, and delivers input reports to every open handle of a device.
 *
 * Mono's FileStream only reads descriptors that Mono opened itself, so CreateFile has the managed
 * side open one (/dev/null) and puts one end of a SOCK_SEQPACKET socket pair in its place: each
 * write is then one report, each read returns one report, and unplugging ends the reads.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define MAX_DEVICES 1024
#define MAX_HANDLES 256
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define ERROR_INVALID_USER_BUFFER 1784
#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define HIDP_STATUS_SUCCESS 0x00110000

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } guid_t;

/* {4D1E55B2-F16F-11CF-88CB-001111000030}: the HID device class */
static const guid_t hid_guid = { 0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

typedef struct { uint32_t size; guid_t class_guid; uint32_t flags; uintptr_t reserved; } interface_data_t;
typedef struct { uint32_t size; uint16_t vendor, product, version; } attributes_t;

typedef struct { unsigned char *bytes; int length; int feature; } record_t;

typedef struct {
    int present;
    int vid, pid;
    char serial[128];
    int in_len, out_len, feature_len;
    char path[128];
    unsigned char *feature; /* what HidD_GetFeature reads */
    record_t *records;
    int count, capacity;
} device_t;

/* One CreateFile. peer is the device's end of the socket pair (-1 for a handle opened without
   access). The caller (until CloseHandle) and the pump thread each hold a reference; the handle
   stays in the table until both are gone, so what the host wrote last is still waited for. */
typedef struct { intptr_t host; int host_closed; int device; int peer; int peer_open; int refs; } handle_t;

static device_t devices[MAX_DEVICES];
static int device_count;
static handle_t *handles[MAX_HANDLES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static intptr_t (*host_open)(void);
static void (*host_close)(intptr_t);
static intptr_t notifications;

static void release(handle_t *h)
{
    if (--h->refs > 0)
        return;
    for (int i = 0; i < MAX_HANDLES; i++)
        if (handles[i] == h)
            handles[i] = NULL;
    free(h);
}

static handle_t *find_handle(intptr_t host)
{
    for (int i = 0; i < MAX_HANDLES; i++)
        if (handles[i] && !handles[i]->host_closed && handles[i]->host == host)
            return handles[i];
    errno = ERROR_INVALID_HANDLE;
    return NULL;
}

/* The device behind a handle, if it is still plugged in. */
static device_t *handle_device(intptr_t host)
{
    handle_t *h = find_handle(host);
    if (!h)
        return NULL;
    if (!devices[h->device].present) {
        errno = ERROR_DEVICE_NOT_CONNECTED;
        return NULL;
    }
    return &devices[h->device];
}

static void record(device_t *d, const unsigned char *bytes, int length, int feature)
{
    if (d->count == d->capacity) {
        d->capacity = d->capacity ? d->capacity * 2 : 64;
        d->records = realloc(d->records, d->capacity * sizeof(record_t));
    }
    record_t *r = &d->records[d->count++];
    r->bytes = malloc(length);
    memcpy(r->bytes, bytes, length);
    r->length = length;
    r->feature = feature;
}

/* Records what the host writes on one handle, until the handle or the device goes. */
static void *pump(void *arg)
{
    handle_t *h = arg;
    unsigned char buffer[4096];
    for (;;) {
        struct pollfd p = { h->peer, POLLIN, 0 };
        poll(&p, 1, -1);
        pthread_mutex_lock(&lock);
        ssize_t n;
        while ((n = recv(h->peer, buffer, sizeof buffer, MSG_DONTWAIT)) > 0)
            record(&devices[h->device], buffer, (int)n, 0);
        if (n == 0 || (errno != EAGAIN && errno != EWOULDBLOCK)) {
            h->peer_open = 0;
            close(h->peer);
            release(h);
            pthread_mutex_unlock(&lock);
            return NULL;
        }
        pthread_mutex_unlock(&lock);
    }
}

static int utf16_length(const uint16_t *s)
{
    int n = 0;
    while (s[n])
        n++;
    return n;
}

static void to_utf16(uint16_t *target, const char *s)
{
    while ((*target++ = (unsigned char)*s++))
        ;
}

/* ---- setupapi.dll ---- */

typedef struct { int count; int ids[MAX_DEVICES]; } device_list_t;

void *SetupDiGetClassDevs(const guid_t *class_guid, void *enumerator, void *parent, uint32_t flags)
{
    device_list_t *list = calloc(1, sizeof(device_list_t));
    pthread_mutex_lock(&lock);
    if (memcmp(class_guid, &hid_guid, sizeof(guid_t)) == 0)
        for (int i = 0; i < device_count; i++)
            if (devices[i].present)
                list->ids[list->count++] = i;
    pthread_mutex_unlock(&lock);
    return list;
}

int SetupDiEnumDeviceInterfaces(device_list_t *list, void *info, const guid_t *class_guid, uint32_t index, interface_data_t *data)
{
    if (data->size != sizeof(interface_data_t)) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    if (index >= (uint32_t)list->count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    data->class_guid = *class_guid;
    data->flags = 1; /* SPINT_ACTIVE */
    data->reserved = (uintptr_t)list->ids[index] + 1;
    return 1;
}

int SetupDiGetDeviceInterfaceDetail(device_list_t *list, interface_data_t *data, unsigned char *detail, uint32_t size, uint32_t *required, void *info)
{
    const char *path = devices[data->reserved - 1].path;
    uint32_t needed = 4 + (strlen(path) + 1) * 2;
    if (required)
        *required = needed;
    if (!detail || size < needed) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    /* cbSize of SP_DEVICE_INTERFACE_DETAIL_DATA_W */
    if (*(uint32_t *)detail != (sizeof(void *) == 8 ? 8 : 6)) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    to_utf16((uint16_t *)(detail + 4), path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(device_list_t *list)
{
    free(list);
    return 1;
}

/* ---- kernel32.dll ---- */

intptr_t CreateFile(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t attributes, void *template_file)
{
    char path[128];
    int length = utf16_length(name), device = -1;
    if (length >= (int)sizeof path) {
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    for (int i = 0; i <= length; i++)
        path[i] = (char)name[i];
    pthread_mutex_lock(&lock);
    for (int i = 0; i < device_count; i++)
        if (devices[i].present && strcmp(devices[i].path, path) == 0)
            device = i;
    pthread_mutex_unlock(&lock);
    if (device < 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }

    handle_t *h = calloc(1, sizeof(handle_t));
    h->device = device;
    h->peer = -1;
    h->refs = 1;
    if (access & (GENERIC_READ | GENERIC_WRITE)) {
        int pair[2];
        socketpair(AF_UNIX, SOCK_SEQPACKET, 0, pair);
        h->host = host_open ? host_open() : -1;
        if (h->host < 0) {
            h->host = pair[0];
        } else {
            dup2(pair[0], (int)h->host);
            close(pair[0]);
        }
        h->peer = pair[1];
        h->peer_open = 1;
    } else {
        h->host = open("/dev/null", O_RDONLY);
    }
    pthread_mutex_lock(&lock);
    int slot = 0;
    while (slot < MAX_HANDLES && handles[slot])
        slot++;
    if (slot == MAX_HANDLES) {
        pthread_mutex_unlock(&lock);
        if (h->peer >= 0)
            close(h->peer);
        if (h->peer >= 0 && host_close)
            host_close(h->host);
        else
            close((int)h->host);
        free(h);
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    handles[slot] = h;
    if (h->peer >= 0) {
        h->refs = 2;
        pthread_t thread;
        pthread_create(&thread, NULL, pump, h);
        pthread_detach(thread);
    }
    pthread_mutex_unlock(&lock);
    return h->host;
}

int CloseHandle(intptr_t host)
{
    pthread_mutex_lock(&lock);
    handle_t *h = find_handle(host);
    if (!h) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    int opened = h->peer >= 0;
    h->host_closed = 1;
    release(h);
    pthread_mutex_unlock(&lock);
    if (opened) {
        /* Ends a read still waiting on the handle, as closing it does on Windows */
        shutdown((int)host, SHUT_RDWR);
        if (host_close)
            host_close(host);
        else
            close((int)host);
    } else {
        close((int)host);
    }
    return 1;
}

/* ---- hid.dll ---- */

void HidD_GetHidGuid(guid_t *guid)
{
    *guid = hid_guid;
}

int HidD_GetAttributes(intptr_t host, attributes_t *attributes)
{
    pthread_mutex_lock(&lock);
    device_t *d = handle_device(host);
    if (d) {
        attributes->size = sizeof(attributes_t);
        attributes->vendor = (uint16_t)d->vid;
        attributes->product = (uint16_t)d->pid;
        attributes->version = 0x0100;
    }
    pthread_mutex_unlock(&lock);
    return d != NULL;
}

int HidD_GetSerialNumberString(intptr_t host, uint16_t *buffer, uint32_t length)
{
    pthread_mutex_lock(&lock);
    device_t *d = handle_device(host);
    int ok = d && d->serial[0] && (strlen(d->serial) + 1) * 2 <= length;
    if (ok)
        to_utf16(buffer, d->serial);
    pthread_mutex_unlock(&lock);
    return ok;
}

int HidD_GetPreparsedData(intptr_t host, int **data)
{
    pthread_mutex_lock(&lock);
    device_t *d = handle_device(host);
    if (d) {
        *data = malloc(3 * sizeof(int));
        (*data)[0] = d->in_len;
        (*data)[1] = d->out_len;
        (*data)[2] = d->feature_len;
    }
    pthread_mutex_unlock(&lock);
    return d != NULL;
}

int HidD_FreePreparsedData(int *data)
{
    free(data);
    return 1;
}

/* HIDP_CAPS: Usage, UsagePage, then the input, output and feature report lengths */
int HidP_GetCaps(int *data, uint16_t *caps)
{
    memset(caps, 0, 64);
    caps[2] = (uint16_t)data[0];
    caps[3] = (uint16_t)data[1];
    caps[4] = (uint16_t)data[2];
    return HIDP_STATUS_SUCCESS;
}

int HidD_GetFeature(intptr_t host, unsigned char *buffer, uint32_t length)
{
    pthread_mutex_lock(&lock);
    device_t *d = handle_device(host);
    if (d) {
        memset(buffer, 0, length);
        if (d->feature)
            memcpy(buffer, d->feature, length < (uint32_t)d->feature_len ? length : (uint32_t)d->feature_len);
    }
    pthread_mutex_unlock(&lock);
    return d != NULL;
}

int HidD_SetFeature(intptr_t host, const unsigned char *buffer, uint32_t length)
{
    pthread_mutex_lock(&lock);
    device_t *d = handle_device(host);
    if (d)
        record(d, buffer, (int)length, 1);
    pthread_mutex_unlock(&lock);
    return d != NULL;
}

/* ---- user32.dll ---- */

intptr_t RegisterDeviceNotification(void *window, void *filter, uint32_t flags)
{
    return __sync_add_and_fetch(&notifications, 1);
}

int UnregisterDeviceNotification(intptr_t notification)
{
    return 1;
}

/* ---- the side the tests use (UsbStandIn.cs) ---- */

void hidfake_host(intptr_t (*open_host)(void), void (*close_host)(intptr_t))
{
    host_open = open_host;
    host_close = close_host;
}

int hidfake_plug(int vid, int pid, const char *serial, int in_len, int out_len, int feature_len)
{
    pthread_mutex_lock(&lock);
    int id = device_count < MAX_DEVICES ? device_count++ : -1;
    if (id >= 0) {
        device_t *d = &devices[id];
        d->vid = vid;
        d->pid = pid;
        strncpy(d->serial, serial ? serial : "", sizeof d->serial - 1);
        d->in_len = in_len;
        d->out_len = out_len;
        d->feature_len = feature_len;
        /* Shaped like a Windows HID device path, unique per plug */
        snprintf(d->path, sizeof d->path, "\\\\?\\hid#vid_%04x&pid_%04x#%d#{4d1e55b2-f16f-11cf-88cb-001111000030}", vid, pid, id);
        d->present = 1;
    }
    pthread_mutex_unlock(&lock);
    return id;
}

void hidfake_unplug(int id)
{
    pthread_mutex_lock(&lock);
    devices[id].present = 0;
    for (int i = 0; i < MAX_HANDLES; i++)
        if (handles[i] && handles[i]->device == id && handles[i]->peer_open)
            shutdown(handles[i]->peer, SHUT_RDWR);
    pthread_mutex_unlock(&lock);
}

/* Sends one input report to every open handle of the device; returns how many got it. */
int hidfake_input(int id, const unsigned char *data, int length)
{
    device_t *d = &devices[id];
    if (length > d->in_len)
        return -1;
    unsigned char *report = calloc(1, d->in_len);
    memcpy(report, data, length);
    int reached = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_HANDLES; i++)
        if (d->present && handles[i] && handles[i]->device == id && handles[i]->peer_open
            && send(handles[i]->peer, report, d->in_len, MSG_DONTWAIT | MSG_NOSIGNAL) == d->in_len)
            reached++;
    pthread_mutex_unlock(&lock);
    free(report);
    return reached;
}

void hidfake_set_feature(int id, const unsigned char *data, int length)
{
    pthread_mutex_lock(&lock);
    device_t *d = &devices[id];
    free(d->feature);
    d->feature = calloc(1, d->feature_len > length ? d->feature_len : length);
    memcpy(d->feature, data, length);
    pthread_mutex_unlock(&lock);
}

/* The number of reports written so far, once the pumps have taken in what is waiting. */
int hidfake_report_count(int id)
{
    for (;;) {
        int waiting = 0, count;
        pthread_mutex_lock(&lock);
        for (int i = 0; i < MAX_HANDLES; i++)
            if (handles[i] && handles[i]->device == id && handles[i]->peer_open) {
                struct pollfd p = { handles[i]->peer, POLLIN, 0 };
                waiting |= poll(&p, 1, 0) > 0;
            }
        count = devices[id].count;
        pthread_mutex_unlock(&lock);
        if (!waiting)
            return count;
        usleep(1000);
    }
}

int hidfake_report(int id, int index, unsigned char *buffer, int length, int *feature)
{
    pthread_mutex_lock(&lock);
    record_t *r = &devices[id].records[index];
    int n = r->length < length ? r->length : length;
    memcpy(buffer, r->bytes, n);
    *feature = r->feature;
    pthread_mutex_unlock(&lock);
    return r->length;
}
