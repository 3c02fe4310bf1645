/*
 * Stand-in for the activation half of VALROTOR_LicenseCheck_Core: the
 * VALROTOR_ACT_flxActCommon* exports over FlexNet's trusted storage that the
 * C# library calls. Its trusted storage is a plain text file named by the
 * VALROTOR_TRUSTED_STORAGE variable, one fulfillment record a block of
 * key=value lines, blocks separated by a blank line. A trial is a licence
 * check, so it adds and resets none: every ASR is refused, nothing written.
 * Functions answer 1 for success, 0 for failure with the reason left on the
 * application handle as an ActivationErrors value.
 */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>

enum { badParameter = 50001, invalidIndex = 50014, addAsrFailed = 50017 };
enum { fullyTrusted = 7 };

typedef struct {
    unsigned int majorError;
    unsigned int minorErrorNo;
    unsigned int systemErrorNo;
} ActivationError;

typedef struct {
    ActivationError error;
} Application;

typedef struct {
    char *fulfillment, *entitlement, *product, *suite, *expires, *features;
    unsigned int trust, type, disabled;
} Product;

typedef struct {
    Application *application;
    Product **products;
    int count;
} LicenseSpecification;

static void free_product(Product *product)
{
    free(product->fulfillment);
    free(product->entitlement);
    free(product->product);
    free(product->suite);
    free(product->expires);
    free(product->features);
    free(product);
}

static void set_field(Product *product, const char *key, const char *value)
{
    char **text = strcmp(key, "fulfillment") == 0 ? &product->fulfillment :
                  strcmp(key, "entitlement") == 0 ? &product->entitlement :
                  strcmp(key, "product") == 0 ? &product->product :
                  strcmp(key, "suite") == 0 ? &product->suite :
                  strcmp(key, "expires") == 0 ? &product->expires : NULL;
    if (text != NULL) {
        free(*text);
        *text = strdup(value);
    } else if (strcmp(key, "feature") == 0) {
        size_t used = product->features ? strlen(product->features) : 0;
        product->features = realloc(product->features, used + strlen(value) + 2);
        sprintf(product->features + used, "%s%s", used ? "\n" : "", value);
    } else if (strcmp(key, "trust") == 0) {
        product->trust = (unsigned int)strtoul(value, NULL, 10);
    } else if (strcmp(key, "type") == 0) {
        product->type = (unsigned int)strtoul(value, NULL, 10);
    } else if (strcmp(key, "disabled") == 0) {
        product->disabled = (unsigned int)strtoul(value, NULL, 10);
    }
}

static void add_product(LicenseSpecification *spec, Product *product, int validOnly)
{
    if (product == NULL)
        return;
    if (validOnly && (product->disabled || product->trust != fullyTrusted)) {
        free_product(product);
        return;
    }
    spec->products = realloc(spec->products, (spec->count + 1) * sizeof *spec->products);
    spec->products[spec->count++] = product;
}

/* Products handed out are never freed: the C# holds their handles with no delete call of their own. */
static unsigned int populate(LicenseSpecification *spec, int validOnly)
{
    spec->count = 0;
    const char *path = getenv("VALROTOR_TRUSTED_STORAGE");
    FILE *storage = path != NULL ? fopen(path, "r") : NULL;
    if (storage == NULL)
        return 1;

    char line[8192];
    Product *record = NULL;
    while (fgets(line, sizeof line, storage) != NULL) {
        line[strcspn(line, "\r\n")] = '\0';
        char *equal = strchr(line, '=');
        if (line[0] == '\0') {
            add_product(spec, record, validOnly);
            record = NULL;
        } else if (equal != NULL) {
            *equal = '\0';
            if (record == NULL)
                record = calloc(1, sizeof *record);
            set_field(record, line, equal + 1);
        }
    }
    add_product(spec, record, validOnly);
    fclose(storage);
    return 1;
}

static const char *text_of(const char *text)
{
    return text != NULL ? text : "";
}

unsigned int VALROTOR_ACT_flxActCommonHandleOpen(Application **handle, int mode, ActivationError *error)
{
    *handle = calloc(1, sizeof **handle);
    memset(error, 0, sizeof *error);
    return 1;
}

unsigned int VALROTOR_ACT_flxActCommonHandleClose(Application *handle)
{
    free(handle);
    return 1;
}

void VALROTOR_ACT_flxActCommonHandleGetError(Application *handle, ActivationError *error)
{
    *error = handle->error;
}

unsigned int VALROTOR_ACT_flxActCommonLicSpcCreate(Application *handle, LicenseSpecification **spec)
{
    *spec = calloc(1, sizeof **spec);
    (*spec)->application = handle;
    return 1;
}

void VALROTOR_ACT_flxActCommonLicSpcDelete(LicenseSpecification *spec)
{
    free(spec->products);
    free(spec);
}

unsigned int VALROTOR_ACT_flxActCommonLicSpcPopulateFromTS(LicenseSpecification *spec)
{
    return populate(spec, 1);
}

unsigned int VALROTOR_ACT_flxActCommonLicSpcPopulateAllFromTS(LicenseSpecification *spec)
{
    return populate(spec, 0);
}

unsigned int VALROTOR_ACT_flxActCommonLicSpcGetNumberProducts(LicenseSpecification *spec)
{
    return (unsigned int)spec->count;
}

Product *VALROTOR_ACT_flxActCommonLicSpcGet(LicenseSpecification *spec, int index)
{
    if (index < 0 || index >= spec->count) {
        spec->application->error.majorError = invalidIndex;
        return NULL;
    }
    return spec->products[index];
}

const char *VALROTOR_ACT_flxActCommonProdLicSpcFeatureLineGet(Product *product) { return text_of(product->features); }
const char *VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentIdGet(Product *product) { return text_of(product->fulfillment); }
const char *VALROTOR_ACT_flxActCommonProdLicSpcProductIdGet(Product *product) { return text_of(product->product); }
const char *VALROTOR_ACT_flxActCommonProdLicSpcEntitlementIdGet(Product *product) { return text_of(product->entitlement); }
const char *VALROTOR_ACT_flxActCommonProdLicSpcSuiteIdGet(Product *product) { return text_of(product->suite); }
const char *VALROTOR_ACT_flxActCommonProdLicSpcExpDateGet(Product *product) { return text_of(product->expires); }
unsigned int VALROTOR_ACT_flxActCommonProdLicSpcTrustFlagsGet(Product *product) { return product->trust; }
unsigned int VALROTOR_ACT_flxActCommonProdLicSpcFulfillmentTypeGet(Product *product) { return product->type; }
unsigned int VALROTOR_ACT_flxActCommonProdLicSpcIsDisabled(Product *product) { return product->disabled ? 1 : 0; }

static unsigned int refuse_asr(LicenseSpecification *spec, const char *asr)
{
    spec->application->error.majorError = asr == NULL || *asr == '\0' ? badParameter : addAsrFailed;
    return 0;
}

unsigned int VALROTOR_ACT_flxActCommonLicSpcAddASRFromBuffer(LicenseSpecification *spec, const char *asr)
{
    return refuse_asr(spec, asr);
}

unsigned int VALROTOR_ACT_flxActCommonResetTrialASRFromBuffer(LicenseSpecification *spec, const char *asr)
{
    return refuse_asr(spec, asr);
}

/* a plain file has nothing to repair */
unsigned int VALROTOR_ACT_flxActCommonRepairLocalTrustedStorage(Application *handle)
{
    return 1;
}
