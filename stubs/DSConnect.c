/* Stand-in for DSConnect.dll, the vendor's closed native connect engine (hotspot web login and the
 * client of the vendor's service), built as libDSConnect.so. Not vendor code: every answer is computed
 * from the arguments, the handle and the simulated world/state files of world.h (see its top comment).
 * Strings the C# side frees are malloc'd; Signature is owned by the handle, Version is static. */
#define _GNU_SOURCE
#include "world.h"
#include <pthread.h>
#include <stdint.h>
#include <time.h>
#include <sys/stat.h>

enum { LOGOUT_OK = 0, OK = 50, OK_NOTICE = 51, OK_NOLOGIN = 52, OK_NOLOGIN_NOTICE = 53,
	LOGIN_FAILED = 100, NEED_USER = 103, NEED_PASS = 104, NEED_BOTH = 105,
	REG_COMPLETE = 150, REG_PENDING = 151, REG_ERROR = 152, REG_UNKNOWN = 153, ERR = 255 };
enum { N_REGISTER = 0x1, N_PROFILE = 0x2, N_MESSAGE = 0x4, N_SOFTWARE = 0x8, N_CORELOG = 0x20,
	N_CONFIG = 0x40, N_TEMPLATES = 0x800 };

typedef struct ds_network {
	unsigned char ssid[32]; int ssid_len; unsigned char bssid[16]; int rssi; int secure;
} ds_network;
typedef struct ds_location_log {
	float latitude, latitude_uncertainty, longitude, longitude_uncertainty, altitude, altitude_uncertainty;
	int timestamp; ds_network network; int scanlist_count; ds_network *scanlist;
} ds_location_log;

typedef struct handle {
	char name[64], uuid[64], key[256], locale[32], device[256], model[256], reg_name[64], reg_value[256];
	char *user, *pass;                 /* credentials for the next Login (NULL: the stored ones) */
	char signature[40];
	int registration, config_serial, key_rotated, profile_told;
	unsigned long templates_hash;
} handle;

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static char logdir[2048];

static uint64_t fnv(uint64_t h, const void *data, size_t n)
{
	const unsigned char *p = data;
	while (n--)
		h = (h ^ *p++) * 1099511628211ULL;
	return h;
}

static int b64_valid(const char *s)
{
	size_t n = s ? strlen(s) : 0;
	return n && n % 4 == 0 && strspn(s, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=") == n;
}

static char *b64(const unsigned char *in, size_t n)
{
	static const char t[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
	char *out = malloc(4 * ((n + 2) / 3) + 1), *o = out;
	size_t i;
	for (i = 0; i < n; i += 3) {
		unsigned v = in[i] << 16 | (i + 1 < n ? in[i + 1] << 8 : 0) | (i + 2 < n ? in[i + 2] : 0);
		*o++ = t[v >> 18 & 63]; *o++ = t[v >> 12 & 63];
		*o++ = i + 1 < n ? t[v >> 6 & 63] : '='; *o++ = i + 2 < n ? t[v & 63] : '=';
	}
	*o = 0;
	return out;
}

static void path_in_dir(char *out, size_t n, const char *file)
{
	snprintf(out, n, "%s/%s", *logdir ? logdir : ".", file);
}

static long file_size(const char *path)
{
	struct stat st;
	return stat(path, &st) == 0 ? (long)st.st_size : -1;
}

/* Copies (or moves) a file from the log directory to [service] upload_dir; 0 on success. */
static int upload(handle *h, const char *file, int move)
{
	char dir[WORLD_MAX_VALUE], src[2100], dst[WORLD_MAX_VALUE + 64], buf[4096];
	FILE *in, *out;
	size_t n;
	int rc = 1;
	pthread_mutex_lock(&lock);
	path_in_dir(src, sizeof src, file);
	if (h && world_get("service", "upload_dir", dir, sizeof dir) && *dir && file_size(src) > 0 && (in = fopen(src, "rb"))) {
		snprintf(dst, sizeof dst, "%s/%ld-%s", dir, (long)time(NULL), file);
		if ((out = fopen(dst, "wb"))) {
			while ((n = fread(buf, 1, sizeof buf, in)) > 0)
				fwrite(buf, 1, n, out);
			rc = fclose(out) != 0 || (move && remove(src) != 0);
		}
		fclose(in);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* ---- static entry points ---- */

void DSConnectCoreLogDir(const char *dir)
{
	pthread_mutex_lock(&lock);
	snprintf(logdir, sizeof logdir, "%s", dir ? dir : "");
	pthread_mutex_unlock(&lock);
}

/* UTF-16 in (surrogate pairs included), one UTF-8 line out to <dir>/core.log; before CoreLogDir to stderr. */
void DSConnectLogLF(const uint16_t *msg)
{
	char path[2100];
	size_t cap = 256, n = 0;
	char *line = malloc(cap);
	FILE *f;
	for (; msg && *msg; msg++) {
		uint32_t c = *msg;
		if (c >= 0xD800 && c < 0xDC00 && msg[1] >= 0xDC00 && msg[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++msg - 0xDC00);
		if (n + 5 >= cap)
			line = realloc(line, cap *= 2);
		if (c < 0x80)
			line[n++] = c;
		else if (c < 0x800) {
			line[n++] = 0xC0 | c >> 6; line[n++] = 0x80 | (c & 63);
		} else if (c < 0x10000) {
			line[n++] = 0xE0 | c >> 12; line[n++] = 0x80 | (c >> 6 & 63); line[n++] = 0x80 | (c & 63);
		} else {
			line[n++] = 0xF0 | c >> 18; line[n++] = 0x80 | (c >> 12 & 63);
			line[n++] = 0x80 | (c >> 6 & 63); line[n++] = 0x80 | (c & 63);
		}
	}
	line[n] = 0;
	pthread_mutex_lock(&lock);
	path_in_dir(path, sizeof path, "core.log");
	if ((f = *logdir ? fopen(path, "a") : stderr)) {
		fprintf(f, "%s\n", line);
		if (f != stderr)
			fclose(f);
	}
	pthread_mutex_unlock(&lock);
	free(line);
}

char *DSConnectKeygen(void)
{
	unsigned char key[32];
	FILE *f = fopen("/dev/urandom", "rb");
	if (!f || fread(key, 1, sizeof key, f) != sizeof key) {
		if (f)
			fclose(f);
		return NULL;
	}
	fclose(f);
	return b64(key, sizeof key);
}

/* A digest of the licence words and the machine's unique bytes, as 8-4-4-4-12 hex. */
char *DSConnectUUIDGen(const unsigned int *license, const unsigned char *unique, int unique_len)
{
	uint64_t a, b;
	char *out;
	if (!license || !unique || unique_len <= 0)
		return NULL;
	a = fnv(fnv(14695981039346656037ULL, license, 16), unique, unique_len);
	b = fnv(fnv(a ^ 0x9E3779B97F4A7C15ULL, unique, unique_len), license, 16);
	out = malloc(37);
	snprintf(out, 37, "%08x-%04x-%04x-%04x-%012llx", (unsigned)(a >> 32), (unsigned)(a >> 16 & 0xFFFF),
		(unsigned)(0x4000 | (a & 0x0FFF)), (unsigned)(0x8000 | (b >> 48 & 0x3FFF)),
		(unsigned long long)(b & 0xFFFFFFFFFFFFULL));
	return out;
}

const char *DSConnectVersion(void) { return "DSConnect stand-in 1.0"; }
int Internal(void) { return world_get_int("service", 0, "internal", 0); }
int DSDebugLevel(void) { return 0; }
/* Intel AppUp authorisation: always NOT_AUTHORIZED (6), the app is not paid for. */
int iap_auth(int debug, int robust, int retries) { return 6; }
void Free(void *p) { free(p); }
int StrLen(const char *s) { return s ? (int)strlen(s) : 0; }

/* ---- handle ---- */

static void sign(handle *h)
{
	uint64_t a = fnv(fnv(14695981039346656037ULL, h->uuid, strlen(h->uuid)), h->key, strlen(h->key));
	snprintf(h->signature, sizeof h->signature, "%016llx%016llx", (unsigned long long)a,
		(unsigned long long)fnv(a, h->key, strlen(h->key)));
}

static int config_serial(const char *config, int len)
{
	char buf[256];
	const char *s;
	if (!config || len <= 0)
		return 0;
	snprintf(buf, sizeof buf, "%.*s", len < 255 ? len : 255, config);
	return (s = strstr(buf, "serial=\"")) ? atoi(s + 8) : 0;
}

void *DSConnectInit(const char *name, const char *uuid, const char *key, const unsigned int *license,
	const char *config, int config_len)
{
	handle *h;
	if (!uuid || strlen(uuid) != 36 || uuid[8] != '-' || !b64_valid(key) || !license)
		return NULL;
	h = calloc(1, sizeof *h);
	snprintf(h->name, sizeof h->name, "%s", name ? name : "");
	snprintf(h->uuid, sizeof h->uuid, "%s", uuid);
	snprintf(h->key, sizeof h->key, "%s", key);
	h->config_serial = config_serial(config, config_len);
	h->registration = REG_UNKNOWN;
	sign(h);
	return h;
}

void DSConnectDeinit(handle *h)
{
	if (h) {
		free(h->user);
		free(h->pass);
		free(h);
	}
}

int DSConnectSetRegistration(handle *h, int state)
{
	if (!h || state < REG_COMPLETE || state > REG_UNKNOWN)
		return ERR;
	h->registration = state;
	return 0;
}

#define SETTER(fn, field) int fn(handle *h, const char *v) \
	{ if (!h) return ERR; snprintf(h->field, sizeof h->field, "%s", v ? v : ""); return 0; }
SETTER(DSConnectSetLocale, locale)
SETTER(DSConnectSetDevicename, device)
SETTER(DSConnectSetModel, model)

int DSConnectSetRegistrationElement(handle *h, const char *name, const char *value)
{
	if (!h || !name)
		return ERR;
	snprintf(h->reg_name, sizeof h->reg_name, "%s", name);
	snprintf(h->reg_value, sizeof h->reg_value, "%s", value ? value : "");
	return 0;
}

/* Credentials for the next Login; with store, also kept in the state file (user=, password=). */
int DSConnectSetCredential(handle *h, const char *user, const char *pass, int store)
{
	if (!h)
		return ERR;
	pthread_mutex_lock(&lock);
	free(h->user);
	free(h->pass);
	h->user = strdup(user ? user : "");
	h->pass = strdup(pass ? pass : "");
	if (store) {
		state_set("user", user);
		state_set("password", pass);
	}
	pthread_mutex_unlock(&lock);
	return 0;
}

/* ---- notifications ---- */

/* The [service] text under key that has not been delivered yet (state key <key>_shown), or NULL. */
static char *pending_text(const char *key)
{
	char v[WORLD_MAX_VALUE], shown[WORLD_MAX_VALUE], skey[64];
	snprintf(skey, sizeof skey, "%s_shown", key);
	if (!world_get("service", key, v, sizeof v) || !*v || (state_get(skey, shown, sizeof shown) && !strcmp(shown, v)))
		return NULL;
	return strdup(v);
}

static int notification_bits(handle *h)
{
	char v[WORLD_MAX_VALUE], path[2100];
	char *m = pending_text("url_message"), *t = m ? m : pending_text("message");
	long max = world_get_int("service", 0, "corelog_max", 0);
	int bits = t ? N_MESSAGE : 0;
	free(t);
	if (world_get_int("service", 0, "reregister", 0) && !h->key_rotated)
		bits |= N_REGISTER;
	if (world_get_int("service", 0, "profile", 0) && !h->profile_told)
		bits |= N_PROFILE;
	if (world_get("service", "update_version", v, sizeof v) && *v) /* at every check-in: after Later the program shows it as a menu item */
		bits |= N_SOFTWARE;
	path_in_dir(path, sizeof path, "core.log");
	if (max > 0 && file_size(path) >= max)
		bits |= N_CORELOG;
	if (world_get_int("service", 0, "config_serial", 0) != h->config_serial)
		bits |= N_CONFIG;
	if (world_get("service", "templates", v, sizeof v) && *v && fnv(14695981039346656037ULL, v, strlen(v)) != h->templates_hash)
		bits |= N_TEMPLATES;
	return bits;
}

int DSConnectNotifications(handle *h)
{
	int bits;
	if (!h)
		return -1;
	pthread_mutex_lock(&lock);
	bits = notification_bits(h);
	h->profile_told |= (bits & N_PROFILE) != 0;
	pthread_mutex_unlock(&lock);
	return bits;
}

static char *pop_text(handle *h, const char *key)
{
	char skey[64], *t;
	if (!h)
		return NULL;
	pthread_mutex_lock(&lock);
	if ((t = pending_text(key))) {
		snprintf(skey, sizeof skey, "%s_shown", key);
		state_set(skey, t);
	}
	pthread_mutex_unlock(&lock);
	return t;
}

char *DSConnectUrlMessage(handle *h) { return pop_text(h, "url_message"); }
char *DSConnectMessage(handle *h) { return pop_text(h, "message"); }

/* software/xml/1: <Software> with Version, URL, DescriptionURL from [service] update_*; config/xml/1:
 * <Config serial="N"/>; local-templates/xml/1: [service] templates. Each NUL-terminated inside *length. */
void *DSConnectGetData(handle *h, const char *name, int *length)
{
	char a[WORLD_MAX_VALUE], b[WORLD_MAX_VALUE], c[WORLD_MAX_VALUE], *out = NULL;
	if (length)
		*length = 0;
	if (!h || !name || !length)
		return NULL;
	pthread_mutex_lock(&lock);
	if (!strcmp(name, "software/xml/1") && world_get("service", "update_version", a, sizeof a) && *a &&
	    world_get("service", "update_url", b, sizeof b) && *b) {
		if (!world_get("service", "update_description", c, sizeof c))
			*c = 0;
		out = malloc(3 * WORLD_MAX_VALUE + 128);
		sprintf(out, "<Software><Version>%s</Version><URL>%s</URL>%s%s%s</Software>", a, b,
			*c ? "<DescriptionURL>" : "", c, *c ? "</DescriptionURL>" : "");
	} else if (!strcmp(name, "config/xml/1")) {
		out = malloc(64);
		sprintf(out, "<Config serial=\"%d\"/>", world_get_int("service", 0, "config_serial", 0));
	} else if (!strcmp(name, "local-templates/xml/1") && world_get("service", "templates", a, sizeof a) && *a)
		out = strdup(a);
	if (out)
		*length = strlen(out) + 1;
	pthread_mutex_unlock(&lock);
	return out;
}

int DSConnectPutData(handle *h, const void *data, int len, char **result)
{
	if (result)
		*result = NULL;
	return ERR;
}

int DSConnectUpdateConfig(handle *h, const char *data, int len)
{
	if (!h || !data)
		return ERR;
	h->config_serial = config_serial(data, len);
	return 0;
}

int DSConnectClearLocalTemplates(handle *h)
{
	if (!h)
		return ERR;
	h->templates_hash = 0;
	return 0;
}

int DSConnectUpdateLoginCache(handle *h, const char *templates)
{
	if (!h || !templates)
		return ERR;
	h->templates_hash = fnv(14695981039346656037ULL, templates, strlen(templates));
	return 0;
}

/* ---- login ---- */

/* The web login of the connected network (state connected=) by its [network] login rule:
 * none/open -> OkNoLogin, click -> Ok, userpass -> credentials checked against user/password (rejected
 * ones are forgotten, so the next Login asks for new ones), reject -> LoginFailed. Success with
 * notifications pending gives the Notice variant. */
int DSConnectLogin(handle *h, const unsigned char *ssid, int ssid_len, const char *bssid)
{
	char rule[32], su[256], sp[256], wu[256], wp[256], cur[WORLD_MAX_VALUE];
	const char *u, *p;
	int n, rc;
	if (!h)
		return ERR;
	pthread_mutex_lock(&lock);
	n = world_connected();
	if (n < 0 || (ssid && ssid_len > 0 && (!world_get_nth("network", n, "ssid", cur, sizeof cur) ||
	    strlen(cur) != (size_t)ssid_len || memcmp(cur, ssid, ssid_len)))) {
		pthread_mutex_unlock(&lock);
		return ERR;
	}
	if (!world_get_nth("network", n, "login", rule, sizeof rule))
		strcpy(rule, "none");
	u = h->user ? h->user : state_get("user", su, sizeof su) ? su : "";
	p = h->pass ? h->pass : state_get("password", sp, sizeof sp) ? sp : "";
	if (!strcmp(rule, "click"))
		rc = OK;
	else if (!strcmp(rule, "reject"))
		rc = LOGIN_FAILED;
	else if (!strcmp(rule, "userpass")) {
		if (!world_get_nth("network", n, "user", wu, sizeof wu))
			*wu = 0;
		if (!world_get_nth("network", n, "password", wp, sizeof wp))
			*wp = 0;
		rc = !*u && !*p ? NEED_BOTH : !*p ? NEED_PASS : !*u ? NEED_USER
			: strcmp(u, wu) || strcmp(p, wp) ? LOGIN_FAILED : OK;
		if (rc == LOGIN_FAILED) {
			free(h->user); free(h->pass); h->user = h->pass = NULL;
			state_set("user", NULL); state_set("password", NULL);
		}
	} else
		rc = OK_NOLOGIN;
	state_set("loggedin", rc == OK ? "1" : "0");
	if ((rc == OK || rc == OK_NOLOGIN) && notification_bits(h))
		rc++;
	pthread_mutex_unlock(&lock);
	return rc;
}

int DSConnectTestNetwork(handle *h, const unsigned char *ssid, int len, const char *bssid)
{
	char s[33];
	int rc;
	snprintf(s, sizeof s, "%.*s", len < 32 ? len : 32, ssid ? (const char *)ssid : "");
	pthread_mutex_lock(&lock);
	rc = !h || world_find_network(s) < 0 ? 20 : notification_bits(h) ? 11 : 10;
	pthread_mutex_unlock(&lock);
	return rc;
}

/* The [network] message of the connected hotspot, else a computed one. */
char *DSConnectHotspotMessage(handle *h)
{
	char v[WORLD_MAX_VALUE] = "", s[256];
	int n;
	if (!h)
		return NULL;
	pthread_mutex_lock(&lock);
	n = world_connected();
	if (n >= 0 && !world_get_nth("network", n, "message", v, sizeof v) && world_get_nth("network", n, "ssid", s, sizeof s))
		snprintf(v, sizeof v, "Login to %s rejected", s);
	pthread_mutex_unlock(&lock);
	return n >= 0 ? strdup(v) : NULL;
}

int DSConnectPostLogin(handle *h) { return h ? 0 : ERR; }

int DSConnectCanLogOut(handle *h)
{
	char v[16];
	int ok;
	pthread_mutex_lock(&lock);
	ok = h && world_connected() >= 0 && state_get("loggedin", v, sizeof v) && !strcmp(v, "1");
	pthread_mutex_unlock(&lock);
	return ok;
}

int DSConnectLogout(handle *h)
{
	int ok;
	pthread_mutex_lock(&lock);
	if ((ok = DSConnectCanLogOut(h)))
		state_set("loggedin", "0");
	pthread_mutex_unlock(&lock);
	return ok ? LOGOUT_OK : ERR;
}

/* ---- registration ---- */

/* [service] registration: complete | pending (URL: register_url with {uuid} replaced) | error | fail. */
int DSConnectRegisterUrl(handle *h, char **msg_out, char **url_out)
{
	char reg[32], tpl[WORLD_MAX_VALUE], url[WORLD_MAX_VALUE + 64], msg[512], *at;
	int rc;
	if (msg_out)
		*msg_out = NULL;
	if (url_out)
		*url_out = NULL;
	if (!h || !msg_out || !url_out)
		return ERR;
	if (!world_get("service", "registration", reg, sizeof reg))
		strcpy(reg, "complete");
	rc = !strcmp(reg, "complete") ? REG_COMPLETE : !strcmp(reg, "pending") ? REG_PENDING
		: !strcmp(reg, "error") ? REG_ERROR : ERR;
	snprintf(msg, sizeof msg, "Device %s (%s) registration %s.", h->device, h->uuid, reg);
	*msg_out = strdup(msg);
	if (rc == REG_PENDING && world_get("service", "register_url", tpl, sizeof tpl) && *tpl) {
		if ((at = strstr(tpl, "{uuid}"))) {
			*at = 0;
			snprintf(url, sizeof url, "%s%s%s", tpl, h->uuid, at + 6);
		} else
			snprintf(url, sizeof url, "%s", tpl);
		*url_out = strdup(url);
	}
	return rc;
}

int DSConnectUpdateKey(handle *h, const char *key)
{
	if (!h || !b64_valid(key))
		return ERR;
	pthread_mutex_lock(&lock);
	snprintf(h->key, sizeof h->key, "%s", key);
	h->key_rotated = 1;
	sign(h);
	pthread_mutex_unlock(&lock);
	return 0;
}

char *DSConnectSignature(handle *h) { return h ? h->signature : NULL; }

/* ---- core log and location log ---- */

int DSConnectCoreLogUpload(handle *h) { return upload(h, "core.log", 0); }

int DSConnectCoreLogClear(handle *h)
{
	char path[2100];
	FILE *f;
	pthread_mutex_lock(&lock);
	path_in_dir(path, sizeof path, "core.log");
	if (*logdir && (f = fopen(path, "w")))
		fclose(f);
	pthread_mutex_unlock(&lock);
	return 0;
}

static void put_network(FILE *f, const ds_network *n)
{
	int i, len = n->ssid_len < 0 ? 0 : n->ssid_len > 32 ? 32 : n->ssid_len;
	fprintf(f, "\"%.*s\" ", len, (const char *)n->ssid);
	for (i = 0; i < 6; i++)
		fprintf(f, "%02X", n->bssid[i]);
	fprintf(f, " rssi=%d secure=%d", n->rssi, n->secure);
}

/* One line per record in <dir>/location.log: time, position, the network, then the scan list. */
int DSConnectLocationLog(handle *h, const ds_location_log *log)
{
	char path[2100];
	FILE *f;
	int i;
	if (!h || !log || log->scanlist_count < 0 || (log->scanlist_count > 0 && !log->scanlist))
		return 1;
	pthread_mutex_lock(&lock);
	path_in_dir(path, sizeof path, "location.log");
	if ((f = fopen(path, "a"))) {
		fprintf(f, "%d %g,%g,%g network=", log->timestamp, log->latitude, log->longitude, log->altitude);
		put_network(f, &log->network);
		fprintf(f, " scan=%d", log->scanlist_count);
		for (i = 0; i < log->scanlist_count; i++) {
			fputs(i ? "; " : " ", f);
			put_network(f, &log->scanlist[i]);
		}
		fputc('\n', f);
		fclose(f);
	}
	pthread_mutex_unlock(&lock);
	return f ? 0 : 1;
}

int DSConnectLocationLogUpload(handle *h) { return upload(h, "location.log", 1); }
