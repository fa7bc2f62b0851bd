#!/usr/bin/env bash
# Stands in for a Concept practice's Pervasive engine and its ODBC set-up. Makes SQLite files
# for the practice (from pervasive-seed.sql) and for the shared data (the shared HL7 tables from
# 009's scripts, since Commgr creates them only for the other database types), registers the
# SQLite3 ODBC driver with unixODBC when it is missing, and writes both DSNs as system DSNs.
# Usage: setup-pervasive.sh [data folder] [practice DSN] [shared DSN]
# Needs the Debian packages unixodbc, libsqliteodbc and sqlite3.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
scripts="$here/../../009_HL7DataLayerPervasiveDL/Scripts"
dir=$(mkdir -p "${1:-/var/lib/hl7-pervasive}" && cd "${1:-/var/lib/hl7-pervasive}" && pwd)
practice=${2:-ConceptPractice}
shared=${3:-HL7Shared}

rm -f "$dir/practice.db" "$dir/shared.db"
sqlite3 "$dir/practice.db" < "$here/pervasive-seed.sql"
for t in Connections Activity Version; do
	sqlite3 "$dir/shared.db" < "$scripts/${t}TblCreate.txt"
done

if ! odbcinst -q -d -n SQLite3 > /dev/null 2>&1; then
	printf '[SQLite3]\nDescription=SQLite3 ODBC Driver\nDriver=libsqlite3odbc.so\nSetup=libsqlite3odbc.so\n' | odbcinst -i -d -r
fi

touch "$(odbcinst -j | sed -n 's/^SYSTEM DATA SOURCES: //p')"
for dsn in "$practice:practice" "$shared:shared"; do
	odbcinst -u -s -l -n "${dsn%%:*}" > /dev/null 2>&1 || true
	printf '[%s]\nDriver=SQLite3\nDatabase=%s/%s.db\n' "${dsn%%:*}" "$dir" "${dsn##*:}" | odbcinst -i -s -l -r
done
echo "Practice DSN $practice and shared DSN $shared point to SQLite files in $dir"
