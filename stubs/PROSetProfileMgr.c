/* Stand-in for PROSetProfileMgr, the native half of Intel PROSet's SWIG module (its profile manager): the
 * CSharp_* entry points that IntelPROSetManager reaches, with SWIG's calling conventions (objects
 * arrive as pointers, strings as UTF-8, returned strings malloc'd). The preferred profiles are kept in
 * the state file of the simulated world (stubs/world.h), one line "proset.profile.N=fields" each, in
 * preference order. Not vendor code. */
#include "world.h"
#include "proset.h"

#define PM_SUCCESS 275095
#define PM_END (PM_SUCCESS + 1)       /* no further preferred profile */
#define PM_NOT_FOUND (PM_SUCCESS + 2)
#define PM_NOT_OPEN (PM_SUCCESS + 3)
#define PM_INVALID (PM_SUCCESS + 4)

typedef struct { int open, cursor; } CProfileMgr;
typedef struct { char name[256], ssid[33]; int auth, alg; } CPreferredProfile;

/* Field text in the state file: '%' and control characters as %XX. */
static char *esc(char *out, const char *in)
{
	char *o = out;
	for (; *in; in++)
		o += (unsigned char)*in < 0x20 || *in == '%' ? sprintf(o, "%%%02X", (unsigned char)*in) : (*o = *in, 1);
	*o = 0;
	return out;
}

static void store_put(int i, const INTEL_WLAN_PROFILE *p)
{
	char v[WORLD_MAX_VALUE * 4], a[800], b[120], c[200], d[200], e[200];
	snprintf(v, sizeof v, "%s\t%s\t%d\t%d\t%u\t%s\t%d\t%s\t%s\t%d", esc(a, p->szProfileName), esc(b, p->szESSID),
		p->eAuthMode, p->eAlgorithm, p->usKeyID, esc(c, p->szWep1), p->bDot1xEnabled, esc(d, p->szPsk),
		esc(e, p->szPskPassphrase), p->sPskUserAlgorithm);
	state_set(key_of(i), v);
}

/* Index of the stored profile named name, or -(count + 1) when there is none. */
static int store_find(const char *name)
{
	INTEL_WLAN_PROFILE p;
	int i;
	for (i = 0; store_get(i, &p); i++)
		if (name && strcmp(p.szProfileName, name) == 0)
			return i;
	return -(i + 1);
}

void *CSharp_new_CProfileMgr__SWIG_0(void) { return calloc(1, sizeof(CProfileMgr)); }
void CSharp_delete_CProfileMgr(CProfileMgr *m) { free(m); }

int CSharp_CProfileMgr_Open__SWIG_1(CProfileMgr *m)
{
	m->open = 1;
	m->cursor = 0;
	return PM_SUCCESS;
}

int CSharp_CProfileMgr_Close(CProfileMgr *m)
{
	if (!m->open)
		return PM_NOT_OPEN;
	m->open = 0;
	return PM_SUCCESS;
}

void CSharp_CProfileMgr_SetDefaults(CProfileMgr *m, INTEL_WLAN_PROFILE *p)
{
	if (!p)
		return;
	memset(p, 0, sizeof *p);
	p->eAuthMode = eOpen;
	p->eAlgorithm = eNoWep;
	p->usKeyID = 1;
	p->sPskUserAlgorithm = 1;
}

/* Stores p under its name: an existing profile keeps its place, a new one goes last. A PSK profile needs
 * a pass phrase of 8-63 characters or 64 hex digits, a WEP profile a key of its algorithm's length. */
int CSharp_CProfileMgr_Save__SWIG_1(CProfileMgr *m, INTEL_WLAN_PROFILE *p)
{
	size_t wep;
	int i;
	if (!p)
		return PM_INVALID;
	if (!m->open)
		return PM_NOT_OPEN;
	wep = strlen(p->szWep1);
	if (!*p->szProfileName || !*p->szESSID)
		return PM_INVALID;
	if ((p->eAuthMode == eWpa_Psk || p->eAuthMode == eRsn_Psk) && strlen(p->szPsk) != 64
	    && (strlen(p->szPskPassphrase) < 8 || strlen(p->szPskPassphrase) > 63))
		return PM_INVALID;
	if ((p->eAlgorithm == eWep40bit && wep != 5 && wep != 10) || (p->eAlgorithm == eWep104bit && wep != 13 && wep != 26))
		return PM_INVALID;
	i = store_find(p->szProfileName);
	store_put(i < 0 ? -i - 1 : i, p);
	return PM_SUCCESS;
}

int CSharp_CProfileMgr_Delete__SWIG_2(CProfileMgr *m, const char *name)
{
	INTEL_WLAN_PROFILE p;
	int i;
	if (!m->open)
		return PM_NOT_OPEN;
	if ((i = store_find(name)) < 0)
		return PM_NOT_FOUND;
	for (; store_get(i + 1, &p); i++)
		store_put(i, &p);
	state_set(key_of(i), NULL);
	return PM_SUCCESS;
}

static int preferred_at(CProfileMgr *m, CPreferredProfile *pp)
{
	INTEL_WLAN_PROFILE p;
	if (!pp)
		return PM_INVALID;
	if (!m->open)
		return PM_NOT_OPEN;
	if (!store_get(m->cursor, &p))
		return PM_END;
	snprintf(pp->name, sizeof pp->name, "%s", p.szProfileName);
	snprintf(pp->ssid, sizeof pp->ssid, "%s", p.szESSID);
	pp->auth = p.eAuthMode;
	pp->alg = p.eAlgorithm;
	return PM_SUCCESS;
}

int CSharp_CProfileMgr_GetFirstPreferredProfile__SWIG_1(CProfileMgr *m, CPreferredProfile *pp)
{
	m->cursor = 0;
	return preferred_at(m, pp);
}

int CSharp_CProfileMgr_GetNextPreferredProfile__SWIG_1(CProfileMgr *m, CPreferredProfile *pp)
{
	m->cursor++;
	return preferred_at(m, pp);
}

int CSharp_CProfileMgr_GetProfileToApply__SWIG_1(CProfileMgr *m, const char *name, INTEL_WLAN_PROFILE *p)
{
	int i;
	if (!p)
		return PM_INVALID;
	if (!m->open)
		return PM_NOT_OPEN;
	if ((i = store_find(name)) < 0)
		return PM_NOT_FOUND;
	store_get(i, p);
	return PM_SUCCESS;
}

void *CSharp_new_CPreferredProfile__SWIG_0(void) { return calloc(1, sizeof(CPreferredProfile)); }
void CSharp_delete_CPreferredProfile(CPreferredProfile *pp) { free(pp); }
char *CSharp_CPreferredProfile_Name__SWIG_1(CPreferredProfile *pp) { return strdup(pp->name); }
char *CSharp_CPreferredProfile_Ssid__SWIG_1(CPreferredProfile *pp) { return strdup(pp->ssid); }
int CSharp_CPreferredProfile_AuthMode__SWIG_1(CPreferredProfile *pp) { return pp->auth; }
int CSharp_CPreferredProfile_WepAlgorithm__SWIG_1(CPreferredProfile *pp) { return pp->alg; }

void *CSharp_new_INTEL_WLAN_PROFILE(void) { return calloc(1, sizeof(INTEL_WLAN_PROFILE)); }
void CSharp_delete_INTEL_WLAN_PROFILE(INTEL_WLAN_PROFILE *p) { free(p); }

/* Field accessors as SWIG makes them: char arrays copied and cut to size, NULL clears. */
#define STR_FIELD(f) \
	void CSharp_INTEL_WLAN_PROFILE_##f##_set(INTEL_WLAN_PROFILE *p, const char *v) { snprintf(p->f, sizeof p->f, "%s", v ? v : ""); } \
	char *CSharp_INTEL_WLAN_PROFILE_##f##_get(INTEL_WLAN_PROFILE *p) { return strdup(p->f); }
#define NUM_FIELD(t, f) \
	void CSharp_INTEL_WLAN_PROFILE_##f##_set(INTEL_WLAN_PROFILE *p, t v) { p->f = v; } \
	t CSharp_INTEL_WLAN_PROFILE_##f##_get(INTEL_WLAN_PROFILE *p) { return p->f; }
STR_FIELD(szProfileName)
STR_FIELD(szESSID)
STR_FIELD(szWep1)
STR_FIELD(szPsk)
STR_FIELD(szPskPassphrase)
NUM_FIELD(int, eAuthMode)
NUM_FIELD(int, eAlgorithm)
NUM_FIELD(unsigned short, usKeyID)
NUM_FIELD(int, bDot1xEnabled)
NUM_FIELD(int, sPskUserAlgorithm)
