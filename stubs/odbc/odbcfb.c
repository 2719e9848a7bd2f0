/*
 * libOdbcFb.so - a stand-in ODBC driver of this project (EvteLin) for the
 * Firebird ODBC driver, which can't be had here.  Written over libfbclient
 * (ibase.h); loaded by unixODBC.  It has only the calls that Mono's
 * System.Data.Odbc makes through the driver manager, and only the types the
 * program uses: text (UTF-16 to the caller, UTF8 to Firebird), SMALLINT,
 * INTEGER, BIGINT, NUMERIC/DECIMAL, FLOAT, DOUBLE PRECISION, DATE, TIME,
 * TIMESTAMP and NULL.
 *
 * Connection string keys: DSN, DRIVER (read by unixODBC), UID, PWD, DBNAME
 * (backslashes are read as slashes; "server:path" goes to Firebird as it is).
 * Keys missing from the string are read from the DSN's section of odbc.ini.
 * One Firebird transaction (read committed, no wait) per connection; a commit
 * is a COMMIT RETAINING so that open cursors of other statements live on.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <ibase.h>

/* Firebird and ODBC both name their types SQL_*: keep Firebird's as FB_*. */
enum { FB_TEXT = SQL_TEXT, FB_VARYING = SQL_VARYING, FB_SHORT = SQL_SHORT,
       FB_LONG = SQL_LONG, FB_INT64 = SQL_INT64, FB_FLOAT = SQL_FLOAT,
       FB_DOUBLE = SQL_DOUBLE, FB_D_FLOAT = SQL_D_FLOAT, FB_DATE = SQL_TYPE_DATE,
       FB_TIME = SQL_TYPE_TIME, FB_TIMESTAMP = SQL_TIMESTAMP };
#undef SQL_TEXT
#undef SQL_VARYING
#undef SQL_SHORT
#undef SQL_LONG
#undef SQL_INT64
#undef SQL_FLOAT
#undef SQL_DOUBLE
#undef SQL_D_FLOAT
#undef SQL_TYPE_DATE
#undef SQL_TYPE_TIME
#undef SQL_TIMESTAMP
#include <sql.h>
#include <sqlext.h>
#include <sqlucode.h>
#include <odbcinst.h>

typedef struct { int has; char state[6]; SQLINTEGER native; char msg[1024]; } Diag;

typedef struct { Diag d; } Env;

typedef struct {
    Diag d;
    isc_db_handle db;
    isc_tr_handle tr;
    int autocommit;
} Dbc;

struct Stmt;
typedef struct { Diag d; struct Stmt *s; int kind; } Desc;   /* kind: 0 ARD, 1 APD, 2 IRD, 3 IPD */

typedef struct {
    SQLSMALLINT ctype;
    SQLPOINTER ptr;
    SQLLEN *ind;
    char buf[16];        /* Firebird-side value of a fixed-size parameter */
    char *str;           /* Firebird-side value of a text parameter (UTF-8) */
} Param;

typedef struct Stmt {
    Diag d;
    Dbc *c;
    isc_stmt_handle h;
    XSQLDA *in, *out;
    int type;            /* isc_info_sql_stmt_* */
    int open;            /* a cursor is open */
    int pending;         /* execute procedure: its one row is waiting */
    SQLLEN rows;
    Param *p;
    int np;
    SQLLEN *got;         /* per column: bytes of text already given by SQLGetData, -1 when all */
    Desc desc[4];
} Stmt;

/* ---- diagnostics ---- */

static SQLRETURN err(Diag *d, const char *state, const char *msg)
{
    d->has = 1;
    snprintf(d->state, sizeof d->state, "%s", state);
    d->native = 0;
    snprintf(d->msg, sizeof d->msg, "[EvteLin][OdbcFb]%s", msg);
    return SQL_ERROR;
}

static SQLRETURN fberr(Diag *d, const ISC_STATUS *st)
{
    const ISC_STATUS *p = st;
    char line[512];
    size_t n = snprintf(d->msg, sizeof d->msg, "[EvteLin][OdbcFb][Firebird]");
    int first = 1;
    while (n < sizeof d->msg && fb_interpret(line, sizeof line, &p)) {
        n += snprintf(d->msg + n, sizeof d->msg - n, "%s%s", first ? "" : "\n", line);
        first = 0;
    }
    fb_sqlstate(d->state, st);
    if (!d->state[0] || !strcmp(d->state, "00000")) strcpy(d->state, "HY000");
    d->native = isc_sqlcode(st);
    d->has = 1;
    return SQL_ERROR;
}

/* ---- UTF-16 <-> UTF-8 ---- */

static SQLLEN wlen(const SQLWCHAR *w) { SQLLEN n = 0; while (w[n]) n++; return n; }

static char *w2u(const SQLWCHAR *w, SQLLEN n)
{
    if (!w) n = 0;
    else if (n < 0) n = wlen(w);
    char *s = malloc(n * 3 + 1), *o = s;
    for (SQLLEN i = 0; i < n; i++) {
        unsigned c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 63); *o++ = 0x80 | (c >> 6 & 63); *o++ = 0x80 | (c & 63); }
    }
    *o = 0;
    return s;
}

/* UTF-8 (n bytes) to UTF-16; returns the number of units, *out is malloc'd */
static SQLLEN u2w(const char *s, SQLLEN n, SQLWCHAR **out)
{
    const unsigned char *u = (const unsigned char *)s;
    SQLWCHAR *w = malloc((n + 1) * sizeof(SQLWCHAR));
    SQLLEN k = 0;
    for (SQLLEN i = 0; i < n; ) {
        unsigned c = u[i], extra = 0;
        if (c >= 0xF0 && c < 0xF8) { c &= 7; extra = 3; }
        else if (c >= 0xE0) { c &= 15; extra = 2; }
        else if (c >= 0xC0) { c &= 31; extra = 1; }
        else if (c >= 0x80) c = 0xFFFD;
        i++;
        for (; extra && i < n && (u[i] & 0xC0) == 0x80; extra--) c = c << 6 | (u[i++] & 63);
        if (c >= 0x10000) { c -= 0x10000; w[k++] = 0xD800 + (c >> 10); w[k++] = 0xDC00 + (c & 0x3FF); }
        else w[k++] = c;
    }
    w[k] = 0;
    *out = w;
    return k;
}

/* A UTF-8 string to a W buffer of cap bytes; *len gets its full length in bytes. */
static SQLRETURN wout(Diag *d, const char *s, SQLPOINTER buf, SQLLEN cap, SQLLEN *len)
{
    SQLWCHAR *w;
    SQLLEN n = u2w(s, strlen(s), &w), room = cap / 2 - 1;
    if (buf && cap >= 2) {
        SQLLEN k = n < room ? n : room;
        memcpy(buf, w, k * 2);
        ((SQLWCHAR *)buf)[k] = 0;
    }
    free(w);
    if (len) *len = n * 2;
    if (buf && n > room) {
        d->has = 1; strcpy(d->state, "01004"); d->native = 0;
        strcpy(d->msg, "[EvteLin][OdbcFb]String data, right truncated");
        return SQL_SUCCESS_WITH_INFO;
    }
    return SQL_SUCCESS;
}

static SQLRETURN wout16(Diag *d, const char *s, SQLPOINTER buf, SQLLEN cap, SQLSMALLINT *len)
{
    SQLLEN n;
    SQLRETURN r = wout(d, s, buf, cap, &n);
    if (len) *len = n;
    return r;
}

/* ---- handles ---- */

SQLRETURN SQL_API SQLAllocHandle(SQLSMALLINT type, SQLHANDLE in, SQLHANDLE *out)
{
    switch (type) {
    case SQL_HANDLE_ENV: *out = calloc(1, sizeof(Env)); return SQL_SUCCESS;
    case SQL_HANDLE_DBC: {
        Dbc *c = calloc(1, sizeof(Dbc));
        c->autocommit = 1;
        *out = c;
        return SQL_SUCCESS;
    }
    case SQL_HANDLE_STMT: {
        Stmt *s = calloc(1, sizeof(Stmt));
        s->c = in;
        s->rows = -1;
        for (int i = 0; i < 4; i++) { s->desc[i].s = s; s->desc[i].kind = i; }
        *out = s;
        return SQL_SUCCESS;
    }
    }
    return SQL_ERROR;
}

SQLRETURN SQL_API SQLSetEnvAttr(SQLHENV env, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    return SQL_SUCCESS;
}

static void close_cursor(Stmt *s)
{
    ISC_STATUS st[20];
    if (s->open) isc_dsql_free_statement(st, &s->h, DSQL_close);
    s->open = s->pending = 0;
}

static XSQLDA *new_sqlda(int n)
{
    XSQLDA *da = calloc(1, XSQLDA_LENGTH(n));
    da->version = SQLDA_VERSION1;
    da->sqln = n;
    return da;
}

static void free_sqlda(XSQLDA *da, int bufs)
{
    if (!da) return;
    for (int i = 0; bufs && i < da->sqld; i++) { free(da->sqlvar[i].sqldata); free(da->sqlvar[i].sqlind); }
    free(da);
}

static void drop_stmt(Stmt *s)
{
    ISC_STATUS st[20];
    close_cursor(s);
    if (s->h) isc_dsql_free_statement(st, &s->h, DSQL_drop);
    s->h = 0;
    free_sqlda(s->in, 0);
    free_sqlda(s->out, 1);
    s->in = s->out = NULL;
    free(s->got);
    s->got = NULL;
}

/* (the driver never calls its own SQL* entry points: in the caller's process those names are the driver manager's) */
static SQLRETURN free_handle(SQLSMALLINT type, SQLHANDLE h)
{
    if (type == SQL_HANDLE_STMT) {
        Stmt *s = h;
        drop_stmt(s);
        for (int i = 0; i < s->np; i++) free(s->p[i].str);
        free(s->p);
    }
    free(h);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLFreeHandle(SQLSMALLINT type, SQLHANDLE h)
{
    return free_handle(type, h);
}

SQLRETURN SQL_API SQLFreeStmt(SQLHSTMT h, SQLUSMALLINT opt)
{
    Stmt *s = h;
    s->d.has = 0;
    if (opt == SQL_DROP) return free_handle(SQL_HANDLE_STMT, h);
    if (opt == SQL_CLOSE) close_cursor(s);
    if (opt == SQL_RESET_PARAMS) for (int i = 0; i < s->np; i++) s->p[i].ctype = 0;
    return SQL_SUCCESS;
}

/* ---- connection ---- */

static void cs_get(const char *cs, const char *key, char *val, size_t cap)
{
    const char *p = cs;
    size_t kl = strlen(key);
    while (*p) {
        while (*p == ' ' || *p == ';') p++;
        const char *eq = strchr(p, '='), *end;
        if (!eq) break;
        const char *ke = eq;
        while (ke > p && ke[-1] == ' ') ke--;
        const char *v = eq + 1;
        while (*v == ' ') v++;
        if (*v == '{') { v++; end = strchr(v, '}'); if (!end) end = v + strlen(v); }
        else { end = strchr(v, ';'); if (!end) end = v + strlen(v); }
        if ((size_t)(ke - p) == kl && !strncasecmp(p, key, kl)) {
            const char *ve = end;
            while (ve > v && ve[-1] == ' ') ve--;
            size_t n = ve - v < (ptrdiff_t)cap - 1 ? (size_t)(ve - v) : cap - 1;
            memcpy(val, v, n);
            val[n] = 0;
            return;
        }
        p = *end == '}' ? end + 1 : end;
    }
}

static void cs_val(const char *cs, const char *dsn, const char *key, char *val, size_t cap)
{
    val[0] = 0;
    cs_get(cs, key, val, cap);
    if (!val[0] && dsn[0]) SQLGetPrivateProfileString(dsn, key, "", val, cap, "odbc.ini");
}

static int dpb_add(char *dpb, int n, char item, const char *val)
{
    size_t l = strlen(val);
    if (!l || l > 255) return n;
    dpb[n++] = item;
    dpb[n++] = l;
    memcpy(dpb + n, val, l);
    return n + l;
}

SQLRETURN SQL_API SQLDriverConnectW(SQLHDBC h, SQLHWND wnd, SQLWCHAR *in, SQLSMALLINT inlen,
                                    SQLWCHAR *out, SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT compl)
{
    Dbc *c = h;
    ISC_STATUS st[20];
    char dsn[256] = "", path[1024], uid[128], pwd[128], dpb[512];
    char *cs = w2u(in, inlen == SQL_NTS ? -1 : inlen);
    c->d.has = 0;
    cs_get(cs, "DSN", dsn, sizeof dsn);
    cs_val(cs, dsn, "DbName", path, sizeof path);
    cs_val(cs, dsn, "Uid", uid, sizeof uid);
    cs_val(cs, dsn, "Pwd", pwd, sizeof pwd);
    if (out) {
        SQLLEN n;
        wout(&c->d, cs, out, outmax * 2, &n);
        if (outlen) *outlen = n / 2;
    }
    free(cs);
    if (!path[0]) return err(&c->d, "HY000", "No DbName given");
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    int n = 0;
    dpb[n++] = isc_dpb_version1;
    n = dpb_add(dpb, n, isc_dpb_user_name, uid);
    n = dpb_add(dpb, n, isc_dpb_password, pwd);
    n = dpb_add(dpb, n, isc_dpb_lc_ctype, "UTF8");
    if (isc_attach_database(st, 0, path, &c->db, n, dpb)) return fberr(&c->d, st);
    return SQL_SUCCESS;
}

static int start_tr(Dbc *c, ISC_STATUS *st)
{
    static char tpb[] = { isc_tpb_version3, isc_tpb_write, isc_tpb_read_committed, isc_tpb_rec_version, isc_tpb_nowait };
    if (c->tr) return 0;
    return isc_start_transaction(st, &c->tr, 1, &c->db, (unsigned short)sizeof tpb, tpb) ? -1 : 0;
}

SQLRETURN SQL_API SQLDisconnect(SQLHDBC h)
{
    Dbc *c = h;
    ISC_STATUS st[20];
    c->d.has = 0;
    if (c->tr && (c->autocommit ? isc_commit_transaction(st, &c->tr) : isc_rollback_transaction(st, &c->tr)))
        return fberr(&c->d, st);
    c->tr = 0;
    if (c->db && isc_detach_database(st, &c->db)) return fberr(&c->d, st);
    c->db = 0;
    return SQL_SUCCESS;
}

static SQLRETURN end_tran(Dbc *c, int commit)
{
    ISC_STATUS st[20];
    if (c->tr && (commit ? isc_commit_retaining(st, &c->tr) : isc_rollback_retaining(st, &c->tr)))
        return fberr(&c->d, st);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLEndTran(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT how)
{
    if (type != SQL_HANDLE_DBC) return SQL_SUCCESS;
    ((Dbc *)h)->d.has = 0;
    return end_tran(h, how == SQL_COMMIT);
}

SQLRETURN SQL_API SQLSetConnectAttrW(SQLHDBC h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    Dbc *c = h;
    c->d.has = 0;
    if (attr == SQL_ATTR_AUTOCOMMIT) {
        int on = (SQLULEN)val == SQL_AUTOCOMMIT_ON;
        if (on && !c->autocommit && end_tran(c, 1) != SQL_SUCCESS) return SQL_ERROR;
        c->autocommit = on;
    }
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetConnectAttrW(SQLHDBC h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER cap, SQLINTEGER *len)
{
    Dbc *c = h;
    c->d.has = 0;
    if (attr != SQL_ATTR_CONNECTION_DEAD) return err(&c->d, "HY092", "Attribute not supported");
    *(SQLUINTEGER *)val = SQL_CD_FALSE;
    if (len) *len = sizeof(SQLUINTEGER);
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLGetInfoW(SQLHDBC h, SQLUSMALLINT type, SQLPOINTER val, SQLSMALLINT cap, SQLSMALLINT *len)
{
    Dbc *c = h;
    const char *s = NULL;
    SQLUINTEGER u = 0;
    int small = 0;
    c->d.has = 0;
    switch (type) {
    case SQL_DRIVER_NAME: s = "libOdbcFb.so"; break;   /* Mono asks it when it builds an OdbcException */
    case SQL_DRIVER_ODBC_VER: s = "03.00"; break;
    case SQL_CURSOR_COMMIT_BEHAVIOR: case SQL_CURSOR_ROLLBACK_BEHAVIOR: u = SQL_CB_PRESERVE; small = 1; break;
    case SQL_CONVERT_NUMERIC: case SQL_CONVERT_VARCHAR:   /* so Mono binds decimals as SQL_C_NUMERIC, strings as SQL_WVARCHAR */
        u = SQL_CVT_CHAR | SQL_CVT_NUMERIC | SQL_CVT_DECIMAL | SQL_CVT_INTEGER | SQL_CVT_SMALLINT | SQL_CVT_BIGINT
          | SQL_CVT_FLOAT | SQL_CVT_REAL | SQL_CVT_DOUBLE | SQL_CVT_VARCHAR | SQL_CVT_DATE | SQL_CVT_TIME
          | SQL_CVT_TIMESTAMP | SQL_CVT_WCHAR | SQL_CVT_WVARCHAR;
        break;
    default: return err(&c->d, "HY096", "Information type not supported");
    }
    if (s) return wout16(&c->d, s, val, cap, len);
    if (small) { if (val) *(SQLUSMALLINT *)val = u; if (len) *len = 2; }
    else { if (val) *(SQLUINTEGER *)val = u; if (len) *len = 4; }
    return SQL_SUCCESS;
}

/* ---- statements ---- */

SQLRETURN SQL_API SQLGetStmtAttrW(SQLHSTMT h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER cap, SQLINTEGER *len)
{
    Stmt *s = h;
    s->d.has = 0;
    if (attr >= SQL_ATTR_APP_ROW_DESC && attr <= SQL_ATTR_IMP_PARAM_DESC) {
        *(SQLPOINTER *)val = &s->desc[attr - SQL_ATTR_APP_ROW_DESC];
        if (len) *len = sizeof(SQLPOINTER);
        return SQL_SUCCESS;
    }
    return err(&s->d, "HY092", "Attribute not supported");
}

SQLRETURN SQL_API SQLSetStmtAttrW(SQLHSTMT h, SQLINTEGER attr, SQLPOINTER val, SQLINTEGER len)
{
    ((Stmt *)h)->d.has = 0;
    return SQL_SUCCESS;
}

static Param *param(Stmt *s, int n)
{
    if (n > s->np) {
        s->p = realloc(s->p, n * sizeof(Param));
        memset(s->p + s->np, 0, (n - s->np) * sizeof(Param));
        s->np = n;
    }
    return &s->p[n - 1];
}

SQLRETURN SQL_API SQLBindParameter(SQLHSTMT h, SQLUSMALLINT n, SQLSMALLINT io, SQLSMALLINT ctype, SQLSMALLINT sqltype,
                                   SQLULEN size, SQLSMALLINT digits, SQLPOINTER ptr, SQLLEN cap, SQLLEN *ind)
{
    Stmt *s = h;
    s->d.has = 0;
    Param *p = param(s, n);
    p->ctype = ctype;
    p->ptr = ptr;
    p->ind = ind;
    return SQL_SUCCESS;
}

/* Mono binds decimal parameters as SQL_C_NUMERIC and then sets the APD's type and data pointer. */
SQLRETURN SQL_API SQLSetDescFieldW(SQLHDESC h, SQLSMALLINT rec, SQLSMALLINT field, SQLPOINTER val, SQLINTEGER len)
{
    Desc *d = h;
    d->d.has = 0;
    if (d->kind != 1 || rec < 1) return SQL_SUCCESS;
    if (field == SQL_DESC_TYPE) param(d->s, rec)->ctype = (SQLSMALLINT)(SQLLEN)val;
    if (field == SQL_DESC_DATA_PTR) param(d->s, rec)->ptr = val;
    return SQL_SUCCESS;
}

static int stmt_info(ISC_STATUS *st, Stmt *s, char item, char *buf, int cap)
{
    return isc_dsql_sql_info(st, &s->h, 1, &item, cap, buf) ? -1 : 0;
}

static int info_int(const char *p, int n) { return isc_vax_integer(p, n); }

static SQLRETURN prepare(Stmt *s, const char *sql)
{
    ISC_STATUS st[20];
    char buf[64];
    drop_stmt(s);
    s->rows = -1;
    if (start_tr(s->c, st) || isc_dsql_allocate_statement(st, &s->c->db, &s->h)) return fberr(&s->d, st);
    s->out = new_sqlda(20);
    if (isc_dsql_prepare(st, &s->c->tr, &s->h, 0, sql, 3, s->out)) return fberr(&s->d, st);
    if (s->out->sqld > s->out->sqln) {
        int n = s->out->sqld;
        free(s->out);
        s->out = new_sqlda(n);
        if (isc_dsql_describe(st, &s->h, 1, s->out)) return fberr(&s->d, st);
    }
    s->in = new_sqlda(10);
    if (isc_dsql_describe_bind(st, &s->h, 1, s->in)) return fberr(&s->d, st);
    if (s->in->sqld > s->in->sqln) {
        int n = s->in->sqld;
        free(s->in);
        s->in = new_sqlda(n);
        if (isc_dsql_describe_bind(st, &s->h, 1, s->in)) return fberr(&s->d, st);
    }
    if (stmt_info(st, s, isc_info_sql_stmt_type, buf, sizeof buf)) return fberr(&s->d, st);
    s->type = buf[0] == isc_info_sql_stmt_type ? info_int(buf + 3, info_int(buf + 1, 2)) : 0;
    for (int i = 0; i < s->out->sqld; i++) {
        XSQLVAR *v = &s->out->sqlvar[i];
        v->sqldata = malloc(v->sqllen + 2);
        v->sqlind = malloc(sizeof(short));
    }
    s->got = calloc(s->out->sqld + 1, sizeof(SQLLEN));
    return SQL_SUCCESS;
}

/* Puts the bound value of parameter i into the input XSQLVAR as a Firebird type; Firebird converts. */
static SQLRETURN bind_in(Stmt *s, int i)
{
    XSQLVAR *v = &s->in->sqlvar[i];
    static short null_ind = -1, ok_ind = 0;
    if (i >= s->np || !s->p[i].ctype) return err(&s->d, "07002", "Parameter not bound");
    Param *p = &s->p[i];
    char *b = p->buf;
    struct tm tm = {0};
    free(p->str);
    p->str = NULL;
    v->sqldata = b;
    v->sqlscale = v->sqlsubtype = 0;
    v->sqlind = &ok_ind;
    if (p->ind && *p->ind == SQL_NULL_DATA) {
        v->sqltype = FB_LONG | 1;
        v->sqllen = 4;
        v->sqlind = &null_ind;
        return SQL_SUCCESS;
    }
    switch (p->ctype) {
    case SQL_C_WCHAR:
        p->str = w2u(p->ptr, !p->ind || *p->ind == SQL_NTS ? -1 : *p->ind / 2);
        v->sqltype = FB_TEXT;
        v->sqlsubtype = 4;   /* UTF8 */
        v->sqllen = strlen(p->str);
        v->sqldata = p->str;
        break;
    case SQL_C_SSHORT: v->sqltype = FB_SHORT; v->sqllen = 2; memcpy(b, p->ptr, 2); break;
    case SQL_C_SLONG: v->sqltype = FB_LONG; v->sqllen = 4; memcpy(b, p->ptr, 4); break;
    case SQL_C_SBIGINT: v->sqltype = FB_INT64; v->sqllen = 8; memcpy(b, p->ptr, 8); break;
    case SQL_C_FLOAT: v->sqltype = FB_FLOAT; v->sqllen = 4; memcpy(b, p->ptr, 4); break;
    case SQL_C_DOUBLE: v->sqltype = FB_DOUBLE; v->sqllen = 8; memcpy(b, p->ptr, 8); break;
    case SQL_C_NUMERIC: {   /* up to 64 bits of the 128-bit value */
        SQL_NUMERIC_STRUCT *nm = p->ptr;
        long long x = 0;
        for (int k = 7; k >= 0; k--) x = x << 8 | nm->val[k];
        *(long long *)b = nm->sign ? x : -x;
        v->sqltype = FB_INT64; v->sqllen = 8; v->sqlscale = -nm->scale;
        break;
    }
    case SQL_C_TYPE_TIMESTAMP: {
        SQL_TIMESTAMP_STRUCT *t = p->ptr;
        ISC_TIMESTAMP *ts = (ISC_TIMESTAMP *)b;
        tm.tm_year = t->year - 1900; tm.tm_mon = t->month - 1; tm.tm_mday = t->day;
        tm.tm_hour = t->hour; tm.tm_min = t->minute; tm.tm_sec = t->second;
        isc_encode_timestamp(&tm, ts);
        ts->timestamp_time += t->fraction / 100000;
        v->sqltype = FB_TIMESTAMP; v->sqllen = 8;
        break;
    }
    default:
        return err(&s->d, "HYC00", "Parameter C type not supported");
    }
    v->sqltype |= 1;
    return SQL_SUCCESS;
}

static SQLRETURN execute(Stmt *s)
{
    ISC_STATUS st[20];
    char buf[128];
    SQLRETURN r;
    close_cursor(s);
    if (!s->h) return err(&s->d, "HY010", "No statement prepared");
    for (int i = 0; i < s->in->sqld; i++) if ((r = bind_in(s, i)) != SQL_SUCCESS) return r;
    if (start_tr(s->c, st)) return fberr(&s->d, st);
    if (s->type == isc_info_sql_stmt_exec_procedure && s->out->sqld) {
        if (isc_dsql_execute2(st, &s->c->tr, &s->h, 3, s->in, s->out)) return fberr(&s->d, st);
        s->pending = 1;
    } else {
        if (isc_dsql_execute(st, &s->c->tr, &s->h, 3, s->in)) return fberr(&s->d, st);
        s->open = s->out->sqld > 0;
    }
    s->rows = -1;
    if (s->type != isc_info_sql_stmt_select && s->type != isc_info_sql_stmt_select_for_upd) {
        if (stmt_info(st, s, isc_info_sql_records, buf, sizeof buf)) return fberr(&s->d, st);
        s->rows = 0;
        if (buf[0] == isc_info_sql_records)
            for (char *p = buf + 3; *p != isc_info_end && p < buf + sizeof buf - 7; p += 3 + info_int(p + 1, 2))
                if (*p == isc_info_req_insert_count || *p == isc_info_req_update_count || *p == isc_info_req_delete_count)
                    s->rows += info_int(p + 3, info_int(p + 1, 2));
    }
    if (s->c->autocommit && (r = end_tran(s->c, 1)) != SQL_SUCCESS) { s->d = s->c->d; return r; }
    return SQL_SUCCESS;
}

static SQLRETURN prepare_w(Stmt *s, SQLWCHAR *text, SQLINTEGER len)
{
    s->d.has = 0;
    char *sql = w2u(text, len == SQL_NTS ? -1 : len);
    SQLRETURN r = prepare(s, sql);
    free(sql);
    return r;
}

SQLRETURN SQL_API SQLPrepareW(SQLHSTMT h, SQLWCHAR *text, SQLINTEGER len)
{
    return prepare_w(h, text, len);
}

SQLRETURN SQL_API SQLExecute(SQLHSTMT h)
{
    ((Stmt *)h)->d.has = 0;
    return execute(h);
}

SQLRETURN SQL_API SQLExecDirectW(SQLHSTMT h, SQLWCHAR *text, SQLINTEGER len)
{
    SQLRETURN r = prepare_w(h, text, len);
    return r == SQL_SUCCESS ? execute(h) : r;
}

SQLRETURN SQL_API SQLNumResultCols(SQLHSTMT h, SQLSMALLINT *n)
{
    Stmt *s = h;
    s->d.has = 0;
    *n = s->out ? s->out->sqld : 0;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLRowCount(SQLHSTMT h, SQLLEN *n)
{
    ((Stmt *)h)->d.has = 0;
    *n = ((Stmt *)h)->rows;
    return SQL_SUCCESS;
}

SQLRETURN SQL_API SQLMoreResults(SQLHSTMT h)
{
    ((Stmt *)h)->d.has = 0;
    close_cursor(h);
    return SQL_NO_DATA;
}

SQLRETURN SQL_API SQLFetch(SQLHSTMT h)
{
    Stmt *s = h;
    ISC_STATUS st[20];
    s->d.has = 0;
    if (s->pending) s->pending = 0;
    else if (!s->open) return SQL_NO_DATA;
    else {
        ISC_STATUS r = isc_dsql_fetch(st, &s->h, 3, s->out);
        if (r == 100) return SQL_NO_DATA;
        if (r) return fberr(&s->d, st);
    }
    memset(s->got, 0, s->out->sqld * sizeof(SQLLEN));
    return SQL_SUCCESS;
}

/* ---- result columns ---- */

static int bytes_per_char(XSQLVAR *v)
{
    int cs = v->sqlsubtype & 0xFF;
    return cs == 4 ? 4 : cs == 3 ? 3 : 1;
}

/* ODBC type, size (characters or digits), scale and type name of a result column */
static int col_type(XSQLVAR *v, SQLLEN *size, SQLLEN *scale, const char **name)
{
    int t = v->sqltype & ~1;
    *scale = 0;
    switch (t) {
    case FB_TEXT: *size = v->sqllen / bytes_per_char(v); *name = "CHAR"; return SQL_WCHAR;
    case FB_VARYING: *size = v->sqllen / bytes_per_char(v); *name = "VARCHAR"; return SQL_WVARCHAR;
    case FB_SHORT: case FB_LONG: case FB_INT64:
        *size = t == FB_SHORT ? 4 : t == FB_LONG ? 9 : 18;
        if (v->sqlscale < 0 || v->sqlsubtype == 1 || v->sqlsubtype == 2) {
            *scale = -v->sqlscale;
            *name = v->sqlsubtype == 2 ? "DECIMAL" : "NUMERIC";
            return v->sqlsubtype == 2 ? SQL_DECIMAL : SQL_NUMERIC;
        }
        if (t == FB_SHORT) { *size = 5; *name = "SMALLINT"; return SQL_SMALLINT; }
        if (t == FB_LONG) { *size = 10; *name = "INTEGER"; return SQL_INTEGER; }
        *size = 19; *name = "BIGINT"; return SQL_BIGINT;
    case FB_FLOAT: *size = 7; *name = "FLOAT"; return SQL_REAL;
    case FB_DOUBLE: case FB_D_FLOAT: *size = 15; *name = "DOUBLE PRECISION"; return SQL_DOUBLE;
    case FB_DATE: *size = 10; *name = "DATE"; return SQL_TYPE_DATE;
    case FB_TIME: *size = 13; *scale = 4; *name = "TIME"; return SQL_TYPE_TIME;
    case FB_TIMESTAMP: *size = 24; *scale = 4; *name = "TIMESTAMP"; return SQL_TYPE_TIMESTAMP;
    }
    *size = 0; *name = "UNSUPPORTED"; return SQL_WVARCHAR;
}

SQLRETURN SQL_API SQLColAttributeW(SQLHSTMT h, SQLUSMALLINT col, SQLUSMALLINT field, SQLPOINTER cval,
                                   SQLSMALLINT cap, SQLSMALLINT *clen, SQLLEN *nval)
{
    Stmt *s = h;
    s->d.has = 0;
    if (!s->out || col < 1 || col > s->out->sqld) return err(&s->d, "07009", "Invalid column number");
    XSQLVAR *v = &s->out->sqlvar[col - 1];
    SQLLEN size, scale, n = 0;
    char str[80];
    const char *name, *txt = NULL;
    int type = col_type(v, &size, &scale, &name);
    switch (field) {
    case SQL_DESC_CONCISE_TYPE: n = type; break;
    case SQL_COLUMN_PRECISION: n = size; break;
    case SQL_COLUMN_SCALE: n = scale; break;
    case SQL_DESC_OCTET_LENGTH: n = type == SQL_WCHAR || type == SQL_WVARCHAR ? size * 2 : v->sqllen; break;
    case SQL_DESC_NULLABLE: n = v->sqltype & 1 ? SQL_NULLABLE : SQL_NO_NULLS; break;
    case SQL_DESC_UNSIGNED: case SQL_DESC_AUTO_UNIQUE_VALUE: n = SQL_FALSE; break;
    case SQL_DESC_UPDATABLE: n = SQL_ATTR_READWRITE_UNKNOWN; break;
    case SQL_DESC_NAME: snprintf(str, sizeof str, "%.*s", v->aliasname_length, v->aliasname); txt = str; break;
    case SQL_DESC_TYPE_NAME: txt = name; break;
    default: return err(&s->d, "HY091", "Descriptor field not supported");
    }
    if (txt) return wout16(&s->d, txt, cval, cap, clen);
    if (nval) *nval = n;
    return SQL_SUCCESS;
}

static long long pow10ll(int n) { long long p = 1; while (n-- > 0) p *= 10; return p; }

/* text of a column value (UTF-8) into buf, or a pointer to the row buffer itself for text */
static const char *col_text(XSQLVAR *v, char *buf, size_t *len)
{
    char *d = v->sqldata;
    struct tm tm;
    switch (v->sqltype & ~1) {
    case FB_VARYING: *len = *(unsigned short *)d; return d + 2;
    case FB_TEXT: {
        /* CHAR(n) in a multi-byte set comes padded to n * bytes-per-char bytes: keep n characters */
        size_t n = v->sqllen, chars = 0, max = v->sqllen / bytes_per_char(v), i;
        for (i = 0; i < n; i++) if ((d[i] & 0xC0) != 0x80 && chars++ == max) break;
        *len = i;
        return d;
    }
    case FB_SHORT: case FB_LONG: case FB_INT64: {
        int t = v->sqltype & ~1;
        long long x = t == FB_SHORT ? *(short *)d : t == FB_LONG ? *(int *)d : *(long long *)d;
        if (v->sqlscale >= 0) sprintf(buf, "%lld", x * pow10ll(v->sqlscale));
        else {
            unsigned long long u = x < 0 ? -(unsigned long long)x : (unsigned long long)x, p = pow10ll(-v->sqlscale);
            sprintf(buf, "%s%llu.%0*llu", x < 0 ? "-" : "", u / p, -v->sqlscale, u % p);
        }
        break;
    }
    case FB_FLOAT: sprintf(buf, "%.7g", *(float *)d); break;
    case FB_DOUBLE: case FB_D_FLOAT: sprintf(buf, "%.15g", *(double *)d); break;
    case FB_DATE: isc_decode_sql_date((ISC_DATE *)d, &tm); strftime(buf, 32, "%Y-%m-%d", &tm); break;
    case FB_TIME:
        isc_decode_sql_time((ISC_TIME *)d, &tm);
        sprintf(buf, "%02d:%02d:%02d.%04u", tm.tm_hour, tm.tm_min, tm.tm_sec, *(ISC_TIME *)d % 10000);
        break;
    case FB_TIMESTAMP:
        isc_decode_timestamp((ISC_TIMESTAMP *)d, &tm);
        strftime(buf, 32, "%Y-%m-%d %H:%M:%S", &tm);
        sprintf(buf + strlen(buf), ".%04u", ((ISC_TIMESTAMP *)d)->timestamp_time % 10000);
        break;
    default: buf[0] = 0;
    }
    *len = strlen(buf);
    return buf;
}

static double col_double(XSQLVAR *v)
{
    char *d = v->sqldata, buf[64];
    size_t n;
    switch (v->sqltype & ~1) {
    case FB_SHORT: return *(short *)d / (double)pow10ll(-v->sqlscale);
    case FB_LONG: return *(int *)d / (double)pow10ll(-v->sqlscale);
    case FB_INT64: return *(long long *)d / (double)pow10ll(-v->sqlscale);
    case FB_FLOAT: return *(float *)d;
    case FB_DOUBLE: case FB_D_FLOAT: return *(double *)d;
    }
    const char *t = col_text(v, buf, &n);
    snprintf(buf, sizeof buf, "%.*s", (int)n, t);
    return strtod(buf, NULL);
}

static long long col_int(XSQLVAR *v)
{
    char *d = v->sqldata;
    int t = v->sqltype & ~1;
    if ((t == FB_SHORT || t == FB_LONG || t == FB_INT64) && v->sqlscale >= 0)
        return t == FB_SHORT ? *(short *)d : t == FB_LONG ? *(int *)d : *(long long *)d;
    return (long long)col_double(v);
}

/* date and time parts of a DATE, TIME or TIMESTAMP column; fraction in nanoseconds */
static int col_tm(XSQLVAR *v, struct tm *tm, unsigned *frac)
{
    memset(tm, 0, sizeof *tm);
    *frac = 0;
    switch (v->sqltype & ~1) {
    case FB_DATE: isc_decode_sql_date((ISC_DATE *)v->sqldata, tm); return 0;
    case FB_TIME:
        isc_decode_sql_time((ISC_TIME *)v->sqldata, tm);
        tm->tm_year = 0; tm->tm_mon = 0; tm->tm_mday = 1;
        *frac = *(ISC_TIME *)v->sqldata % 10000 * 100000;
        return 0;
    case FB_TIMESTAMP:
        isc_decode_timestamp((ISC_TIMESTAMP *)v->sqldata, tm);
        *frac = ((ISC_TIMESTAMP *)v->sqldata)->timestamp_time % 10000 * 100000;
        return 0;
    }
    return -1;
}

SQLRETURN SQL_API SQLGetData(SQLHSTMT h, SQLUSMALLINT col, SQLSMALLINT ctype, SQLPOINTER val, SQLLEN cap, SQLLEN *ind)
{
    Stmt *s = h;
    s->d.has = 0;
    if (!s->out || col < 1 || col > s->out->sqld) return err(&s->d, "07009", "Invalid column number");
    XSQLVAR *v = &s->out->sqlvar[col - 1];
    SQLLEN *got = &s->got[col - 1];
    struct tm tm;
    unsigned frac;
    if ((v->sqltype & 1) && *v->sqlind < 0) {
        if (!ind) return err(&s->d, "22002", "Indicator variable required but not supplied");
        *ind = SQL_NULL_DATA;
        return SQL_SUCCESS;
    }
    switch (ctype) {
    case SQL_C_WCHAR: {
        char buf[64];
        size_t n;
        const char *t = col_text(v, buf, &n);
        SQLWCHAR *w;
        SQLLEN total = u2w(t, n, &w) * 2;
        if (*got < 0) { free(w); return SQL_NO_DATA; }
        SQLLEN left = total - *got, room = cap >= 2 ? (cap - 2) / 2 * 2 : 0;
        SQLLEN k = left < room ? left : room;
        if (val && cap >= 2) {
            memcpy(val, (char *)w + *got, k);
            ((SQLWCHAR *)val)[k / 2] = 0;
        }
        free(w);
        if (ind) *ind = left;
        if (!val || cap < 2 || k < left) {   /* the rest comes with the next call */
            if (val && cap >= 2) *got += k;
            s->d.has = 1; strcpy(s->d.state, "01004"); s->d.native = 0;
            strcpy(s->d.msg, "[EvteLin][OdbcFb]String data, right truncated");
            return SQL_SUCCESS_WITH_INFO;
        }
        *got = -1;
        return SQL_SUCCESS;
    }
    case SQL_C_SSHORT: *(short *)val = col_int(v); if (ind) *ind = 2; return SQL_SUCCESS;
    case SQL_C_SLONG: *(int *)val = col_int(v); if (ind) *ind = 4; return SQL_SUCCESS;
    case SQL_C_SBIGINT: *(long long *)val = col_int(v); if (ind) *ind = 8; return SQL_SUCCESS;
    case SQL_C_FLOAT: *(float *)val = col_double(v); if (ind) *ind = 4; return SQL_SUCCESS;
    case SQL_C_DOUBLE: *(double *)val = col_double(v); if (ind) *ind = 8; return SQL_SUCCESS;
    case SQL_C_TYPE_DATE: {
        SQL_DATE_STRUCT *d = val;
        if (col_tm(v, &tm, &frac)) break;
        d->year = tm.tm_year + 1900; d->month = tm.tm_mon + 1; d->day = tm.tm_mday;
        if (ind) *ind = sizeof *d;
        return SQL_SUCCESS;
    }
    case SQL_C_TYPE_TIME: {
        SQL_TIME_STRUCT *t = val;
        if (col_tm(v, &tm, &frac)) break;
        t->hour = tm.tm_hour; t->minute = tm.tm_min; t->second = tm.tm_sec;
        if (ind) *ind = sizeof *t;
        return SQL_SUCCESS;
    }
    case SQL_C_TYPE_TIMESTAMP: {
        SQL_TIMESTAMP_STRUCT *t = val;
        if (col_tm(v, &tm, &frac)) break;
        t->year = tm.tm_year + 1900; t->month = tm.tm_mon + 1; t->day = tm.tm_mday;
        t->hour = tm.tm_hour; t->minute = tm.tm_min; t->second = tm.tm_sec; t->fraction = frac;
        if (ind) *ind = sizeof *t;
        return SQL_SUCCESS;
    }
    default:
        return err(&s->d, "HYC00", "Target C type not supported");
    }
    return err(&s->d, "07006", "Restricted data type attribute violation");
}

/* ---- diagnostics out ---- */

SQLRETURN SQL_API SQLGetDiagRecW(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLWCHAR *state,
                                 SQLINTEGER *native, SQLWCHAR *msg, SQLSMALLINT cap, SQLSMALLINT *len)
{
    Diag *d = h, tmp;
    SQLSMALLINT n;
    if (!d || rec != 1 || !d->has) return SQL_NO_DATA;
    if (state) wout(&tmp, d->state, state, 12, NULL);
    if (native) *native = d->native;
    SQLRETURN r = wout16(&tmp, d->msg, msg, cap * 2, &n);
    if (len) *len = n / 2;
    return r;
}

/* unixODBC wants this entry point to be there before it reads a driver's errors */
SQLRETURN SQL_API SQLGetDiagFieldW(SQLSMALLINT type, SQLHANDLE h, SQLSMALLINT rec, SQLSMALLINT field,
                                   SQLPOINTER val, SQLSMALLINT cap, SQLSMALLINT *len)
{
    Diag *d = h, tmp;
    if (rec == 0 && field == SQL_DIAG_NUMBER) { *(SQLINTEGER *)val = d->has; return SQL_SUCCESS; }
    if (rec != 1 || !d->has) return SQL_NO_DATA;
    switch (field) {
    case SQL_DIAG_SQLSTATE: return wout16(&tmp, d->state, val, cap, len);
    case SQL_DIAG_MESSAGE_TEXT: return wout16(&tmp, d->msg, val, cap, len);
    case SQL_DIAG_NATIVE: *(SQLINTEGER *)val = d->native; return SQL_SUCCESS;
    }
    return SQL_ERROR;
}
