/*
 * Stand-in for VALROTOR_LicenseCheck_Core, VALROTOR's native core over the
 * FlexNet licensing client, which cannot be had here: the VALROTOR_* exports
 * that the C# library calls. It stands for a licence server that never grants:
 * it reads the licence text it is handed, finds the product's FEATURE or
 * INCREMENT line and refuses every checkout with the FlexNet code that line
 * earns, FlexNet_BadCode at best, since it holds no vendor keys to verify a
 * signature. Its getters describe the line it matched.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

enum {
    FlexNet_NoError = 0,
    FlexNet_NoConfFile = -1,
    FlexNet_NoFeature = -5,
    FlexNet_BadCode = -8,
    FlexNet_LongGone = -10,
    FlexNet_OldVersion = -21
};

/* LicenseType values of the C# library */
enum { LicenseNone = -1, UnservedCertificate = 2, ServedCertificate = 4 };

#define MAX_TOKENS 64

static char s_report[1024];
static char s_version[128];
static char s_expiration[16];
static char s_info[512];
static short s_hostidType = -1;
static int s_numLic = -1;
static int s_source = LicenseNone;
static char *s_debugPath;

static char *read_licence(const char *serverPath)
{
    if (serverPath == NULL || *serverPath == '\0')
        return NULL;
    if (strncmp(serverPath, "START_LICENSE", 13) == 0)
        return strdup(serverPath);

    FILE *file = fopen(serverPath, "r");
    if (file == NULL)
        return NULL;
    size_t size = 0, used = 0, got;
    char *text = NULL;
    do {
        size += 4096;
        text = realloc(text, size + 1);
        got = fread(text + used, 1, size - used, file);
        used += got;
    } while (used == size);
    fclose(file);
    text[used] = '\0';
    return text;
}

/* Splits a licence line in place on blanks; a double-quoted part keeps its blanks, without the quotes. */
static int tokenize(char *line, char **tokens)
{
    int count = 0;
    char *in = line;
    while (count < MAX_TOKENS) {
        while (*in == ' ' || *in == '\t' || *in == '\r')
            in++;
        if (*in == '\0')
            break;
        char *out = in;
        tokens[count++] = out;
        int quoted = 0;
        while (*in != '\0' && (quoted || (*in != ' ' && *in != '\t' && *in != '\r'))) {
            if (*in == '"')
                quoted = !quoted;
            else
                *out++ = *in;
            in++;
        }
        if (*in != '\0')
            in++;
        *out = '\0';
    }
    return count;
}

static const char *keyword(char **tokens, int count, const char *key)
{
    size_t length = strlen(key);
    for (int i = 6; i < count; i++)
        if (strncasecmp(tokens[i], key, length) == 0 && tokens[i][length] == '=')
            return tokens[i] + length + 1;
    return NULL;
}

/* dd-mmm-yyyy into year, month and day; 0 when it is no such date */
static int parse_date(const char *text, int *year, int *month, int *day)
{
    static const char *months[] = { "jan", "feb", "mar", "apr", "may", "jun",
                                    "jul", "aug", "sep", "oct", "nov", "dec" };
    char name[4];
    if (sscanf(text, "%d-%3[A-Za-z]-%d", day, name, year) != 3)
        return 0;
    for (*month = 1; *month <= 12; (*month)++)
        if (strcasecmp(name, months[*month - 1]) == 0)
            return 1;
    return 0;
}

/* Part by part, missing parts as 0: "3.0" matches "3.0.0" but not "3.1.0". */
static int same_version(const char *a, const char *b)
{
    while (*a != '\0' || *b != '\0') {
        char *endA, *endB;
        long partA = strtol(a, &endA, 10), partB = strtol(b, &endB, 10);
        if (partA != partB)
            return 0;
        a = *endA == '.' ? endA + 1 : endA;
        b = *endB == '.' ? endB + 1 : endB;
        if (a == endA && b == endB && (*a != '\0' || *b != '\0'))
            return strcmp(a, b) == 0;
    }
    return 1;
}

static short hostid_type(const char *hostid)
{
    if (hostid == NULL)
        return -1;
    if (strcasecmp(hostid, "DEMO") == 0)
        return 13;
    if (strcasecmp(hostid, "ANY") == 0)
        return 3;
    if (strncasecmp(hostid, "HOSTNAME=", 9) == 0)
        return 6;
    if (strncasecmp(hostid, "USER=", 5) == 0)
        return 4;
    if (*hostid != '\0' && hostid[strspn(hostid, "0123456789abcdefABCDEF")] == '\0')
        return 2;
    return -1;
}

static void write_report(const char *productName, const char *serverPath, int code, const char *reason)
{
    const char *from = serverPath == NULL ? "no licence" :
                       strncmp(serverPath, "START_LICENSE", 13) == 0 ? "the internal licence string" : serverPath;
    snprintf(s_report, sizeof s_report, "Feature %s from %s: refused (%d), %s",
             productName ? productName : "", from, code, reason);
    if (s_debugPath != NULL) {
        FILE *log = fopen(s_debugPath, "a");
        if (log != NULL) {
            fprintf(log, "%s\n", s_report);
            fclose(log);
        }
    }
}

static int checkout(const char *productName, const char *version, const char *serverPath)
{
    char reason[256];
    s_version[0] = s_expiration[0] = s_info[0] = '\0';
    s_hostidType = -1;
    s_numLic = -1;
    s_source = LicenseNone;

    char *text = read_licence(serverPath);
    if (text == NULL) {
        write_report(productName, serverPath, FlexNet_NoConfFile, "no licence file could be read");
        return FlexNet_NoConfFile;
    }

    char *tokens[MAX_TOKENS], *chosen[MAX_TOKENS];
    int chosenCount = 0, served = 0, year = 0, month = 0, day = 0;
    for (char *line = strtok(text, "\n"); line != NULL; line = strtok(NULL, "\n")) {
        int count = tokenize(line, tokens);
        if (count > 0 && strcmp(tokens[0], "SERVER") == 0)
            served = 1;
        if (count < 6 || (strcmp(tokens[0], "FEATURE") != 0 && strcmp(tokens[0], "INCREMENT") != 0) ||
            productName == NULL || strcmp(tokens[1], productName) != 0)
            continue;
        int y = 0, m = 0, d = 0;
        if (strcasecmp(tokens[4], "permanent") != 0 && !parse_date(tokens[4], &y, &m, &d))
            continue;
        /* the first line of the product, unless a later one is for the version asked */
        if (chosenCount == 0 || (version != NULL && !same_version(chosen[3], version) && same_version(tokens[3], version))) {
            memcpy(chosen, tokens, sizeof tokens);
            chosenCount = count;
            year = y, month = m, day = d;
        }
    }

    int code;
    if (chosenCount == 0) {
        code = FlexNet_NoFeature;
        snprintf(reason, sizeof reason, "no FEATURE or INCREMENT line for it");
    } else {
        const char *info = keyword(chosen, chosenCount, "INFO");
        snprintf(s_version, sizeof s_version, "%s", chosen[3]);
        snprintf(s_info, sizeof s_info, "%s", info ? info : "");
        if (year != 0)
            snprintf(s_expiration, sizeof s_expiration, "%04d-%02d-%02d", year, month, day);
        s_hostidType = hostid_type(keyword(chosen, chosenCount, "HOSTID"));
        s_numLic = strcasecmp(chosen[5], "uncounted") == 0 ? 0 : atoi(chosen[5]);
        s_source = served ? ServedCertificate : UnservedCertificate;

        time_t now = time(NULL);
        struct tm *today = localtime(&now);
        int expired = year != 0 &&
            year * 10000 + month * 100 + day < (today->tm_year + 1900) * 10000 + (today->tm_mon + 1) * 100 + today->tm_mday;
        if (expired) {
            code = FlexNet_LongGone;
            snprintf(reason, sizeof reason, "the licence expired on %s", s_expiration);
        } else if (version == NULL || !same_version(s_version, version)) {
            code = FlexNet_OldVersion;
            snprintf(reason, sizeof reason, "the licence is for version %s", s_version);
        } else {
            code = FlexNet_BadCode;
            snprintf(reason, sizeof reason, "the stand-in core holds no vendor keys to verify its signature");
        }
    }
    free(text);
    write_report(productName, serverPath, code, reason);
    return code;
}

int VALROTOR_init(void)
{
    snprintf(s_report, sizeof s_report,
             "VALROTOR_LicenseCheck_Core stand-in: no FlexNet licensing client, every checkout is refused");
    return FlexNet_NoError;
}

int VALROTOR_exit(void)
{
    return FlexNet_NoError;
}

/* one job or several: the stand-in grants in none */
void VALROTOR_setSingleJob(int singleJobUsage)
{
}

int VALROTOR_isValid(const char *productName, const char *version, int numLic, const char *licenseId, const char *serverPath)
{
    return checkout(productName, version, serverPath);
}

int VALROTOR_checkoutFeature(const char *jobUuid, const char *productName, const char *productVersion, int numLic,
                             const char *licenseId, const char *serverPath)
{
    return checkout(productName, productVersion, serverPath);
}

int VALROTOR_checkinFeature(const char *jobUuid, const char *productName, const char *licenseId, int checkoutStatus)
{
    return FlexNet_NoError;
}

/* 1: nothing of that product is checked out */
int VALROTOR_invalidate(const char *productName, const char *licenseId)
{
    return 1;
}

int VALROTOR_createJob(const char *jobUuid, int trustedStorageOnly)
{
    return 1;
}

void VALROTOR_freeJob(const char *jobUuid)
{
}

const char *VALROTOR_generateUid(int isJobId)
{
    static char uid[64];
    static unsigned long counter;
    snprintf(uid, sizeof uid, "%s-%ld-%lu", isJobId ? "job" : "feature", (long)getpid(), ++counter);
    return uid;
}

const char *VALROTOR_getLicenseVersion(void) { return s_version; }
const char *VALROTOR_getLicenseExpirationDate(void) { return s_expiration; }
const char *VALROTOR_getLicenseInfos(void) { return s_info; }
short VALROTOR_getHostidType(void) { return s_hostidType; }
int VALROTOR_featureInfo_num_lic(void) { return s_numLic; }
int VALROTOR_featureInfo_tot_lic_in_use(void) { return 0; }
int VALROTOR_getLicenseSource(void) { return s_source; }
const char *VALROTOR_getErrorReport(void) { return s_report; }

void VALROTOR_setFileDebugPath(const char *fileDebugPath)
{
    free(s_debugPath);
    s_debugPath = fileDebugPath ? strdup(fileDebugPath) : NULL;
}

/* NULL: the C# library falls back on its own descriptions */
const char *VALROTOR_getDescriptionForErrorCode(int errorCode)
{
    return NULL;
}
