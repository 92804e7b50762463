/* Stand-in for the UnifiedTelemetry.Service native library (P/Invoke in
   src/NorraLix/Model/TelemetryServiceApi.cs and utCreateStaticServiceTransport in
   TelemetryClientApi.cs), built as libUnifiedTelemetry.Service.so: services kept in memory with
   their config, device privacy setting, event schema, log callback and a queue of the records that
   reach them while they run. The queue is held, not sent: there is no network here. Only the calls
   the app makes, and one for tests that reads a queued record's data. */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "ut.h"

/* Laid out as TelemetryServiceApi.utServiceConfig. */
typedef struct {
    char env[16];
    int8_t logLevel;
    uint8_t dispatchThreadCount;
    char telemetryDebuggerUrl[256];
    char dispatchOverrideUrl[256];
    bool disableRemoteConfig, disableSampling, useJsProcessor, useSqlQueue;
    char sqlQueuePath[512];
    char sqlQueueKeyPath[512];
    uint8_t platform[256];
    uint8_t subPlatform[256];
} config;

typedef void (*log_callback)(uint8_t level, const char *message);

typedef struct record {
    char *field[5];        /* id, data, state, common, queue state */
    struct record *next;
} record;

typedef struct service {
    config cfg;
    char *ws1, *schema;
    int initialized, running, stopped, queued;
    record *queue;
    log_callback log;
    struct service *next;
} service;

enum { LOG_INFO = 6 };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static service *services;
static service *transport_target;   /* the service that the static transport reaches */

static service *find(service *s)
{
    for (service *x = services; x; x = x->next)
        if (x == s)
            return x;
    return NULL;
}

/* The log callback hears what happens up to the configured level. */
static void say(service *s, const char *message)
{
    if (s->log && LOG_INFO <= s->cfg.logLevel)
        s->log(LOG_INFO, message);
}

static int create(service **out)
{
    service *s = calloc(1, sizeof *s);
    s->cfg.logLevel = -1;
    s->next = services;
    services = *out = s;
    return UT_OK;
}

static int init(service *s)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    s->initialized = 1;
    say(s, "service initialized");
    return UT_OK;
}

static int set_config(service *s, config *cfg)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    s->cfg = *cfg;
    return UT_OK;
}

static int set_text(service *s, int schema, const char *value)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    if (!value)
        return UT_BAD_ARG;
    char **field = schema ? &s->schema : &s->ws1;
    free(*field);
    *field = strdup(value);
    return UT_OK;
}

/* A record joins the queue only while the service runs. */
static int enqueue(service *s, const char *id, const char *data, const char *state, const char *common, const char *queue)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    if (!s->running)
        return UT_BAD_STATE;
    const char *in[5] = { id, data, state, common, queue };
    record *r = calloc(1, sizeof *r), **at = &s->queue;
    for (int i = 0; i < 5; i++)
        r->field[i] = strdup(in[i] ? in[i] : "");
    while (*at)
        at = &(*at)->next;
    *at = r;
    s->queued++;
    say(s, "record queued");
    return UT_OK;
}

static int queue_length(service *s)
{
    return find(s) ? s->queued : -1;
}

/* The run state, the records queued and the device's privacy (WS1) setting, as JSON. */
static int get_state(service *s, char *buf, size_t size)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    const char *state = s->running ? "running" : s->stopped ? "stopped" : s->initialized ? "initialized" : "created";
    int len = snprintf(buf, size, "{\"state\":\"%s\",\"eventsInQueue\":%d,\"ws1\":\"%s\"}", state, s->queued, s->ws1 ? s->ws1 : "");
    return (size_t)len < size ? UT_OK : UT_BAD_ARG;
}

/* Test call: the data of the queued record at index, the first queued being 0. */
static int record_data(service *s, int index, char *buf, size_t size)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    record *r = s->queue;
    for (; r && index > 0; index--)
        r = r->next;
    if (!r || index < 0)
        return UT_BAD_ARG;
    return (size_t)snprintf(buf, size, "%s", r->field[1]) < size ? UT_OK : UT_BAD_ARG;
}

/* Start needs an initialized service; stop, a running one. */
static int run(service *s, int start)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    if (start ? !s->initialized : !s->running)
        return UT_BAD_STATE;
    s->running = start;
    s->stopped = !start;
    say(s, start ? "service started" : "service stopped");
    return UT_OK;
}

static int set_log(service *s, log_callback log)
{
    if (!find(s))
        return UT_BAD_HANDLE;
    s->log = log;
    return UT_OK;
}

int utServiceDispatchRecord(service *s, const char *id, const char *data, const char *state, const char *common, const char *queue);

static int static_transport(const char *id, const char *data, const char *state, const char *common, const char *queue)
{
    pthread_mutex_lock(&mu);
    service *s = transport_target;
    pthread_mutex_unlock(&mu);
    return utServiceDispatchRecord(s, id, data, state, common, queue);
}

static int create_transport(ut_transport *out, service *s)
{
    *out = NULL;
    if (!find(s))
        return UT_BAD_HANDLE;
    transport_target = s;
    *out = static_transport;
    return UT_OK;
}

int utCreateService(service **out) { UT_LOCKED(mu, create(out)); }
int utServiceInit(service *s) { UT_LOCKED(mu, init(s)); }
int utSetServiceConfig(service *s, config cfg) { UT_LOCKED(mu, set_config(s, &cfg)); }
int utApplyServiceConfigEventSchema(service *s, const char *schema) { UT_LOCKED(mu, set_text(s, 1, schema)); }
int utServiceSetDeviceWs1Setting(service *s, const char *ws1) { UT_LOCKED(mu, set_text(s, 0, ws1)); }
int utServiceDispatchRecord(service *s, const char *id, const char *data, const char *state, const char *common, const char *queue) { UT_LOCKED(mu, enqueue(s, id, data, state, common, queue)); }
int utServiceGetEventsInQueueLength(service *s) { UT_LOCKED(mu, queue_length(s)); }
int utGetServiceState(service *s, char *buf, size_t size) { UT_LOCKED(mu, get_state(s, buf, size)); }
int utServiceStart(service *s) { UT_LOCKED(mu, run(s, 1)); }
int utServiceStop(service *s) { UT_LOCKED(mu, run(s, 0)); }
int utServiceSetLogCallback(service *s, log_callback log) { UT_LOCKED(mu, set_log(s, log)); }
int utTestGetRecordData(service *s, int index, char *buf, size_t size) { UT_LOCKED(mu, record_data(s, index, buf, size)); }
int utCreateStaticServiceTransport(ut_transport *out, service *s) { UT_LOCKED(mu, create_transport(out, s)); }
