/* Stand-in support: the Intel PROSet SDK's profile record INTEL_WLAN_PROFILE with the fields the client
 * uses, as the two PROSet stand-ins share it (PROSetProfileMgr.c fills it, IntelPROSetAPI.c applies it),
 * and the reader of the profile store that PROSetProfileMgr.c keeps (include world.h first). Not vendor code. Enum values as NormeroSupplicantManagement's INTEL_AUTHMODE, INTEL_ALGORITHM, INTEL_USER_ALGORITHM. */
#ifndef NORMERO_PROSET_H
#define NORMERO_PROSET_H
enum { eOpen = 1, eShared, eWpa, eWpa_Psk, eRsn, eRsn_Psk };
enum { eNoWep = 1, eWep40bit, eWep104bit, eCkip40bit, eCkip104bit, eTkip, eCcmp };

typedef struct {
	char szProfileName[256], szESSID[33];
	int eAuthMode, eAlgorithm;
	unsigned short usKeyID;
	char szWep1[64];
	int bDot1xEnabled;
	char szPsk[65], szPskPassphrase[64];
	int sPskUserAlgorithm;
} INTEL_WLAN_PROFILE;

static inline char *unesc(char *s)
{
	char *r = s, *w = s;
	unsigned c;
	for (; *r; w++)
		if (*r == '%' && sscanf(r + 1, "%2x", &c) == 1)
			*w = (char)c, r += 3;
		else
			*w = *r++;
	*w = 0;
	return s;
}

static inline char *key_of(int i)
{
	static char key[32];
	snprintf(key, sizeof key, "proset.profile.%d", i);
	return key;
}

/* Reads the ith stored profile into p (when p is not NULL); 1 when it exists. */
static inline int store_get(int i, INTEL_WLAN_PROFILE *p)
{
	char v[WORLD_MAX_VALUE * 4], *s = v, *f[10], none[10][1] = { "" };
	int n;
	if (!state_get(key_of(i), v, sizeof v))
		return 0;
	if (!p)
		return 1;
	for (n = 0; n < 10; n++)
		f[n] = unesc(s ? strsep(&s, "\t") : none[n]);
	memset(p, 0, sizeof *p);
	snprintf(p->szProfileName, sizeof p->szProfileName, "%s", f[0]);
	snprintf(p->szESSID, sizeof p->szESSID, "%s", f[1]);
	p->eAuthMode = atoi(f[2]);
	p->eAlgorithm = atoi(f[3]);
	p->usKeyID = (unsigned short)atoi(f[4]);
	snprintf(p->szWep1, sizeof p->szWep1, "%s", f[5]);
	p->bDot1xEnabled = atoi(f[6]);
	snprintf(p->szPsk, sizeof p->szPsk, "%s", f[7]);
	snprintf(p->szPskPassphrase, sizeof p->szPskPassphrase, "%s", f[8]);
	p->sPskUserAlgorithm = atoi(f[9]);
	return 1;
}
#endif
