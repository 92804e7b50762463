/* Stand-in for the UnifiedTelemetry.Model native library (P/Invoke in
   src/NorraLix/Model/TelemetryModelApi.cs), built as libUnifiedTelemetry.Model.so: telemetry events
   kept in memory as named properties (text, numbers, booleans, arrays of objects) that read back as
   JSON. Only the calls the app makes. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "ut.h"

enum { EVENT, OBJECT, ARRAY };

typedef struct prop {
    char *name;            /* NULL for an array's item */
    char *json;            /* the value as JSON, or NULL when child holds it */
    ut_node *child;
    struct prop *next;
} prop;

struct ut_node {
    int kind;
    char *name;            /* an event's name */
    ut_node *owner;        /* the event or array that holds it; NULL for one the caller holds */
    prop *props;
    ut_node *next_live;
};

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static ut_node *live;

static int is_live(ut_node *n)
{
    for (ut_node *x = live; x; x = x->next_live)
        if (x == n)
            return 1;
    return 0;
}

static ut_node *new_node(int kind, const char *name, ut_node *owner)
{
    ut_node *n = calloc(1, sizeof *n);
    n->kind = kind;
    n->name = name ? strdup(name) : NULL;
    n->owner = owner;
    n->next_live = live;
    live = n;
    return n;
}

static void free_node(ut_node *n)
{
    for (ut_node **x = &live; *x; x = &(*x)->next_live)
        if (*x == n) {
            *x = n->next_live;
            break;
        }
    while (n->props) {
        prop *p = n->props;
        n->props = p->next;
        if (p->child)
            free_node(p->child);
        free(p->name);
        free(p->json);
        free(p);
    }
    free(n->name);
    free(n);
}

static char *quote(const char *s)
{
    if (!s)
        return strdup("null");
    char *q = malloc(strlen(s) * 6 + 3), *o = q;
    *o++ = '"';
    for (; *s; s++) {
        unsigned char c = *s;
        if (c == '"' || c == '\\')
            o += sprintf(o, "\\%c", c);
        else if (c < 0x20)
            o += sprintf(o, "\\u%04x", c);
        else
            *o++ = c;
    }
    strcpy(o, "\"");
    return q;
}

/* Adds a property to an event or object, replacing one of the same name; or an item to an array. */
static int set_prop(ut_node *n, const char *name, char *json, ut_node *child)
{
    if (!is_live(n) || (n->kind == ARRAY) != (name == NULL)) {
        free(json);
        return is_live(n) ? UT_BAD_ARG : UT_BAD_HANDLE;
    }
    prop **at = &n->props;
    for (; *at; at = &(*at)->next)
        if (name && strcmp((*at)->name, name) == 0) {
            prop *old = *at;
            *at = old->next;
            if (old->child)
                free_node(old->child);
            free(old->name);
            free(old->json);
            free(old);
            break;
        }
    while (*at)
        at = &(*at)->next;
    prop *p = calloc(1, sizeof *p);
    p->name = name ? strdup(name) : NULL;
    p->json = json;
    p->child = child;
    *at = p;
    return UT_OK;
}

static size_t put(char *b, size_t size, size_t at, const char *s)
{
    size_t len = strlen(s);
    if (at < size)
        memcpy(b + at, s, at + len < size ? len : size - at);
    return at + len;
}

/* Writes the node's JSON into b (as much as fits) and returns its full length. */
static size_t to_json(ut_node *n, char *b, size_t size, size_t at)
{
    at = put(b, size, at, n->kind == ARRAY ? "[" : "{");
    for (prop *p = n->props; p; p = p->next) {
        if (p != n->props)
            at = put(b, size, at, ",");
        if (p->name) {
            char *q = quote(p->name);
            at = put(b, size, put(b, size, at, q), ":");
            free(q);
        }
        at = p->child ? to_json(p->child, b, size, at) : put(b, size, at, p->json);
    }
    return put(b, size, at, n->kind == ARRAY ? "]" : "}");
}

static char *json_of(ut_node *n)
{
    if (!is_live(n))
        return NULL;
    size_t len = to_json(n, NULL, 0, 0);
    char *b = malloc(len + 1);
    to_json(n, b, len, 0);
    b[len] = 0;
    return b;
}

static int create(ut_node **out, int kind, const char *name)
{
    *out = new_node(kind, name, NULL);
    return UT_OK;
}

static int create_child(ut_node *n, ut_node **out, const char *name, int kind)
{
    *out = NULL;
    if (!is_live(n) || n->kind == ARRAY)
        return is_live(n) ? UT_BAD_ARG : UT_BAD_HANDLE;
    if (!name)
        return UT_BAD_ARG;
    ut_node *child = new_node(kind, NULL, n);
    set_prop(n, name, NULL, child);
    *out = child;
    return UT_OK;
}

/* An object the caller holds joins the array, which then holds it. */
static int push_object(ut_node *array, ut_node *obj)
{
    if (!is_live(array) || !is_live(obj))
        return UT_BAD_HANDLE;
    if (array->kind != ARRAY || obj->kind != OBJECT || obj->owner)
        return UT_BAD_ARG;
    obj->owner = array;
    return set_prop(array, NULL, NULL, obj);
}

static int get_json(ut_node *n, char *buf, size_t size)
{
    if (!is_live(n))
        return UT_BAD_HANDLE;
    size_t len = to_json(n, buf, size, 0);
    if (len >= size)
        return UT_BAD_ARG;
    buf[len] = 0;
    return UT_OK;
}

static char *number(long long v)
{
    char *s = malloc(24);
    sprintf(s, "%lld", v);
    return s;
}

int utCreateEvent(ut_node **out, const char *name) { if (!name) { *out = NULL; return UT_BAD_ARG; } UT_LOCKED(mu, create(out, EVENT, name)); }
int utSetString(ut_node *n, const char *name, const char *v) { UT_LOCKED(mu, name ? set_prop(n, name, quote(v), NULL) : UT_BAD_ARG); }
int utSetNumber(ut_node *n, const char *name, long long v) { UT_LOCKED(mu, name ? set_prop(n, name, number(v), NULL) : UT_BAD_ARG); }
int utSetBoolean(ut_node *n, const char *name, int v) { UT_LOCKED(mu, name ? set_prop(n, name, strdup(v ? "true" : "false"), NULL) : UT_BAD_ARG); }
int utCreateEventArray(ut_node *n, ut_node **out, const char *name) { UT_LOCKED(mu, create_child(n, out, name, ARRAY)); }
int utPushObject(ut_node *array, ut_node *obj) { UT_LOCKED(mu, push_object(array, obj)); }
int utGetEventJson(ut_node *n, char *buf, size_t size) { UT_LOCKED(mu, get_json(n, buf, size)); }

/* For the client library. */
int ut_new_object(ut_node **out) { UT_LOCKED(mu, create(out, OBJECT, NULL)); }
char *ut_json(ut_node *n, char **name)
{
    pthread_mutex_lock(&mu);
    char *s = json_of(n);
    if (name)
        *name = strdup(s && n->name ? n->name : "");
    pthread_mutex_unlock(&mu);
    return s;
}
