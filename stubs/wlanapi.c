/* Stand-in for wlanapi.dll, the Windows Native Wifi API (the WLAN AutoConfig service), that
 * NativeWiFiWrapper imports; built as libwlanapi.so. Not vendor code. It runs the simulated adapter of
 * world.h: the service is there only when [adapter] api=nativewifi (WlanOpenHandle fails otherwise), with one
 * interface named by the adapter's guid. The scan (BSS list, available networks) is the world's [network]
 * entries with their signal and security. Stored profiles are the WLAN profile XML as set, kept in the state
 * file in preference order as wlan_profile0, wlan_profile1, ... (newlines and backslashes escaped). Setting a
 * profile while disconnected joins its network (world_join) when that network is visible and the profile's
 * authentication, encryption and key fit it, as automatic connection would; WlanDisconnect leaves and joins
 * the next stored profile after the one left that fits a visible network, as the service does.
 * Handles are 32-bit, as the caller keeps them. Structures are laid out as in wlanapi.h (x64). */
#include <stdint.h>
#include <strings.h>
#include <ctype.h>
#include "world.h"

#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_ALREADY_EXISTS 183
#define ERROR_SERVICE_NOT_ACTIVE 1062
#define ERROR_NOT_FOUND 1168
#define ERROR_BAD_PROFILE 1206
#define ERROR_INVALID_STATE 5023
#define REASON_UNKNOWN 0x10001
#define REASON_INVALID_PROFILE_SCHEMA 0x80001
#define REASON_INVALID_PROFILE_NAME 0x80003
#define MAX_PROFILES 32
#define PROFILE_MAX (WORLD_MAX_VALUE * 7)

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } guid_t;
typedef struct { uint32_t len; uint8_t ssid[32]; } dot11_ssid;
typedef struct { guid_t guid; uint16_t description[256]; uint32_t state; } interface_info;
typedef struct { uint16_t name[256]; uint32_t flags; } profile_info;
typedef struct {
	uint32_t state, mode; uint16_t profile[256];
	dot11_ssid ssid; uint32_t bss_type; uint8_t bssid[6]; uint32_t phy_type, phy_index, quality, rx, tx;
	int32_t security_enabled, onex_enabled; uint32_t auth, cipher;
} connection_attributes;
typedef struct {
	dot11_ssid ssid; uint32_t phy_id; uint8_t bssid[6]; uint32_t bss_type, phy_type; int32_t rssi;
	uint32_t link_quality; uint8_t in_reg_domain; uint16_t beacon_period; uint64_t timestamp, host_timestamp;
	uint16_t capability; uint32_t center_frequency, rate_count; uint16_t rates[126]; uint32_t ie_offset, ie_size;
} bss_entry;
typedef struct {
	uint16_t profile[256]; dot11_ssid ssid; uint32_t bss_type, bssids; int32_t connectable;
	uint32_t not_connectable_reason, phy_count, phy_types[8]; int32_t more_phy_types; uint32_t quality;
	int32_t security_enabled; uint32_t auth, cipher, flags, reserved;
} available_network;
_Static_assert(sizeof(interface_info) == 532 && sizeof(profile_info) == 516, "interface/profile info");
_Static_assert(sizeof(connection_attributes) == 604, "WLAN_CONNECTION_ATTRIBUTES");
_Static_assert(sizeof(bss_entry) == 360 && sizeof(available_network) == 628, "BSS entry / available network");

enum { AUTH_OPEN = 1, AUTH_WPAPSK = 4, AUTH_RSNAPSK = 7 };
enum { CIPHER_NONE = 0, CIPHER_TKIP = 2, CIPHER_CCMP = 4, CIPHER_WEP = 0x101 };
enum { STATE_CONNECTED = 1, STATE_DISCONNECTED = 4 };

typedef struct { char name[256], hex[80], auth[32], enc[32], key[256]; char *xml; } profile;

static uint32_t next_handle = 1;

static void utf8_to_utf16(const char *in, uint16_t *out, size_t outlen)
{
	const unsigned char *p = (const unsigned char *)in;
	size_t i = 0;
	while (*p && i + 1 < outlen) {
		unsigned c = *p++;
		if (c >= 0xE0 && p[0] && p[1])
			c = (c & 0x0F) << 12 | (p[0] & 0x3F) << 6 | (p[1] & 0x3F), p += 2;
		else if (c >= 0xC0 && p[0])
			c = (c & 0x1F) << 6 | (p[0] & 0x3F), p++;
		out[i++] = (uint16_t)c;
	}
	out[i] = 0;
}

static int parse_guid(const char *s, guid_t *g)
{
	unsigned v[11];
	int i;
	if (sscanf(s, "{%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x}", &v[0], &v[1], &v[2], &v[3], &v[4], &v[5], &v[6],
		   &v[7], &v[8], &v[9], &v[10]) != 11)
		return 0;
	g->d1 = v[0], g->d2 = (uint16_t)v[1], g->d3 = (uint16_t)v[2];
	for (i = 0; i < 8; i++)
		g->d4[i] = (uint8_t)v[3 + i];
	return 1;
}

/* 0 when the call may go on: valid handle, the service present, the guid the adapter's. */
static uint32_t check(uint32_t handle, const guid_t *guid)
{
	char v[WORLD_MAX_VALUE];
	guid_t g;
	if (!handle)
		return ERROR_INVALID_HANDLE;
	if (!world_api_is("nativewifi"))
		return ERROR_SERVICE_NOT_ACTIVE;
	if (guid && !(world_get("adapter", "guid", v, sizeof v) && parse_guid(v, &g) && memcmp(&g, guid, sizeof g) == 0))
		return ERROR_NOT_FOUND;
	return 0;
}

/* The visible network i: SSID, BSSID, signal, authentication and cipher from its security. */
static void network_info(int i, dot11_ssid *ssid, uint8_t *bssid, uint32_t *quality, uint32_t *auth, uint32_t *cipher)
{
	char v[WORLD_MAX_VALUE];
	int k;
	memset(ssid, 0, sizeof *ssid);
	if (world_get_nth("network", i, "ssid", v, sizeof v)) {
		ssid->len = (uint32_t)(strlen(v) > 32 ? 32 : strlen(v));
		memcpy(ssid->ssid, v, ssid->len);
	}
	world_get_mac("network", i, "bssid", bssid);
	k = world_get_int("network", i, "signal", 50);
	*quality = k < 0 ? 0 : k > 100 ? 100 : (uint32_t)k;
	*auth = AUTH_OPEN, *cipher = CIPHER_NONE;
	world_get_nth("network", i, "security", v, sizeof v) || (strcpy(v, "open"), 1);
	if (strcmp(v, "wep") == 0)
		*cipher = CIPHER_WEP;
	else if (strcmp(v, "wpapsk") == 0)
		*auth = AUTH_WPAPSK, *cipher = CIPHER_TKIP;
	else if (strcmp(v, "wpa2psk") == 0)
		*auth = AUTH_RSNAPSK, *cipher = CIPHER_CCMP;
}

/* Text of the first <tag> element at or after from, XML entities resolved; 1 when found. */
static int xml_text(const char *from, const char *tag, char *out, size_t outlen)
{
	char open[64], close[64];
	const char *s, *e;
	size_t i = 0;
	snprintf(open, sizeof open, "<%s>", tag);
	snprintf(close, sizeof close, "</%s>", tag);
	if (!from || !(s = strstr(from, open)) || !(e = strstr(s += strlen(open), close)))
		return 0;
	while (s < e && i + 1 < outlen) {
		static const char *ent[][2] = { { "&amp;", "&" }, { "&lt;", "<" }, { "&gt;", ">" }, { "&quot;", "\"" }, { "&apos;", "'" } };
		int k, done = 0;
		for (k = 0; k < 5 && !done; k++)
			if (strncmp(s, ent[k][0], strlen(ent[k][0])) == 0)
				out[i++] = ent[k][1][0], s += strlen(ent[k][0]), done = 1;
		if (!done)
			out[i++] = *s++;
	}
	out[i] = 0;
	while (i && isspace((unsigned char)out[i - 1]))
		out[--i] = 0;
	return 1;
}

/* Reads a profile document: its name, SSID (hex), authentication, encryption and key; 0 when it is not one. */
static int parse_profile(char *xml, profile *p)
{
	memset(p, 0, sizeof *p);
	p->xml = xml;
	if (!strstr(xml, "<WLANProfile") || !strstr(xml, "http://www.microsoft.com/networking/WLAN/profile/v1"))
		return 0;
	xml_text(xml, "keyMaterial", p->key, sizeof p->key);
	return xml_text(xml, "name", p->name, sizeof p->name) && xml_text(strstr(xml, "<SSIDConfig>"), "hex", p->hex, sizeof p->hex)
		&& xml_text(xml, "authentication", p->auth, sizeof p->auth) && xml_text(xml, "encryption", p->enc, sizeof p->enc);
}

static int load_profiles(profile *list)
{
	char key[32], *v, *o, *i;
	int n = 0;
	for (;; n++) {
		snprintf(key, sizeof key, "wlan_profile%d", n);
		v = malloc(PROFILE_MAX);
		if (n == MAX_PROFILES || !state_get(key, v, PROFILE_MAX)) {
			free(v);
			return n;
		}
		for (i = o = v; *i; i++, o++)
			*o = *i == '\\' && i[1] ? (*++i == 'n' ? '\n' : *i == 'r' ? '\r' : *i) : *i;
		*o = 0;
		parse_profile(v, &list[n]);
	}
}

/* The stored profiles into list once check() passes: their number, or minus check()'s error. */
static int check_load_profiles(uint32_t handle, const guid_t *guid, profile *list)
{
	uint32_t r = check(handle, guid);
	return r ? -(int)r : load_profiles(list);
}

/* Writes the list back in order and frees it; old holds how many were stored before. */
static void save_profiles(profile *list, int n, int old)
{
	char key[32], *v;
	int k;
	for (k = 0; k < n || k < old; k++) {
		snprintf(key, sizeof key, "wlan_profile%d", k);
		if (k >= n) {
			state_set(key, NULL);
			continue;
		}
		char *o = v = malloc(strlen(list[k].xml) * 2 + 1), *i;
		for (i = list[k].xml; *i; i++)
			if (*i == '\n' || *i == '\r' || *i == '\\')
				*o++ = '\\', *o++ = *i == '\n' ? 'n' : *i == '\r' ? 'r' : '\\';
			else
				*o++ = *i;
		*o = 0;
		state_set(key, v);
		free(v);
	}
	for (k = 0; k < n; k++)
		free(list[k].xml);
}

static void free_profiles(profile *list, int n)
{
	while (n--)
		free(list[n].xml);
}

static int find_profile(profile *list, int n, const uint16_t *name16)
{
	char name[1024];
	world_utf16_to_utf8(name16, name, sizeof name);
	while (n--)
		if (strcmp(list[n].name, name) == 0)
			return n;
	return -1;
}

/* The SSID of a profile as text (its hex form decoded). */
static void profile_ssid(const profile *p, char *out)
{
	size_t i, n = strlen(p->hex) / 2;
	unsigned b;
	for (i = 0; i < n && i < 32 && sscanf(p->hex + 2 * i, "%2x", &b) == 1; i++)
		out[i] = (char)b;
	out[i] = 0;
}

/* 1 when the profile's security and key let it join visible network i. */
static int profile_fits(const profile *p, int i)
{
	char key[WORLD_MAX_VALUE] = "", hex[2 * WORLD_MAX_VALUE + 1] = "";
	dot11_ssid s;
	uint8_t b[6];
	uint32_t q, auth, cipher;
	size_t k;
	network_info(i, &s, b, &q, &auth, &cipher);
	world_get_nth("network", i, "key", key, sizeof key);
	for (k = 0; key[k]; k++)
		sprintf(hex + 2 * k, "%02X", (unsigned char)key[k]);
	if (auth == AUTH_OPEN && cipher == CIPHER_NONE)
		return strcmp(p->auth, "open") == 0 && strcmp(p->enc, "none") == 0;
	if (cipher == CIPHER_WEP)
		return strcmp(p->enc, "WEP") == 0 && (strcmp(p->key, key) == 0 || strcasecmp(p->key, hex) == 0);
	return strcmp(p->auth, auth == AUTH_WPAPSK ? "WPAPSK" : "WPA2PSK") == 0
		&& strcmp(p->enc, cipher == CIPHER_TKIP ? "TKIP" : "AES") == 0 && strcmp(p->key, key) == 0;
}

/* A list buffer: header plus n entries, never fewer than one entry, as the callers read one. */
static uint8_t *list_alloc(size_t header, size_t entry, int n)
{
	return calloc(1, header + entry * (n > 0 ? n : 1));
}

uint32_t WlanOpenHandle(uint32_t version, void *reserved, uint32_t *negotiated, uint32_t *handle)
{
	if (!world_api_is("nativewifi"))
		return ERROR_SERVICE_NOT_ACTIVE;
	if (!negotiated || !handle)
		return ERROR_INVALID_PARAMETER;
	*negotiated = version < 2 ? version : 2;
	*handle = next_handle++;
	return 0;
}

void WlanFreeMemory(void *memory)
{
	free(memory);
}

uint32_t WlanEnumInterfaces(uint32_t handle, void *reserved, void **list)
{
	char v[WORLD_MAX_VALUE];
	uint32_t r = check(handle, NULL);
	interface_info *info;
	if (r)
		return r;
	uint8_t *buf = list_alloc(8, sizeof *info, 1);
	info = (interface_info *)(buf + 8);
	((uint32_t *)buf)[0] = world_get("adapter", "guid", v, sizeof v) && parse_guid(v, &info->guid);
	snprintf(v, sizeof v, "Wireless network adapter %d", world_get_int("adapter", 0, "index", 1));
	utf8_to_utf16(v, info->description, 256);
	info->state = world_connected() >= 0 ? STATE_CONNECTED : STATE_DISCONNECTED;
	*list = buf;
	return 0;
}

uint32_t WlanQueryInterface(uint32_t handle, const guid_t *guid, uint32_t opcode, void *reserved, uint32_t *size,
			    void **data, uint32_t *value_type)
{
	profile list[MAX_PROFILES];
	char ssid[33];
	uint32_t r = check(handle, guid);
	int i = world_connected(), n, k;
	connection_attributes *a;
	if (r)
		return r;
	if (opcode != 7)
		return ERROR_INVALID_PARAMETER;
	if (i < 0)
		return ERROR_INVALID_STATE;
	a = calloc(1, sizeof *a);
	a->state = STATE_CONNECTED;
	network_info(i, &a->ssid, a->bssid, &a->quality, &a->auth, &a->cipher);
	a->bss_type = 1, a->phy_type = 6, a->rx = a->tx = 54000;
	a->security_enabled = a->auth != AUTH_OPEN || a->cipher != CIPHER_NONE;
	n = load_profiles(list);
	for (k = 0; k < n; k++) {
		profile_ssid(&list[k], ssid);
		if (strlen(ssid) == a->ssid.len && memcmp(ssid, a->ssid.ssid, a->ssid.len) == 0) {
			utf8_to_utf16(list[k].name, a->profile, 256);
			break;
		}
	}
	free_profiles(list, n);
	*size = sizeof *a, *data = a;
	if (value_type)
		*value_type = 0;
	return 0;
}

uint32_t WlanGetNetworkBssList(uint32_t handle, const guid_t *guid, const dot11_ssid *ssid, uint32_t bss_type,
			       int32_t security_enabled, void *reserved, void **list)
{
	uint32_t r = check(handle, guid), auth, cipher, q;
	int n = world_count("network"), i, m = 0;
	if (r)
		return r;
	uint8_t *buf = list_alloc(8, sizeof(bss_entry), n);
	for (i = 0; i < n; i++) {
		bss_entry *e = (bss_entry *)(buf + 8) + m;
		network_info(i, &e->ssid, e->bssid, &q, &auth, &cipher);
		if ((ssid && (ssid->len != e->ssid.len || memcmp(ssid->ssid, e->ssid.ssid, ssid->len) != 0
			      || security_enabled != (auth != AUTH_OPEN || cipher != CIPHER_NONE))) || (bss_type != 1 && bss_type != 3)) {
			memset(e, 0, sizeof *e);
			continue;
		}
		e->bss_type = 1, e->phy_type = 6, e->link_quality = q, e->rssi = (int32_t)q / 2 - 100;
		e->in_reg_domain = 1, e->beacon_period = 100, e->center_frequency = 2437000;
		e->capability = 0x0001 | (auth != AUTH_OPEN || cipher != CIPHER_NONE ? 0x0010 : 0);
		e->rate_count = 4, e->rates[0] = 0x8002, e->rates[1] = 0x8004, e->rates[2] = 0x800B, e->rates[3] = 0x8016;
		e->ie_offset = sizeof *e;
		m++;
	}
	((uint32_t *)buf)[0] = (uint32_t)(8 + sizeof(bss_entry) * (m > 0 ? m : 1));
	((uint32_t *)buf)[1] = (uint32_t)m;
	*list = buf;
	return 0;
}

uint32_t WlanGetAvailableNetworkList(uint32_t handle, const guid_t *guid, uint32_t flags, void *reserved, void **list)
{
	profile profiles[MAX_PROFILES];
	char ssid[33];
	uint8_t bssid[6];
	uint32_t r = check(handle, guid);
	int n = world_count("network"), i, k, np, connected = world_connected();
	if (r)
		return r;
	uint8_t *buf = list_alloc(8, sizeof(available_network), n);
	((uint32_t *)buf)[0] = (uint32_t)n;
	np = load_profiles(profiles);
	for (i = 0; i < n; i++) {
		available_network *a = (available_network *)(buf + 8) + i;
		network_info(i, &a->ssid, bssid, &a->quality, &a->auth, &a->cipher);
		a->bss_type = 1, a->bssids = 1, a->connectable = 1, a->phy_count = 1, a->phy_types[0] = 6;
		a->security_enabled = a->auth != AUTH_OPEN || a->cipher != CIPHER_NONE;
		a->flags = i == connected ? 1 : 0;
		for (k = 0; k < np; k++) {
			profile_ssid(&profiles[k], ssid);
			if (strlen(ssid) == a->ssid.len && memcmp(ssid, a->ssid.ssid, a->ssid.len) == 0) {
				utf8_to_utf16(profiles[k].name, a->profile, 256);
				a->flags |= 2;
				break;
			}
		}
	}
	free_profiles(profiles, np);
	*list = buf;
	return 0;
}

uint32_t WlanGetProfileList(uint32_t handle, const guid_t *guid, void *reserved, void **list)
{
	profile profiles[MAX_PROFILES];
	int k, n = check_load_profiles(handle, guid, profiles);
	if (n < 0)
		return (uint32_t)-n;
	uint8_t *buf = list_alloc(8, sizeof(profile_info), n);
	((uint32_t *)buf)[0] = (uint32_t)n;
	for (k = 0; k < n; k++)
		utf8_to_utf16(profiles[k].name, ((profile_info *)(buf + 8))[k].name, 256);
	free_profiles(profiles, n);
	*list = buf;
	return 0;
}

uint32_t WlanGetProfile(uint32_t handle, const guid_t *guid, const uint16_t *name, void *reserved, uint16_t **xml,
			uint32_t *flags, uint32_t *access)
{
	profile profiles[MAX_PROFILES];
	uint32_t r = check(handle, guid);
	int n, k;
	if (r)
		return r;
	if (!name || !xml)
		return ERROR_INVALID_PARAMETER;
	n = load_profiles(profiles);
	if ((k = find_profile(profiles, n, name)) >= 0) {
		size_t len = strlen(profiles[k].xml) + 1;
		*xml = malloc(len * sizeof(uint16_t));
		utf8_to_utf16(profiles[k].xml, *xml, len);
		if (flags)
			*flags = 0;
		if (access)
			*access = 0x00020000 | 0x0001 | 0x0002 | 0x0004; /* read control, read, execute, write */
	}
	free_profiles(profiles, n);
	return k >= 0 ? 0 : ERROR_NOT_FOUND;
}

uint32_t WlanSetProfile(uint32_t handle, const guid_t *guid, uint32_t flags, const uint16_t *xml16, const uint16_t *security,
			int32_t overwrite, void *reserved, uint32_t *reason)
{
	profile profiles[MAX_PROFILES + 1], p;
	char ssid[33];
	uint32_t r = check(handle, guid);
	size_t len = 0;
	int n, k, i;
	if (r)
		return r;
	if (!xml16 || !reason)
		return ERROR_INVALID_PARAMETER;
	while (xml16[len])
		len++;
	char *xml = malloc(len * 3 + 1);
	world_utf16_to_utf8(xml16, xml, len * 3 + 1);
	*reason = 0;
	if (strlen(xml) >= PROFILE_MAX / 2 || !parse_profile(xml, &p) || strlen(p.hex) < 2 || strlen(p.hex) > 64) {
		*reason = REASON_INVALID_PROFILE_SCHEMA;
		free(xml);
		return ERROR_BAD_PROFILE;
	}
	n = load_profiles(profiles);
	for (k = 0; k < n && strcmp(profiles[k].name, p.name) != 0; k++)
		;
	if ((k < n && !overwrite) || (k == n && n == MAX_PROFILES)) {
		*reason = k < n ? REASON_INVALID_PROFILE_NAME : REASON_UNKNOWN;
		free_profiles(profiles, n);
		free(xml);
		return k < n ? ERROR_ALREADY_EXISTS : ERROR_NOT_ENOUGH_MEMORY;
	}
	if (k < n)
		free(profiles[k].xml);
	profiles[k] = p;
	save_profiles(profiles, k == n ? n + 1 : n, n);
	/* Automatic connection: a disconnected adapter joins the network the new profile fits. */
	profile_ssid(&p, ssid);
	if (world_connected() < 0 && (i = world_find_network(ssid)) >= 0 && profile_fits(&p, i))
		world_join(ssid);
	return 0;
}

uint32_t WlanSetProfilePosition(uint32_t handle, const guid_t *guid, const uint16_t *name, uint32_t position, void *reserved)
{
	profile profiles[MAX_PROFILES], p;
	int k, n = check_load_profiles(handle, guid, profiles);
	if (n < 0)
		return (uint32_t)-n;
	if ((k = find_profile(profiles, n, name)) < 0 || position >= (uint32_t)n) {
		free_profiles(profiles, n);
		return k < 0 ? ERROR_NOT_FOUND : ERROR_INVALID_PARAMETER;
	}
	p = profiles[k];
	memmove(&profiles[k], &profiles[k + 1], (size_t)(n - k - 1) * sizeof p);
	memmove(&profiles[position + 1], &profiles[position], (size_t)(n - 1 - (int)position) * sizeof p);
	profiles[position] = p;
	save_profiles(profiles, n, n);
	return 0;
}

uint32_t WlanDeleteProfile(uint32_t handle, const guid_t *guid, const uint16_t *name, void *reserved)
{
	profile profiles[MAX_PROFILES];
	int k, n = check_load_profiles(handle, guid, profiles);
	if (n < 0)
		return (uint32_t)-n;
	if ((k = find_profile(profiles, n, name)) < 0) {
		free_profiles(profiles, n);
		return ERROR_NOT_FOUND;
	}
	free(profiles[k].xml);
	memmove(&profiles[k], &profiles[k + 1], (size_t)(n - k - 1) * sizeof profiles[0]);
	save_profiles(profiles, n - 1, n);
	return 0;
}

/* Leaves the network; automatic connection then joins the next stored profile after the one left (never an
 * earlier one, so it does not rejoin the network the user left) whose network is visible and fits. */
uint32_t WlanDisconnect(uint32_t handle, const guid_t *guid, void *reserved)
{
	profile list[MAX_PROFILES];
	char left[WORLD_MAX_VALUE] = "", ssid[33];
	uint32_t r = check(handle, guid);
	int n, k, i, after = 0;
	if (r)
		return r;
	state_get("connected", left, sizeof left);
	world_leave();
	n = load_profiles(list);
	for (k = 0; k < n; k++) {
		profile_ssid(&list[k], ssid);
		if (!after)
			after = strcmp(ssid, left) == 0;
		else if ((i = world_find_network(ssid)) >= 0 && profile_fits(&list[k], i) && world_join(ssid))
			break;
	}
	free_profiles(list, n);
	return 0;
}

uint32_t WlanReasonCodeToString(uint32_t reason, uint32_t size, uint16_t *buffer, void *reserved)
{
	const char *text = reason == 0 ? "The operation was successful."
		: reason == REASON_INVALID_PROFILE_SCHEMA ? "The profile is not valid against the WLAN profile schema."
		: reason == REASON_INVALID_PROFILE_NAME ? "The profile name is already in use."
		: "The reason is unknown.";
	if (!buffer || !size)
		return ERROR_INVALID_PARAMETER;
	utf8_to_utf16(text, buffer, size);
	return 0;
}
