/*
 * Stand-in for an ODBC driver's setup library: none of Debian's drivers ships one, so unixODBC's
 * SQLConfigDataSource has nothing to hand a request to. This ConfigDSN adds, configures and removes
 * a DSN from the "key=value\0...\0\0" attributes with odbcinst's own calls.
 */
#include <string.h>
#include <odbcinst.h>

#ifndef TRUE
#define TRUE 1
#define FALSE 0
#endif

BOOL INSTAPI ConfigDSN(HWND hwnd, WORD request, LPCSTR driver, LPCSTR attributes)
{
    const char *dsn = NULL;
    const char *item;
    char key[256];

    (void)hwnd;
    for (item = attributes; item && *item; item += strlen(item) + 1)
        if (strncasecmp(item, "DSN=", 4) == 0)
            dsn = item + 4;
    if (dsn == NULL || *dsn == '\0')
        return FALSE;

    if (request == ODBC_REMOVE_DSN)
        return SQLRemoveDSNFromIni(dsn);
    if (request == ODBC_ADD_DSN && !SQLWriteDSNToIni(dsn, driver))
        return FALSE;
    if (request != ODBC_ADD_DSN && request != ODBC_CONFIG_DSN)
        return FALSE;

    for (item = attributes; *item; item += strlen(item) + 1)
    {
        const char *value = strchr(item, '=');
        size_t length;
        if (value == NULL || item == dsn - 4)
            continue;
        length = (size_t)(value - item);
        if (length >= sizeof(key))
            return FALSE;
        memcpy(key, item, length);
        key[length] = '\0';
        if (!SQLWritePrivateProfileString(dsn, key, value + 1, "ODBC.INI"))
            return FALSE;
    }
    return TRUE;
}
