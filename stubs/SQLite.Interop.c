/* A stand-in for System.Data.SQLite's native library SQLite.Interop, which is served for linux-x64 only.
   The standard sqlite3_* entry points come from Debian's libsqlite3, which this library links;
   here stand only the *_interop entry points that the managed code calls on the site's paths,
   each a thin wrapper over the sqlite3 call of the same stem, and the two SQL functions that
   the EF6 provider's SQL calls. */
#include <sqlite3.h>
#include <string.h>

/* The number of UTF-8 characters in the first n bytes of s. */
static int chars(const unsigned char *s, int n)
{
    int count = 0;
    for (int i = 0; i < n; i++)
        if ((s[i] & 0xC0) != 0x80) count++;
    return count;
}

/* last_rows_affected(): the rows changed by the connection's last INSERT, UPDATE or DELETE. */
static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

/* charindex(needle, haystack): the 1-based character position of needle, 0 when absent. */
static void charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const unsigned char *needle = sqlite3_value_text(argv[0]);
    const unsigned char *haystack = sqlite3_value_text(argv[1]);
    if (!needle || !haystack) return;
    const char *found = strstr((const char *)haystack, (const char *)needle);
    sqlite3_result_int(ctx, found ? chars(haystack, (const unsigned char *)found - haystack) + 1 : 0);
}

int sqlite3_open_interop(const char *name, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(name, db, flags, vfs);
    if (rc == SQLITE_OK && extFuncs)
    {
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
        sqlite3_create_function(*db, "charindex", 2, SQLITE_UTF8, 0, charindex, 0, 0);
    }
    return rc;
}

int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nbytes, sqlite3_stmt **stmt, const char **tail, int *left)
{
    int rc = sqlite3_prepare_v2(db, sql, nbytes, stmt, tail);
    *left = nbytes - (int)(*tail - sql);
    return rc;
}

int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }

/* A string, and its length in bytes through len. */
static const char *text(const char *s, int *len)
{
    *len = s ? (int)strlen(s) : 0;
    return s;
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len) { return text(sqlite3_errmsg(db), len); }
const char *sqlite3_column_name_interop(sqlite3_stmt *stmt, int i, int *len) { return text(sqlite3_column_name(stmt, i), len); }
const char *sqlite3_column_decltype_interop(sqlite3_stmt *stmt, int i, int *len) { return text(sqlite3_column_decltype(stmt, i), len); }
const char *sqlite3_bind_parameter_name_interop(sqlite3_stmt *stmt, int i, int *len) { return text(sqlite3_bind_parameter_name(stmt, i), len); }

const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const unsigned char *s = sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return s;
}
