/* Stand-in for the UnifiedTelemetry native libraries (Client, Model, Service; P/Invoke in
   src/NorraLix/Model/Telemetry*Api.cs): what the three stand-in libraries share. Everything is kept
   in memory; nothing goes to a network. */
#include <pthread.h>
#include <stddef.h>

/* Status of every call: 0 is success. */
enum { UT_OK = 0, UT_BAD_HANDLE = 1, UT_BAD_ARG = 2, UT_BAD_STATE = 3 };

/* Each library keeps its handles under one lock; a public call runs its body under it. */
#define UT_LOCKED(mu, expr) do { pthread_mutex_lock(&(mu)); int rc_ = (expr); pthread_mutex_unlock(&(mu)); return rc_; } while (0)

/* An event, object or array of the model library. */
typedef struct ut_node ut_node;

/* The model library's calls that the client library uses. */
int ut_new_object(ut_node **out);
char *ut_json(ut_node *node, char **name);

/* A transport takes one record to a service: its id, data, state, common data and queue state. */
typedef int (*ut_transport)(const char *id, const char *data, const char *state, const char *common, const char *queue);
