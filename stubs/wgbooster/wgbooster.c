/*
 * Stand-in for the native tunnel driver library "wgbooster", which can't be had here: it moves
 * no packets. It keeps what the library keeps for its callers (WgBoosterWrapper): handles,
 * the process-wide network lock and each handle's tunnel state. CreateTunnelEx checks the
 * configuration (keys base64 of 32 bytes, Address and Endpoint present), StartTunnel and
 * StopTunnel raise the Connected and Disconnected events, log lines go to the log callback
 * as JSON objects, and the traffic counters stay 0.
 * A failing call returns 0 and leaves its code in errno, which .NET reads as the last error.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>


/* Codes shared with WgBoosterWrapper (WgbLogLevel, WgbTunnelEventType, WgbConfigurationError). */
#define LEVEL_ERROR 0
#define LEVEL_INFO 1
#define VERBOSITY_LEVEL 1
#define EVENT_CONNECTED 3
#define EVENT_DISCONNECTED 4
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INVALID_STATE 5023
#define CONFIG_INVALID_PRIVATE_KEY ((int)0xC0010001)
#define CONFIG_INVALID_PUBLIC_KEY ((int)0xC0010002)
#define CONFIG_MISSING_ADDRESS ((int)0xC0010003)
#define CONFIG_MISSING_ENDPOINT ((int)0xC0010004)

typedef struct { int32_t type; uint32_t status; } wgb_event;
typedef void (*log_printer)(const char *line);
typedef void (*event_logger)(wgb_event event);

typedef struct { const char *jc, *jmin, *jmax, *jd, *id, *ip, *ib, *s1, *s2, *s3, *s4, *h1, *h2, *h3, *h4; } wgb_amnesia;
typedef struct {
    const char *private_key, *address, *dns, *mtu, *listen_port, *script_timeout;
    const char *pre_up, *post_up, *pre_down, *post_down;
    wgb_amnesia amnesia;
} wgb_interface;
typedef struct { const char *public_key, *preshared_key, *allowed_ips, *endpoint; uint32_t keep_alive; } wgb_peer;
typedef struct { const char *proxy, *username, *password, *all_traffic; } wgb_socks5;
typedef struct { int32_t size; const char *allowed_apps, *ignored_ips, *disallowed_apps; wgb_socks5 socks5; } wgb_extra;
typedef struct { uint64_t tx_bytes, rx_bytes; float estimated_loss; int32_t estimated_rtt; } wgb_stats;

typedef struct {
    log_printer printer;
    event_logger events;
    int level, mode, created, active;
    char name[128];
} handle;

static int network_lock;
static int verbosity;
static int analytics;

static int fail(int code)
{
    errno = code;
    return 0;
}

static void log_line(handle *h, int level, const char *text)
{
    char line[1024];
    size_t n;
    if (h == NULL || h->printer == NULL || level > h->level)
        return;
    n = (verbosity & VERBOSITY_LEVEL)
        ? (size_t)snprintf(line, 512, "{\"level\":\"%s\",\"message\":\"", level == LEVEL_ERROR ? "error" : "info")
        : (size_t)snprintf(line, 512, "{\"message\":\"");
    for (; *text && n < sizeof line - 4; text++) {
        if (*text == '"' || *text == '\\')
            line[n++] = '\\';
        if ((unsigned char)*text >= ' ')
            line[n++] = *text;
    }
    strcpy(line + n, "\"}");
    h->printer(line);
}

static void raise_event(handle *h, int type)
{
    wgb_event event = { type, 0 };
    if (h->events != NULL)
        h->events(event);
}

/* A WireGuard key: 32 bytes in base64, that is 43 base64 characters and one '='. */
static int valid_key(const char *key)
{
    static const char alphabet[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    int i;
    if (key == NULL || strlen(key) != 44 || key[43] != '=')
        return 0;
    for (i = 0; i < 43; i++)
        if (strchr(alphabet, key[i]) == NULL)
            return 0;
    return 1;
}

static int empty(const char *s)
{
    return s == NULL || *s == '\0';
}

void *WgbGetHandleEx(log_printer printer, int level, event_logger events, int mode, int debug, int use_analytics)
{
    handle *h = calloc(1, sizeof *h);
    (void)debug;
    if (h == NULL)
        return NULL;
    h->printer = printer;
    h->events = events;
    h->level = level;
    h->mode = mode;
    analytics = use_analytics;
    return h;
}

int WgbReleaseHandle(handle *h)
{
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    free(h);
    return 1;
}

void WgbSetLogVerbosity(int flags)
{
    verbosity = flags;
}

int WgbSetLogLevel(handle *h, int level)
{
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    h->level = level;
    return 1;
}

int WgbSetGlobalOption(const char *name, const char *value)
{
    if (name == NULL || value == NULL || strcmp(name, "sentry") != 0)
        return fail(ERROR_INVALID_PARAMETER);
    analytics = strcmp(value, "on") == 0;
    return 1;
}

int WgbTunnelActive(handle *h)
{
    return h != NULL && h->active;
}

int WgbGetNetworkLockMode(handle *h)
{
    (void)h;
    return network_lock;
}

int WgbSetNetworkLockMode(handle *h, int mode)
{
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    network_lock = mode != 0;
    log_line(h, LEVEL_INFO, network_lock ? "network lock enabled" : "network lock disabled");
    return 1;
}

int WgbCreateTunnelEx(handle *h, const char *name, const wgb_interface *iface, const wgb_peer *peer, const wgb_extra *extra)
{
    char text[512];
    int error = 0;
    (void)extra;
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    if (!valid_key(iface->private_key))
        error = CONFIG_INVALID_PRIVATE_KEY;
    else if (!valid_key(peer->public_key))
        error = CONFIG_INVALID_PUBLIC_KEY;
    else if (empty(iface->address))
        error = CONFIG_MISSING_ADDRESS;
    else if (empty(peer->endpoint))
        error = CONFIG_MISSING_ENDPOINT;
    if (error != 0) {
        snprintf(text, sizeof text, "tunnel %s: invalid configuration 0x%08X", name ? name : "", (unsigned)error);
        log_line(h, LEVEL_ERROR, text);
        return fail(error);
    }
    snprintf(h->name, sizeof h->name, "%s", name ? name : "");
    h->created = 1;
    snprintf(text, sizeof text, "tunnel %s created: address %s, endpoint %s%s", h->name, iface->address,
             peer->endpoint, h->mode ? ", virtual adapter" : "");
    log_line(h, LEVEL_INFO, text);
    return 1;
}

int WgbStartTunnel(handle *h)
{
    char text[256];
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    if (!h->created)
        return fail(ERROR_INVALID_STATE);
    h->active = 1;
    snprintf(text, sizeof text, "tunnel %s running", h->name);
    log_line(h, LEVEL_INFO, text);
    raise_event(h, EVENT_CONNECTED);
    return 1;
}

int WgbStopTunnel(handle *h)
{
    char text[256];
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    if (!h->active)
        return 1;
    h->active = 0;
    snprintf(text, sizeof text, "tunnel %s stopped", h->name);
    log_line(h, LEVEL_INFO, text);
    raise_event(h, EVENT_DISCONNECTED);
    return 1;
}

/* Removes the tunnel; the network lock stays on only when asked to. */
int WgbDropTunnel(handle *h, int preserve_lock)
{
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    if (!h->created)
        return 1;
    h->created = h->active = 0;
    if (!preserve_lock)
        network_lock = 0;
    log_line(h, LEVEL_INFO, network_lock ? "tunnel dropped, network lock kept" : "tunnel dropped");
    return 1;
}

int WgbTunnelState(handle *h, wgb_stats *stats)
{
    memset(stats, 0, sizeof *stats);
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    return 1;
}

int WgbTunnelDropTcpSockets(handle *h)
{
    if (h == NULL)
        return fail(ERROR_INVALID_HANDLE);
    if (!h->active)
        return fail(ERROR_INVALID_STATE);
    log_line(h, LEVEL_INFO, "TCP sockets dropped");
    return 1;
}

int WgbResetNetworkLock(void)
{
    network_lock = 0;
    return 1;
}

int WgbIsNetworkLockActive(void)
{
    return network_lock;
}
