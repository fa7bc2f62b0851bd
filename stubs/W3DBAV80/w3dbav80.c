/*
 * Stand-in for the Pervasive Distributed Tuning Interface library (W3DBAV80.DLL), with the calls
 * that CConceptInfo makes. Mono's dllmap points W3DBAV80.DLL at this library. Pervasive PSQL is
 * not here: the database names it keeps (name, dictionary path, data path) are lines of a text
 * file (W3DBAV80_DATABASES, else /var/lib/w3dbav80/databases), and the DSNs it lists and writes
 * are real unixODBC data sources for the SQLite ODBC driver, whose database file is concept.db in
 * the database's data path. Every call returns 0 (P_OK) on success, otherwise a PvErrors code.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sql.h>
#include <sqlext.h>
#include <odbcinst.h>

#define P_OK 0
#define P_E_NULL_PTR 7002
#define P_E_BUFFER_TOO_SMALL 7003
#define P_E_FAIL 7004
#define P_E_OUT_OF_RANGE 7006
#define P_E_DUPLICATE_NAME 7012
#define P_E_NOT_EXIST 7013

#define MAX_DBS 64
#define NAME_LEN 256
#define PATH_LEN 1024

static char db_name[MAX_DBS][NAME_LEN];
static char db_dict[MAX_DBS][PATH_LEN];
static char db_data[MAX_DBS][PATH_LEN];
static int db_count;

static const char *list_file(void)
{
	const char *file = getenv("W3DBAV80_DATABASES");
	return file ? file : "/var/lib/w3dbav80/databases";
}

/* Reads the kept database names; a missing file means none. */
static void load(void)
{
	char line[NAME_LEN + 2 * PATH_LEN];
	FILE *f = fopen(list_file(), "r");
	db_count = 0;
	if (!f)
		return;
	while (db_count < MAX_DBS && fgets(line, sizeof line, f))
	{
		char *dict = strchr(line, '|'), *data = dict ? strchr(dict + 1, '|') : NULL;
		if (!data)
			continue;
		*dict++ = 0;
		*data++ = 0;
		data[strcspn(data, "\n")] = 0;
		snprintf(db_name[db_count], NAME_LEN, "%s", line);
		snprintf(db_dict[db_count], PATH_LEN, "%s", dict);
		snprintf(db_data[db_count], PATH_LEN, "%s", data);
		db_count++;
	}
	fclose(f);
}

static short save(void)
{
	FILE *f = fopen(list_file(), "w");
	int i;
	if (!f)
		return P_E_FAIL;
	for (i = 0; i < db_count; i++)
		fprintf(f, "%s|%s|%s\n", db_name[i], db_dict[i], db_data[i]);
	fclose(f);
	return P_OK;
}

static int find(const char *name)
{
	int i;
	for (i = 0; i < db_count; i++)
		if (strcasecmp(db_name[i], name) == 0)
			return i;
	return -1;
}

short PvStart(int reserved)
{
	return P_OK;
}

short PvStop(int *preserved)
{
	return P_OK;
}

/* The ODBC data source names, separated by ';'. *size holds the buffer's size on entry and the
   length needed on return. */
short PvListDSNs(int handle, int *size, char *list, char filtering)
{
	SQLHENV env;
	SQLCHAR dsn[SQL_MAX_DSN_LENGTH + 1], desc[256];
	SQLSMALLINT dsnLen, descLen;
	SQLUSMALLINT direction = SQL_FETCH_FIRST;
	int capacity, used = 0;
	if (!size || !list)
		return P_E_NULL_PTR;
	capacity = *size > 0 ? *size : 1;
	list[0] = 0;
	if (!SQL_SUCCEEDED(SQLAllocHandle(SQL_HANDLE_ENV, SQL_NULL_HANDLE, &env)))
		return P_E_FAIL;
	SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (SQLPOINTER)SQL_OV_ODBC3, 0);
	while (SQL_SUCCEEDED(SQLDataSources(env, direction, dsn, sizeof dsn, &dsnLen, desc, sizeof desc, &descLen)))
	{
		direction = SQL_FETCH_NEXT;
		if (used + dsnLen + 2 > capacity)
		{
			SQLFreeHandle(SQL_HANDLE_ENV, env);
			return P_E_BUFFER_TOO_SMALL;
		}
		used += sprintf(list + used, "%s%s", used ? ";" : "", (char *)dsn);
	}
	SQLFreeHandle(SQL_HANDLE_ENV, env);
	*size = used + 1;
	return P_OK;
}

short PvGetDbNamesData(int handle, int *count)
{
	if (!count)
		return P_E_NULL_PTR;
	load();
	*count = db_count;
	return P_OK;
}

/* Name number sequence (from 1) of the list PvGetDbNamesData read. */
short PvGetDbName(int handle, int sequence, int *bufSize, char *name)
{
	size_t len;
	if (!bufSize || !name)
		return P_E_NULL_PTR;
	if (sequence < 1 || sequence > db_count)
		return P_E_OUT_OF_RANGE;
	len = strlen(db_name[sequence - 1]) + 1;
	if (*bufSize > 0 && (size_t)*bufSize < len)
		return P_E_BUFFER_TOO_SMALL;
	memcpy(name, db_name[sequence - 1], len);
	*bufSize = (int)len;
	return P_OK;
}

short PvFreeDbNamesData(int handle)
{
	db_count = 0;
	return P_OK;
}

short PvCreateDatabase(int handle, const char *name, const char *dictPath, const char *dataPath, int flags)
{
	if (!name || !dictPath || !dataPath)
		return P_E_NULL_PTR;
	load();
	if (find(name) >= 0)
		return P_E_DUPLICATE_NAME;
	if (db_count == MAX_DBS)
		return P_E_FAIL;
	snprintf(db_name[db_count], NAME_LEN, "%s", name);
	snprintf(db_dict[db_count], PATH_LEN, "%s", dictPath);
	snprintf(db_data[db_count], PATH_LEN, "%s", dataPath);
	db_count++;
	return save();
}

short PvDropDatabase(int handle, const char *name, char option)
{
	int i;
	if (!name)
		return P_E_NULL_PTR;
	load();
	i = find(name);
	if (i < 0)
		return P_E_NOT_EXIST;
	for (db_count--; i < db_count; i++)
	{
		strcpy(db_name[i], db_name[i + 1]);
		strcpy(db_dict[i], db_dict[i + 1]);
		strcpy(db_data[i], db_data[i + 1]);
	}
	return save();
}

/* A system DSN for the SQLite ODBC driver over concept.db in the named database's data path. */
short PvCreateDSN(int handle, const char *dsnName, const char *dsnDesc, const char *dbName, int openMode)
{
	char file[PATH_LEN + 16];
	int i;
	if (!dsnName || !dbName)
		return P_E_NULL_PTR;
	load();
	i = find(dbName);
	if (i < 0)
		return P_E_NOT_EXIST;
	snprintf(file, sizeof file, "%s/concept.db", db_data[i]);
	SQLSetConfigMode(ODBC_SYSTEM_DSN);
	if (!SQLWriteDSNToIni(dsnName, "SQLite3")
		|| !SQLWritePrivateProfileString(dsnName, "Description", dsnDesc ? dsnDesc : "", "odbc.ini")
		|| !SQLWritePrivateProfileString(dsnName, "Database", file, "odbc.ini"))
		return P_E_FAIL;
	return P_OK;
}
