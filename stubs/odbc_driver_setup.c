/*
 * Stand-in for the setup library of the suite's ODBC driver, which can't be had: the ConfigDSN
 * entry that unixODBC's SQLConfigDataSource calls. It adds the data source with every attribute
 * of the list, and removes it on ODBC_REMOVE_DSN. It has no driver behind it.
 * Build: gcc -shared -fPIC odbc_driver_setup.c -o libodbcdriversetup.so -lodbcinst
 */
#include <string.h>
#include <sqlext.h>
#include <odbcinst.h>

BOOL INSTAPI ConfigDSN(HWND hwndParent, WORD fRequest, LPCSTR lpszDriver, LPCSTR lpszAttributes)
{
    char dsn[SQL_MAX_DSN_LENGTH + 1] = "";
    LPCSTR attribute;

    for (attribute = lpszAttributes; *attribute; attribute += strlen(attribute) + 1)
    {
        if (strncmp(attribute, "DSN=", 4) == 0)
        {
            strncpy(dsn, attribute + 4, SQL_MAX_DSN_LENGTH);
        }
    }
    if (!*dsn)
    {
        return 0;
    }
    if (fRequest == ODBC_REMOVE_DSN)
    {
        return SQLRemoveDSNFromIni(dsn);
    }
    if (fRequest == ODBC_ADD_DSN && !SQLWriteDSNToIni(dsn, lpszDriver))
    {
        return 0;
    }
    for (attribute = lpszAttributes; *attribute; attribute += strlen(attribute) + 1)
    {
        char key[256];
        const char *equals = strchr(attribute, '=');
        size_t length = equals ? (size_t)(equals - attribute) : 0;

        if (length == 0 || length >= sizeof(key) || strncmp(attribute, "DSN=", 4) == 0)
        {
            continue;
        }
        memcpy(key, attribute, length);
        key[length] = '\0';
        if (!SQLWritePrivateProfileString(dsn, key, equals + 1, "ODBC.INI"))
        {
            return 0;
        }
    }
    return 1;
}
