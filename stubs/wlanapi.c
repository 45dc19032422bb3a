/* Stand-in for Windows' wlanapi.dll: the hosted network. Its settings and state live in the
   process and are written to $STUB_DIR/hostednetwork at each change; the connected stations
   are read from $STUB_DIR/stations ("aa:bb:cc:dd:ee:ff [address]" lines) at each query. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define INVALID_HANDLE 6
#define INVALID_PARAMETER 87
#define INVALID_STATE 5039

static int allowed, active;
static unsigned int maxpeers;
static char ssid[33], key[65];
static int client;                      /* its address is the client handle */

static void path(char *buf, const char *name)
{
    const char *dir = getenv("STUB_DIR");
    if (!dir || !*dir) dir = "/tmp/hotspot-stubs";
    mkdir(dir, 0755);
    snprintf(buf, 4096, "%s/%s", dir, name);
}

static void save(void)
{
    char p[4096];
    FILE *f;
    path(p, "hostednetwork");
    if (!(f = fopen(p, "w"))) return;
    fprintf(f, "mode=%s\nssid=%s\nmaxpeers=%u\nkey=%s\nstate=%s\n", allowed ? "allowed" : "disallowed",
            ssid, maxpeers, key, active ? "active" : "idle");
    fclose(f);
}

unsigned int WlanOpenHandle(unsigned int version, void *r, unsigned int *negotiated, void **h)
{
    if (!negotiated || !h) return INVALID_PARAMETER;
    *negotiated = 2;
    *h = &client;
    return 0;
}

unsigned int WlanHostedNetworkSetProperty(void *h, int op, unsigned int size, void *data, int *reason, void *r)
{
    int len;
    if (reason) *reason = 0;
    if (!h) return INVALID_HANDLE;
    if (op == 0 && data && size >= 40 && (len = *(int *)data) >= 0 && len <= 32) {
        memcpy(ssid, (char *)data + 4, len);
        ssid[len] = 0;
        maxpeers = *(unsigned int *)((char *)data + 36);
    } else if (op == 3 && data && size >= 4) {
        allowed = *(int *)data != 0;
        if (!allowed) active = 0;
    } else
        return INVALID_PARAMETER;
    save();
    return 0;
}

unsigned int WlanHostedNetworkSetSecondaryKey(void *h, unsigned int len, const unsigned char *k,
                                              int passphrase, int persistent, int *reason, void *r)
{
    if (reason) *reason = 0;
    if (!h) return INVALID_HANDLE;
    if (!k || len < 1 || len > sizeof key) return INVALID_PARAMETER;
    memcpy(key, k, len - 1);
    key[len - 1] = 0;
    save();
    return 0;
}

static unsigned int start(void *h, int *reason, int on)
{
    if (reason) *reason = 0;
    if (!h) return INVALID_HANDLE;
    if (on && !allowed) return INVALID_STATE;
    active = on;
    save();
    return 0;
}

unsigned int WlanHostedNetworkForceStart(void *h, int *reason, void *r) { return start(h, reason, 1); }
unsigned int WlanHostedNetworkForceStop(void *h, int *reason, void *r) { return start(h, reason, 0); }
unsigned int WlanHostedNetworkStartUsing(void *h, int *reason, void *r) { return start(h, reason, 1); }
unsigned int WlanHostedNetworkStopUsing(void *h, int *reason, void *r) { return start(h, reason, 0); }

unsigned int WlanHostedNetworkQueryStatus(void *h, void **status, void *r)
{
    static const unsigned char guid[16] = "hosted-network-1";
    static const unsigned char bssid[6] = { 0x02, 0x48, 0x4e, 0x00, 0x00, 0x01 };
    char p[4096], line[256];
    unsigned int n = 0, m[6];
    unsigned char *s, *t;
    FILE *f = 0;
    int i;
    if (!h) return INVALID_HANDLE;
    if (!status) return INVALID_PARAMETER;
    if (!(s = calloc(1, 40))) return 8;     /* ERROR_NOT_ENOUGH_MEMORY */
    *(int *)s = active ? 2 : allowed ? 1 : 0;
    memcpy(s + 4, guid, 16);
    if (active) {
        memcpy(s + 20, bssid, 6);
        *(int *)(s + 28) = 7;                  /* dot11_phy_type_ht */
        *(unsigned int *)(s + 32) = 2437000;   /* channel 6, in kHz */
        path(p, "stations");
        f = fopen(p, "r");
    }
    while (f && n < maxpeers && fgets(line, sizeof line, f)) {
        if (sscanf(line, "%2x:%2x:%2x:%2x:%2x:%2x", m, m + 1, m + 2, m + 3, m + 4, m + 5) != 6) continue;
        if (!(t = realloc(s, 40 + 12 * (n + 1)))) break;
        s = t;
        t = s + 40 + 12 * n++;
        for (i = 0; i < 6; i++) t[i] = m[i];
        t[6] = t[7] = 0;
        *(int *)(t + 8) = 1;                   /* authenticated */
    }
    if (f) fclose(f);
    *(unsigned int *)(s + 36) = n;
    *status = s;
    return 0;
}

void WlanFreeMemory(void *p) { free(p); }
