/* Stand-in for WZC.dll, the native helper over the Windows Zero Configuration service (and its NDIS query)
 * that WindowsZeroConfigWrapper imports; built as libWZC.so. Not vendor code. The adapter is the
 * simulated one of world.h: the helper initialises and answers the NDIS query when [adapter] api is wzc or
 * ndis; the Zero Config service itself (connected network, lists, changes) answers only under wzc. The preferred list lives in the state file (wzc_preferred=entries separated by
 * ';', each "hex SSID,authentication mode,privacy,hex key"). Adding networks joins the first visible one
 * of them whose security and key fit the world; a disconnect moves on to the next such preferred network.
 * WPA keys are the PSK derived as 802.11i does (PBKDF2-HMAC-SHA1, 4096 rounds, SSID salt). */
#include <stdint.h>
#include <strings.h>
#include <stddef.h>
#include "world.h"

typedef struct { /* WindowsZeroConfigWrapper.Network: 56 bytes under Mono x64 */
	uint8_t *ssid; uint32_t ssidLength; uint8_t bssid[6]; int32_t auth, enc, rsnEnc;
	uint8_t *key; uint32_t keyLength; int32_t priority, rssi;
} wzc_network;

typedef struct { /* WindowsZeroConfigWrapper.LANConfig: 216 bytes */
	uint32_t length, controlFlags; uint8_t mac[6], reserved[2]; uint32_t ssidLength; uint8_t ssid[32];
	uint32_t privacy; int32_t rssi, networkTypeInUse; uint32_t configuration[8]; int32_t infrastructureMode;
	uint8_t supportedRates[8]; uint32_t keyIndex, keyLength; uint8_t keyMaterial[32]; uint32_t authMode;
	struct { uint32_t length; void *pointer; } userData; struct { uint32_t f[4]; void *p; } eapol;
	struct { uint32_t length; void *pointer; } networkData; uint32_t WPAMCastCipher, mediaType;
} lan_config;
_Static_assert(sizeof(wzc_network) == 56 && offsetof(wzc_network, rssi) == 48, "Network layout");
_Static_assert(sizeof(lan_config) == 216 && offsetof(lan_config, keyMaterial) == 116
	&& offsetof(lan_config, authMode) == 148, "LANConfig layout");

/* AuthenticationType and EncryptionType (privacy) numbers, as LANConfig carries them */
enum { AUTH_OPEN = 0, AUTH_WPA = 3, AUTH_WPAPSK = 4, AUTH_WPA2 = 6, AUTH_WPA2PSK = 7 };
enum { PRIV_WEP = 0, PRIV_NONE = 1, PRIV_TKIP = 4, PRIV_AES = 6 };

typedef struct { uint8_t ssid[33]; uint32_t len, auth, privacy, keylen; uint8_t key[32]; } pref;
#define MAX_PREFS 48

#define ROL(x, n) (((x) << (n)) | ((x) >> (32 - (n))))
static void sha1_block(uint32_t *h, const uint8_t *p)
{
	uint32_t w[80], a = h[0], b = h[1], c = h[2], d = h[3], e = h[4], f, k, t;
	int i;
	for (i = 0; i < 16; i++)
		w[i] = (uint32_t)p[4 * i] << 24 | p[4 * i + 1] << 16 | p[4 * i + 2] << 8 | p[4 * i + 3];
	for (; i < 80; i++)
		w[i] = ROL(w[i - 3] ^ w[i - 8] ^ w[i - 14] ^ w[i - 16], 1);
	for (i = 0; i < 80; i++) {
		if (i < 20)
			f = (b & c) | (~b & d), k = 0x5A827999;
		else if (i < 40)
			f = b ^ c ^ d, k = 0x6ED9EBA1;
		else if (i < 60)
			f = (b & c) | (b & d) | (c & d), k = 0x8F1BBCDC;
		else
			f = b ^ c ^ d, k = 0xCA62C1D6;
		t = ROL(a, 5) + f + e + k + w[i];
		e = d, d = c, c = ROL(b, 30), b = a, a = t;
	}
	h[0] += a, h[1] += b, h[2] += c, h[3] += d, h[4] += e;
}

static void sha1(const uint8_t *m, size_t n, uint8_t *out)
{
	uint32_t h[5] = { 0x67452301, 0xEFCDAB89, 0x98BADCFE, 0x10325476, 0xC3D2E1F0 };
	uint8_t t[128] = { 0 };
	size_t i, r = n % 64, tl = r < 56 ? 64 : 128;
	for (i = 0; i + 64 <= n; i += 64)
		sha1_block(h, m + i);
	memcpy(t, m + i, r);
	t[r] = 0x80;
	for (i = 0; i < 8; i++)
		t[tl - 1 - i] = (uint8_t)((uint64_t)n * 8 >> (8 * i));
	for (i = 0; i < tl; i += 64)
		sha1_block(h, t + i);
	for (i = 0; i < 20; i++)
		out[i] = (uint8_t)(h[i / 4] >> (24 - 8 * (i % 4)));
}

static void hmac_sha1(const uint8_t *k, size_t kn, const uint8_t *m, size_t mn, uint8_t *out)
{
	uint8_t kb[64] = { 0 }, buf[128], ih[20];
	int i;
	if (kn > 64)
		sha1(k, kn, kb);
	else
		memcpy(kb, k, kn);
	for (i = 0; i < 64; i++)
		buf[i] = kb[i] ^ 0x36;
	memcpy(buf + 64, m, mn);
	sha1(buf, 64 + mn, ih);
	for (i = 0; i < 64; i++)
		buf[i] = kb[i] ^ 0x5c;
	memcpy(buf + 64, ih, 20);
	sha1(buf, 84, out);
}

/* The 32-byte WPA key of a pass phrase: PBKDF2-HMAC-SHA1(pass, ssid, 4096). */
static void wpa_key(const char *pass, const uint8_t *ssid, size_t sl, uint8_t *out)
{
	uint8_t s[36], u[20], t[20];
	size_t pl = strlen(pass);
	int b, i, j;
	for (b = 1; b <= 2; b++) {
		memcpy(s, ssid, sl);
		s[sl] = s[sl + 1] = s[sl + 2] = 0, s[sl + 3] = (uint8_t)b;
		hmac_sha1((const uint8_t *)pass, pl, s, sl + 4, u);
		memcpy(t, u, 20);
		for (i = 1; i < 4096; i++) {
			hmac_sha1((const uint8_t *)pass, pl, u, 20, u);
			for (j = 0; j < 20; j++)
				t[j] ^= u[j];
		}
		memcpy(out + 20 * (b - 1), t, b == 1 ? 20 : 12);
	}
}

static int load_prefs(pref *p)
{
	char v[WORLD_MAX_VALUE * 8], *e, *save = NULL, hs[65], hk[65];
	int n = 0;
	unsigned i;
	if (!state_get("wzc_preferred", v, sizeof v))
		return 0;
	for (e = strtok_r(v, ";", &save); e && n < MAX_PREFS; e = strtok_r(NULL, ";", &save)) {
		memset(&p[n], 0, sizeof p[n]);
		hk[0] = 0;
		if (sscanf(e, "%64[0-9a-f],%u,%u,%64[0-9a-f]", hs, &p[n].auth, &p[n].privacy, hk) < 3)
			continue;
		p[n].len = strlen(hs) / 2, p[n].keylen = strlen(hk) / 2;
		for (i = 0; i < p[n].len; i++)
			sscanf(hs + 2 * i, "%2hhx", &p[n].ssid[i]);
		for (i = 0; i < p[n].keylen; i++)
			sscanf(hk + 2 * i, "%2hhx", &p[n].key[i]);
		n++;
	}
	return n;
}

static void save_prefs(const pref *p, int n)
{
	char v[WORLD_MAX_VALUE * 8], *o = v;
	int i;
	unsigned j;
	*o = 0;
	for (i = 0; i < n; i++) {
		o += sprintf(o, "%s", i ? ";" : "");
		for (j = 0; j < p[i].len; j++)
			o += sprintf(o, "%02x", p[i].ssid[j]);
		o += sprintf(o, ",%u,%u,", p[i].auth, p[i].privacy);
		for (j = 0; j < p[i].keylen; j++)
			o += sprintf(o, "%02x", p[i].key[j]);
	}
	state_set("wzc_preferred", v);
}

/* Whether the adapter can join the visible network that preferred entry p names. */
static int joinable(const pref *p)
{
	char sec[32], key[WORLD_MAX_VALUE] = "";
	uint8_t k[32];
	int i = world_find_network((const char *)p->ssid);
	if (i < 0)
		return 0;
	world_get_nth("network", i, "security", sec, sizeof sec);
	world_get_nth("network", i, "key", key, sizeof key);
	if (!strcmp(sec, "open"))
		return p->auth == AUTH_OPEN && p->privacy == PRIV_NONE;
	if (!strcmp(sec, "wep"))
		return p->auth == AUTH_OPEN && p->privacy == PRIV_WEP && p->keylen == strlen(key) && !memcmp(p->key, key, p->keylen);
	if (p->auth != (strcmp(sec, "wpa2psk") ? AUTH_WPAPSK : AUTH_WPA2PSK) || p->keylen != 32)
		return 0;
	wpa_key(key, p->ssid, p->len, k);
	return !memcmp(k, p->key, 32);
}

/* Joins the first joinable of the preferred entries from..to-1; 1 when one was joined. */
static int join_first(const pref *p, int from, int to)
{
	for (; from < to; from++)
		if (joinable(&p[from]))
			return world_join((const char *)p[from].ssid);
	return 0;
}

static int connected_is(const uint8_t *ssid, uint32_t len)
{
	char v[WORLD_MAX_VALUE];
	return state_get("connected", v, sizeof v) && strlen(v) == len && !memcmp(v, ssid, len);
}

static int find_pref(const pref *p, int n, const uint8_t *ssid, uint32_t len)
{
	int i;
	for (i = 0; i < n; i++)
		if (p[i].len == len && !memcmp(p[i].ssid, ssid, len))
			return i;
	return -1;
}

static uint8_t *copy_ssid(const void *ssid, uint32_t len)
{
	uint8_t *s = malloc(len ? len : 1);
	memcpy(s, ssid, len);
	return s;
}

/* The connected network's SSID (malloc'd) and BSSID on the interface named by guid ("{0...0}": any). */
static int helper_present(void)
{
	return world_api_is("wzc") || world_api_is("ndis");
}

static uint8_t *network_get(const uint16_t *guid, uint32_t *len, uint8_t *bssid)
{
	char g[64], ours[64], v[WORLD_MAX_VALUE];
	int i = world_connected();
	*len = 0;
	world_utf16_to_utf8(guid, g, sizeof g);
	if (i < 0 || (strcmp(g, "{00000000-0000-0000-0000-000000000000}") &&
		(!world_get("adapter", "guid", ours, sizeof ours) || strcasecmp(g, ours))))
		return NULL;
	world_get_nth("network", i, "ssid", v, sizeof v);
	*len = strlen(v);
	if (bssid)
		world_get_mac("network", i, "bssid", bssid);
	return copy_ssid(v, *len);
}

void *WzcInit(void)
{
	static int handle;
	return helper_present() ? &handle : NULL;
}

void WzcDeinit(void)
{
}

void FreeMemory(void *p)
{
	free(p);
}

uint8_t *WzcNetworkGet(const uint16_t *guid, uint32_t *len, uint8_t *bssid)
{
	*len = 0;
	return world_api_is("wzc") ? network_get(guid, len, bssid) : NULL;
}

uint8_t *NdisNetworkGet(const uint16_t *guid, uint32_t *len, uint8_t *bssid)
{
	*len = 0;
	return helper_present() ? network_get(guid, len, bssid) : NULL;
}

/* The visible networks: world security as authentication and cipher bits, signal 0-100 as -100..-50 dBm. */
wzc_network *WzcScanListGet(int32_t *count)
{
	int i, n = world_count("network");
	char v[WORLD_MAX_VALUE];
	wzc_network *l;
	*count = 0;
	if (!world_api_is("wzc"))
		return NULL;
	l = calloc(n ? n : 1, sizeof *l);
	for (i = 0; i < n; i++) {
		wzc_network *w = &l[i];
		world_get_nth("network", i, "ssid", v, sizeof v);
		w->ssidLength = strlen(v);
		w->ssid = copy_ssid(v, w->ssidLength);
		world_get_mac("network", i, "bssid", w->bssid);
		world_get_nth("network", i, "security", v, sizeof v);
		if (!strcmp(v, "wep"))
			w->enc = 1;
		else if (!strcmp(v, "wpapsk"))
			w->auth = 2, w->enc = 2;
		else if (!strcmp(v, "wpa2psk"))
			w->auth = 8, w->rsnEnc = 4;
		w->priority = i;
		w->rssi = world_get_int("network", i, "signal", 0) / 2 - 100;
	}
	*count = n;
	return l;
}

/* The preferred list in order; never NULL while the service runs, even when empty. */
wzc_network *WzcPreferredlistGet(int32_t *count)
{
	static const int32_t auth_bit[8] = { 0, 0, 0, 1, 2, 0, 4, 8 }, cipher_bit[8] = { 1, 0, 0, 0, 2, 0, 4, 5 };
	pref p[MAX_PREFS];
	int i, n = load_prefs(p);
	wzc_network *l;
	*count = 0;
	if (!world_api_is("wzc"))
		return NULL;
	l = calloc(n ? n : 1, sizeof *l);
	for (i = 0; i < n; i++) {
		l[i].ssid = copy_ssid(p[i].ssid, p[i].len);
		l[i].ssidLength = p[i].len;
		l[i].auth = auth_bit[p[i].auth & 7];
		*(p[i].auth >= AUTH_WPA2 ? &l[i].rsnEnc : &l[i].enc) = cipher_bit[p[i].privacy & 7];
		l[i].priority = i;
	}
	*count = n;
	return l;
}

/* Puts the WPA key derived from passphrase (NUL-ended) into the LANConfig. */
int WzcPasswordToKey(lan_config *c, const char *passphrase)
{
	if (!c || !passphrase || c->ssidLength > 32)
		return 0;
	wpa_key(passphrase, c->ssid, c->ssidLength, c->keyMaterial);
	c->keyLength = 32;
	return 1;
}

/* Puts the n configurations at the head of the preferred list, in their order, then joins the first
 * of them that is visible and whose security and key fit. */
int WzcNetworksAdd(const lan_config *c, uint32_t n)
{
	pref p[MAX_PREFS + 1], q;
	int i, k, count;
	if (!world_api_is("wzc") || (n && !c))
		return 0;
	count = load_prefs(p);
	for (i = 0; i < (int)n && i < MAX_PREFS; i++) {
		if (c[i].ssidLength > 32 || c[i].keyLength > 32)
			return 0;
		memset(&q, 0, sizeof q);
		memcpy(q.ssid, c[i].ssid, q.len = c[i].ssidLength);
		q.auth = c[i].authMode, q.privacy = c[i].privacy;
		memcpy(q.key, c[i].keyMaterial, q.keylen = c[i].keyLength);
		if ((k = find_pref(p, count, q.ssid, q.len)) >= 0)
			memmove(&p[k], &p[k + 1], (--count - k) * sizeof *p);
		memmove(&p[i + 1], &p[i], (count - i) * sizeof *p);
		p[i] = q;
		count += count < MAX_PREFS;
	}
	save_prefs(p, count);
	join_first(p, 0, i);
	return 1;
}

/* Removes n SSIDs (UnmanagedSSID: length, 32 bytes) from the preferred list; leaves a deleted network. */
int WzcNetworksDelete(const uint8_t *ssids, uint32_t n)
{
	pref p[MAX_PREFS];
	int count = load_prefs(p), k;
	uint32_t i, len;
	if (!world_api_is("wzc") || (n && !ssids))
		return 0;
	for (i = 0; i < n; i++) {
		memcpy(&len, ssids + 36 * i, 4);
		if (len > 32)
			return 0;
		if ((k = find_pref(p, count, ssids + 36 * i + 4, len)) >= 0)
			memmove(&p[k], &p[k + 1], (--count - k) * sizeof *p);
		if (connected_is(ssids + 36 * i + 4, len))
			world_leave();
	}
	save_prefs(p, count);
	return 1;
}

/* Leaves the network ssid if connected to it, then joins the next fitting preferred network after it. */
int WzcNetworkDisconnect(const uint8_t *ssid, uint32_t len)
{
	pref p[MAX_PREFS];
	int count, k;
	if (!world_api_is("wzc") || !ssid || !connected_is(ssid, len))
		return 0;
	world_leave();
	count = load_prefs(p);
	if ((k = find_pref(p, count, ssid, len)) >= 0)
		join_first(p, k + 1, count);
	return 1;
}
