/* Stand-in for the UnifiedTelemetry.Client native library (P/Invoke in
   src/NorraLix/Model/TelemetryClientApi.cs), built as libUnifiedTelemetry.Client.so: clients kept in
   memory, each with its common properties and the transport it was given, that dispatch events
   (from the model library) as records through that transport to a service. Only the calls the app
   makes. */
#include <stdlib.h>
#include "ut.h"

typedef struct client {
    ut_transport transport;
    int initialized;
    ut_node *common;
    struct client *next;
} client;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static client *clients;

static client *find(client *c)
{
    for (client *x = clients; x; x = x->next)
        if (x == c)
            return x;
    return NULL;
}

static int create(client **out)
{
    client *c = calloc(1, sizeof *c);
    ut_new_object(&c->common);
    c->next = clients;
    clients = *out = c;
    return UT_OK;
}

static int init(client *c)
{
    if (!find(c))
        return UT_BAD_HANDLE;
    c->initialized = 1;
    return UT_OK;
}

static int set_transport(client *c, ut_transport t)
{
    if (!find(c))
        return UT_BAD_HANDLE;
    if (!t)
        return UT_BAD_ARG;
    c->transport = t;
    return UT_OK;
}

static int ready(client *c)
{
    if (!find(c))
        return UT_BAD_HANDLE;
    return c->initialized && c->transport ? UT_OK : UT_BAD_STATE;
}

/* The event's name is the record's id, its JSON the data, and the client's common properties go
   with it. */
static int dispatch(client *c, ut_node *event)
{
    int rc = ready(c);
    if (rc != UT_OK)
        return rc;
    char *id, *data = ut_json(event, &id), *common = ut_json(c->common, NULL);
    rc = data ? c->transport(id, data, "{}", common, "{}") : UT_BAD_HANDLE;
    free(data);
    free(common);
    free(id);
    return rc;
}

int utCreateClient(client **out) { UT_LOCKED(mu, create(out)); }
int utInitClient(client *c) { UT_LOCKED(mu, init(c)); }
int utSetClientTransport(client *c, ut_transport t) { UT_LOCKED(mu, set_transport(c, t)); }
int utDispatch(client *c, ut_node *event) { UT_LOCKED(mu, dispatch(c, event)); }
int utCreateObject(ut_node **out) { return ut_new_object(out); }

void utGetCommonPropertiesObject(client *c, ut_node **out)
{
    pthread_mutex_lock(&mu);
    *out = find(c) ? c->common : NULL;
    pthread_mutex_unlock(&mu);
}
