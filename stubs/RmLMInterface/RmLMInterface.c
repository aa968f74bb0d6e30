/*
 * Stand-in for the native licence interface library (RmLMInterface86.dll / RmLMInterface64.dll),
 * the client of a licence server that cannot be had. Built with gcc into libRmLMInterface.so and
 * mapped for Mono by the dllmap entries in RmLMInterface.dllmap.config.
 *
 * It ALWAYS refuses: it holds no licence, accepts no code and no activation file, and each code
 * that is tried lowers the count of attempts left until the attempt limit is reached. No setting,
 * date or file lets anything pass. Only the entry points that the callers import are exported.
 * Return values are the library's ERROR_ID codes as the callers list them (BRIROREN.License.ErrorId).
 */
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

#define API __attribute__((visibility("default")))

enum {
    SUCCESS                    = 0x000,
    OUTPUT_SIZE_ERROR          = 0x115,
    LICENSE_FILE_READ_FAILED   = 0x211,
    ACTIVATION_FILE_READ_FAILED = 0x215,
    OVER_ATTEMPT_LIMIT         = 0x234,
    ACTIVATION_ERROR           = 0x235,
};

/* Attempts a code may be tried before setup is locked. */
#define MAX_ATTEMPTS 5

static int  remaining_attempts = MAX_ATTEMPTS;
static char unavailable_until[16];          /* yyyy-mm-dd once the attempts are used up */
static char message_log[8192] = "[";        /* JSON array of the messages of this process */

static void log_message(const char *fmt, ...)
{
    char line[512];
    time_t now = time(NULL);
    size_t n = strftime(line, sizeof line, "%Y-%m-%d %H:%M:%S ", localtime(&now));
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(line + n, sizeof line - n, fmt, ap);
    va_end(ap);

    fprintf(stderr, "RmLMInterface: %s\n", line);

    size_t used = strlen(message_log);
    if (used > 1 && message_log[used - 1] == ']') {
        message_log[--used] = '\0';
    }
    if (used + strlen(line) + 5 < sizeof message_log) {
        snprintf(message_log + used, sizeof message_log - used, "%s\"%s\"]", used > 1 ? "," : "", line);
    }
}

/* Copies text into a caller buffer of 'size' bytes; the size asked for is strlen + 1. */
static int put_text(const char *text, char *output, int size)
{
    if (output == NULL || size < (int)strlen(text) + 1) {
        return OUTPUT_SIZE_ERROR;
    }
    strcpy(output, text);
    return SUCCESS;
}

/* One refused code: counts the attempt down, or reports the lock once none are left. */
static int refuse_code(const char *caller)
{
    if (remaining_attempts > 0) {
        remaining_attempts--;
        if (remaining_attempts == 0) {
            time_t until = time(NULL) + 24 * 60 * 60;
            strftime(unavailable_until, sizeof unavailable_until, "%Y-%m-%d", localtime(&until));
        }
        log_message("%s: code refused (no licence server), %d attempts left", caller, remaining_attempts);
        return ACTIVATION_ERROR;
    }
    log_message("%s: attempt limit reached, unavailable until %s", caller, unavailable_until);
    return OVER_ATTEMPT_LIMIT;
}

static void attempts_json(char *json, size_t size)
{
    snprintf(json, size, "{\"RemainingAttempts\":%d,\"UnavailableUntil\":\"%s\"}",
             remaining_attempts, unavailable_until);
}

/* CheckLicenseFile(reason): there is never a licence file to check. */
API int CheckLicenseFile(int reason)
{
    log_message("CheckLicenseFile(%d): no licence", reason);
    return LICENSE_FILE_READ_FAILED;
}

/* GetLicenseInfo: no licence, so nothing to write; the call returns the read failure. */
API int GetLicenseInfoLen(const char *input, int size)
{
    return 0;
}

API int GetLicenseInfo(const char *input, int size, char *output, int outputSize)
{
    log_message("GetLicenseInfo: no licence");
    return LICENSE_FILE_READ_FAILED;
}

/* Activation files are never accepted. */
static int refuse_file(const char *caller, const char *path)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (f == NULL) {
        log_message("%s: activation file not readable", caller);
        return ACTIVATION_FILE_READ_FAILED;
    }
    fclose(f);
    log_message("%s: activation file refused (no licence server)", caller);
    return ACTIVATION_ERROR;
}

API int GetActivationInfoFromFileLen(const char *path, int size) { return 0; }

API int GetActivationInfoFromFile(const char *path, int size, char *output, int outputSize)
{
    return refuse_file("GetActivationInfoFromFile", path);
}

API int GetActivationInfoPlusFromFileLen(const char *path, int size) { return 0; }

API int GetActivationInfoPlusFromFile(const char *path, int size, char *output, int outputSize)
{
    return refuse_file("GetActivationInfoPlusFromFile", path);
}

API int SetupLicenseWithFile(const char *path, int size)
{
    return refuse_file("SetupLicenseWithFile", path);
}

/* GetActivationInfoFromCode reports the attempts left; the code itself is refused. */
API int GetActivationInfoFromCodeLen(const char *input, int size)
{
    char json[128];
    attempts_json(json, sizeof json);
    return (int)strlen(json) + 1;
}

API int GetActivationInfoFromCode(const char *input, int size, char *output, int outputSize)
{
    char json[128];
    attempts_json(json, sizeof json);
    put_text(json, output, outputSize);
    log_message("GetActivationInfoFromCode: code refused (no licence server)");
    return remaining_attempts > 0 ? ACTIVATION_ERROR : OVER_ATTEMPT_LIMIT;
}

/* SetupLicenseWithCode(input, size), as imported by the controller and PJMC. */
API int SetupLicenseWithCode(const char *input, int size)
{
    return refuse_code("SetupLicenseWithCode");
}

/* SetupLicenseWithCode(input, licenseinfo, int *remainingAttempts, char *unavailableUntil), as
 * imported by IxnoRo; its dllmap entry points that import here. The lock date buffer holds 1024
 * bytes at the caller. */
API int SetupLicenseWithCodeAttempts(const char *input, const char *licenseinfo,
                                     int *remainingAttempts, char *unavailableUntil)
{
    int ret = refuse_code("SetupLicenseWithCode");
    if (remainingAttempts != NULL) {
        *remainingAttempts = remaining_attempts;
    }
    if (unavailableUntil != NULL) {
        strcpy(unavailableUntil, unavailable_until);
    }
    return ret;
}

API int ClearLicenseInfo(void)
{
    log_message("ClearLicenseInfo: no licence to clear");
    return SUCCESS;
}

API int ReadMessageLogLen(void)
{
    return (int)strlen(message_log) + 2;
}

API int ReadMessageLog(char *message, int size)
{
    if (strcmp(message_log, "[") == 0) {
        return put_text("[]", message, size);
    }
    return put_text(message_log, message, size);
}
