/* Stand-in for the Intel PROSet wireless API library (IntelPROSetAPI) that IntelPROSetWrapper
 * imports: the adapter, its association, its cached scan list, applying a profile and leaving the network,
 * computed from the simulated world (stubs/world.h). Present only where the world's [adapter] api is
 * proset; its version is [adapter] proset_version ("major[.minor]"). The one adapter is PROSet-enabled,
 * named by [adapter] guid, its handle is [adapter] index. The applied profile's name is kept in the
 * state file as proset.current; leaving, or applying one that cannot associate, moves on to the next
 * preferred profile that fits a visible network. Every function returns 0 on success. Not vendor code. */
#include "world.h"
#include "proset.h"

#define ERR_NOT_PRESENT 1 /* no PROSet software for this adapter */
#define ERR_ADAPTER 2     /* unknown adapter handle */
#define ERR_PARAM 3

/* Layouts as IntelPROSetWrapper's structs. The lists live in library-owned buffers; each is built aside
 * and copied in, so a caller copying one on another thread never sees it half filled. */
typedef struct { unsigned hAdapter; char szAdapterName[256]; int bPROSetEnabled; } ADAPTER_ENTRY;
typedef struct { int count; ADAPTER_ENTRY adapter[8]; } ADAPTER_LIST;
typedef struct { int bAssociated; char szSsid[33]; unsigned char btApBssid[6]; } ASSOCIATION_INFO;
typedef struct { char szSsid[33]; unsigned char btBssid[6]; short sRssi; unsigned authLevel, unicast, multicast; } SCAN_ENTRY;
typedef struct { int count; SCAN_ENTRY network[64]; } SCAN_LIST;
enum { AUTH_WPAPSK = 0x04, AUTH_OPEN = 0x08, AUTH_RSNPSK = 0x40 };
enum { ENC_WEP40 = 0x01, ENC_TKIP = 0x02, ENC_CCMP = 0x08, ENC_WEP104 = 0x10 };

static unsigned adapter_handle(void) { return (unsigned)world_get_int("adapter", 0, "index", 1); }

#define CHECK(h) \
	if (!world_api_is("proset")) \
		return ERR_NOT_PRESENT; \
	if ((h) != adapter_handle()) \
		return ERR_ADAPTER;

static void network_security(int n, char *sec, size_t len, char *key, size_t keylen)
{
	snprintf(sec, len, "open");
	*key = 0;
	world_get_nth("network", n, "security", sec, len);
	world_get_nth("network", n, "key", key, keylen);
}

unsigned GetAPIVersion(unsigned *version)
{
	char v[64];
	unsigned major = 0, minor = 0;
	if (!world_api_is("proset") || !world_get("adapter", "proset_version", v, sizeof v))
		return ERR_NOT_PRESENT;
	sscanf(v, "%u.%u", &major, &minor);
	*version = major << 16 | (minor & 0xffff);
	return 0;
}

unsigned GetAdapterList(ADAPTER_LIST **list)
{
	static ADAPTER_LIST owned;
	ADAPTER_LIST l;
	if (!world_api_is("proset"))
		return ERR_NOT_PRESENT;
	memset(&l, 0, sizeof l);
	if (world_get("adapter", "guid", l.adapter[0].szAdapterName, sizeof l.adapter[0].szAdapterName)) {
		l.adapter[0].hAdapter = adapter_handle();
		l.adapter[0].bPROSetEnabled = 1;
		l.count = 1;
	}
	*list = memcpy(&owned, &l, sizeof l);
	return 0;
}

unsigned GetVersionInfo(unsigned h, char *driverVersion /* IntelVersionInfo: szDriverVersion[64] */)
{
	CHECK(h)
	memset(driverVersion, 0, 64);
	world_get("adapter", "proset_version", driverVersion, 64);
	return 0;
}

unsigned GetAssociationInfo(unsigned h, ASSOCIATION_INFO *info)
{
	int n;
	CHECK(h)
	memset(info, 0, sizeof *info);
	if ((n = world_connected()) >= 0) {
		info->bAssociated = 1;
		world_get_nth("network", n, "ssid", info->szSsid, sizeof info->szSsid);
		world_get_mac("network", n, "bssid", info->btApBssid);
	}
	return 0;
}

unsigned GetHwRadioState(unsigned h, int *on)
{
	CHECK(h)
	*on = 1;
	return 0;
}

/* The visible networks; signal 0-100 as -100..-50 dBm. */
unsigned GetCachedScanList(unsigned h, SCAN_LIST **list)
{
	static SCAN_LIST owned;
	SCAN_LIST l;
	char sec[32], key[WORLD_MAX_VALUE];
	int i, n = world_count("network");
	CHECK(h)
	memset(&l, 0, sizeof l);
	for (i = 0; i < n && i < 64; i++) {
		SCAN_ENTRY *e = &l.network[i];
		world_get_nth("network", i, "ssid", e->szSsid, sizeof e->szSsid);
		world_get_mac("network", i, "bssid", e->btBssid);
		e->sRssi = (short)(-100 + world_get_int("network", i, "signal", 0) / 2);
		network_security(i, sec, sizeof sec, key, sizeof key);
		e->authLevel = !strcmp(sec, "wpapsk") ? AUTH_WPAPSK : !strcmp(sec, "wpa2psk") ? AUTH_RSNPSK : AUTH_OPEN;
		e->unicast = e->multicast = !strcmp(sec, "wpapsk") ? ENC_TKIP : !strcmp(sec, "wpa2psk") ? ENC_CCMP
			: !strcmp(sec, "wep") ? (strlen(key) == 5 || strlen(key) == 10 ? ENC_WEP40 : ENC_WEP104) : 0;
	}
	l.count = i;
	*list = memcpy(&owned, &l, sizeof l);
	return 0;
}

unsigned GetCurrentProfile(unsigned h, char *profileName /* IntelWlanProfile: szProfileName[256] */)
{
	CHECK(h)
	memset(profileName, 0, 256);
	state_get("proset.current", profileName, 256);
	return 0;
}

/* The profile's credentials fit the visible network n. */
static int credentials_fit(int n, const INTEL_WLAN_PROFILE *p)
{
	char sec[32], key[WORLD_MAX_VALUE];
	network_security(n, sec, sizeof sec, key, sizeof key);
	if (!strcmp(sec, "wep"))
		return (p->eAlgorithm == eWep40bit || p->eAlgorithm == eWep104bit) && !strcmp(p->szWep1, key);
	if (!strcmp(sec, "wpapsk") || !strcmp(sec, "wpa2psk"))
		return p->eAuthMode == (sec[3] == '2' ? eRsn_Psk : eWpa_Psk)
			&& (!strcmp(p->szPskPassphrase, key) || !strcmp(p->szPsk, key));
	return p->eAuthMode == eOpen && p->eAlgorithm == eNoWep;
}

unsigned Disassociate(unsigned h);

/* Makes p the adapter's profile: it joins p's network when that is visible and p's credentials fit, and
 * otherwise gives way as Disassociate does. */
unsigned ApplyProfile(unsigned h, const INTEL_WLAN_PROFILE *p)
{
	int n;
	CHECK(h)
	if (!p)
		return ERR_PARAM;
	state_set("proset.current", p->szProfileName);
	n = world_find_network(p->szESSID);
	if (n >= 0 && credentials_fit(n, p))
		world_join(p->szESSID);
	else
		Disassociate(h);
	return 0;
}

/* Leaves the network; PROSet then applies the next preferred profile after the one left (never an earlier one,
 * so it does not go back to the network left) whose network is visible and whose credentials fit. */
unsigned Disassociate(unsigned h)
{
	INTEL_WLAN_PROFILE p;
	char left[256] = "";
	int i, n, after = 0;
	CHECK(h)
	state_get("proset.current", left, sizeof left);
	world_leave();
	state_set("proset.current", NULL);
	for (i = 0; store_get(i, &p); i++)
		if (!after)
			after = strcmp(p.szProfileName, left) == 0;
		else if ((n = world_find_network(p.szESSID)) >= 0 && credentials_fit(n, &p))
			return ApplyProfile(h, &p);
	return 0;
}
