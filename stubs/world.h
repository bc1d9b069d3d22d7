/* Stand-in support: reads the simulated world (stubs/world.ini) and its state file for the native
 * stand-ins of stubs/ (DSConnect, wlanapi, WZC, IpHlpApi, PROSet). Not vendor code.
 *
 * World file: path in $NORMERO_WORLD (default "world.ini" in the current folder), re-read on each call.
 * Lines "key=value" under "[section]" headers; '#' starts a comment line. Sections:
 *   [adapter]  guid, index, ip, mac, api (nativewifi | wzc | ndis | proset | none), proset_version
 *   [network]  one per visible network: ssid, bssid, signal (0-100), security (open | wep | wpapsk | wpa2psk),
 *              key (pass phrase), login (none | open | click | userpass | reject), user, password, message
 *   [service]  what the vendor's service answers: registration (complete | pending | error | fail),
 *              register_url ({uuid} is replaced), message, url_message, update_version, update_url,
 *              update_description, reregister (1: ask for a new key), profile (1), config_serial (N),
 *              templates (login templates text), corelog_max (bytes), upload_dir (where uploads go),
 *              internal (the engine's Internal answer)
 * State file: $NORMERO_STATE (default: the world path + ".state"), single-line "key=value" entries that the
 * stand-ins change (connected=SSID, loggedin=0|1, user/password stored by the connect engine,
 * message_shown/url_message_shown = the service text already delivered, proset.profile.N/proset.current =
 * the PROSet profile store and the profile applied, wzc_preferred = the Zero Config preferred list
 * (stubs/WZC.c), ...). */
#ifndef NORMERO_WORLD_H
#define NORMERO_WORLD_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define WORLD_MAX_VALUE 1024

static inline const char *world_path(void)
{
	const char *p = getenv("NORMERO_WORLD");
	return p && *p ? p : "world.ini";
}

static inline const char *world_state_path(void)
{
	static char buf[4096];
	const char *p = getenv("NORMERO_STATE");
	if (p && *p)
		return p;
	snprintf(buf, sizeof buf, "%s.state", world_path());
	return buf;
}

static inline void world_trim(char *s)
{
	size_t n = strlen(s);
	while (n && (s[n - 1] == '\n' || s[n - 1] == '\r' || s[n - 1] == ' ' || s[n - 1] == '\t'))
		s[--n] = 0;
}

/* Value of key in the nth section named section (n counts from 0); 1 when found. */
static inline int world_get_nth(const char *section, int nth, const char *key, char *out, size_t outlen)
{
	FILE *f = fopen(world_path(), "r");
	char line[WORLD_MAX_VALUE + 256];
	int seen = -1, in = 0, found = 0;
	if (!f)
		return 0;
	while (!found && fgets(line, sizeof line, f)) {
		char *p = line, *eq;
		world_trim(line);
		while (*p == ' ' || *p == '\t')
			p++;
		if (*p == '#' || *p == 0)
			continue;
		if (*p == '[') {
			char *e = strchr(p, ']');
			if (e)
				*e = 0;
			in = strcmp(p + 1, section) == 0 && ++seen == nth;
			continue;
		}
		if (!in || !(eq = strchr(p, '=')))
			continue;
		*eq = 0;
		world_trim(p);
		if (strcmp(p, key) == 0) {
			char *v = eq + 1;
			while (*v == ' ' || *v == '\t')
				v++;
			snprintf(out, outlen, "%s", v);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

static inline int world_get(const char *section, const char *key, char *out, size_t outlen)
{
	return world_get_nth(section, 0, key, out, outlen);
}

static inline int world_get_int(const char *section, int nth, const char *key, int dflt)
{
	char v[64];
	return world_get_nth(section, nth, key, v, sizeof v) ? atoi(v) : dflt;
}

/* The MAC address "00:1A:2B:00:00:01" of key in the nth section as six bytes, zeros where it does not parse;
 * 1 when all six parse. */
static inline int world_get_mac(const char *section, int nth, const char *key, unsigned char *out)
{
	char v[64] = "";
	memset(out, 0, 6);
	world_get_nth(section, nth, key, v, sizeof v);
	return sscanf(v, "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", &out[0], &out[1], &out[2], &out[3], &out[4], &out[5]) == 6;
}

/* Number of sections named section. */
static inline int world_count(const char *section)
{
	FILE *f = fopen(world_path(), "r");
	char line[WORLD_MAX_VALUE + 256], head[128];
	int n = 0;
	if (!f)
		return 0;
	snprintf(head, sizeof head, "[%s]", section);
	while (fgets(line, sizeof line, f)) {
		world_trim(line);
		if (strcmp(line, head) == 0)
			n++;
	}
	fclose(f);
	return n;
}

/* Index of the [network] whose ssid is ssid, or -1. */
static inline int world_find_network(const char *ssid)
{
	char v[WORLD_MAX_VALUE];
	int i, n = world_count("network");
	for (i = 0; i < n; i++)
		if (world_get_nth("network", i, "ssid", v, sizeof v) && strcmp(v, ssid) == 0)
			return i;
	return -1;
}

static inline int state_get(const char *key, char *out, size_t outlen)
{
	FILE *f = fopen(world_state_path(), "r");
	char line[WORLD_MAX_VALUE * 8];
	size_t klen = strlen(key);
	int found = 0;
	if (!f)
		return 0;
	while (fgets(line, sizeof line, f)) {
		world_trim(line);
		if (strncmp(line, key, klen) == 0 && line[klen] == '=') {
			snprintf(out, outlen, "%s", line + klen + 1);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

/* Sets key to value (NULL removes it); value must be one line. */
static inline void state_set(const char *key, const char *value)
{
	const char *path = world_state_path();
	char tmp[4200], line[WORLD_MAX_VALUE * 8];
	size_t klen = strlen(key);
	FILE *in = fopen(path, "r"), *out;
	snprintf(tmp, sizeof tmp, "%s.tmp", path);
	out = fopen(tmp, "w");
	if (!out) {
		if (in)
			fclose(in);
		return;
	}
	while (in && fgets(line, sizeof line, in)) {
		if (strncmp(line, key, klen) == 0 && line[klen] == '=')
			continue;
		fputs(line, out);
	}
	if (value)
		fprintf(out, "%s=%s\n", key, value);
	if (in)
		fclose(in);
	fclose(out);
	rename(tmp, path);
}

/* The world's wireless API (nativewifi, wzc, ndis, proset or none); 1 when it is api. */
static inline int world_api_is(const char *api)
{
	char v[64];
	return world_get("adapter", "api", v, sizeof v) && strcmp(v, api) == 0;
}

/* Joins a visible network: connected=ssid, logged out. 0 when ssid is not visible. */
static inline int world_join(const char *ssid)
{
	if (world_find_network(ssid) < 0)
		return 0;
	state_set("connected", ssid);
	state_set("loggedin", "0");
	return 1;
}

static inline void world_leave(void)
{
	state_set("connected", NULL);
	state_set("loggedin", "0");
}

/* Index of the connected [network], or -1. */
static inline int world_connected(void)
{
	char v[WORLD_MAX_VALUE];
	return state_get("connected", v, sizeof v) ? world_find_network(v) : -1;
}

/* UTF-16 (as Mono marshals Unicode strings) to UTF-8 for ASCII-range text; returns out. */
static inline char *world_utf16_to_utf8(const unsigned short *in, char *out, size_t outlen)
{
	size_t i = 0;
	for (; in && *in && i + 4 < outlen; in++) {
		unsigned c = *in;
		if (c < 0x80)
			out[i++] = (char)c;
		else if (c < 0x800) {
			out[i++] = (char)(0xC0 | (c >> 6));
			out[i++] = (char)(0x80 | (c & 0x3F));
		} else {
			out[i++] = (char)(0xE0 | (c >> 12));
			out[i++] = (char)(0x80 | ((c >> 6) & 0x3F));
			out[i++] = (char)(0x80 | (c & 0x3F));
		}
	}
	out[i] = 0;
	return out;
}
#endif
