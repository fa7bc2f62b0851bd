#!/usr/bin/env bash
# Stands in for two Concept practices, MAIN and SOUTH, of workstation WS1, and for their Pervasive
# engine's ODBC side. Lays out the Concept server folder (concept.ini, DDF/FILE.DDF), each
# practice's data path (MSEVENT.BTR and concept.db, the SQLite file of the practice tables from
# pervasive-seed.sql), the workstation's registry key (Mono keeps HKLM under /etc/mono/registry),
# and the shared DSN over an empty SQLite file. The practice DSNs and Pervasive database names are
# left for Commgr to create through the W3DBAV80 stand-in, so those of an earlier run are removed.
# Usage: setup-pervasive.sh [folder]   (default /var/lib/hl7-concept)
# Needs the Debian packages unixodbc, libsqliteodbc and sqlite3.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dir=$(mkdir -p "${1:-/var/lib/hl7-concept}" && cd "${1:-/var/lib/hl7-concept}" && pwd)

mkdir -p "$dir/server/DDF"
: > "$dir/server/DDF/FILE.DDF"
printf '[General]\nVersion=4.4\n\n[System Name:MAIN]\nData Path=%s/data/MAIN\n\n[System Name:SOUTH]\nData Path=%s/data/SOUTH\n' "$dir" "$dir" > "$dir/server/concept.ini"
for practice in MAIN SOUTH; do
	mkdir -p "$dir/data/$practice"
	: > "$dir/data/$practice/MSEVENT.BTR"
	rm -f "$dir/data/$practice/concept.db"
	sqlite3 "$dir/data/$practice/concept.db" < "$here/pervasive-seed.sql"
done

key="/etc/mono/registry/LocalMachine/software/national data/concept/workstation/ws1"
mkdir -p "$key"
printf '<values>\n<value name="Server Path"\ntype="string">%s</value>\n</values>\n' "$dir/server" > "$key/values.xml"

databases=${W3DBAV80_DATABASES:-/var/lib/w3dbav80/databases}
mkdir -p "$(dirname "$databases")"
rm -f "$databases"

if ! odbcinst -q -d -n SQLite3 > /dev/null 2>&1; then
	printf '[SQLite3]\nDescription=SQLite3 ODBC Driver\nDriver=libsqlite3odbc.so\nSetup=libsqlite3odbc.so\n' | odbcinst -i -d -r
fi
touch "$(odbcinst -j | sed -n 's/^SYSTEM DATA SOURCES: //p')"
for dsn in ws1MAINDSN ws1SOUTHDSN HL7Shared; do
	odbcinst -u -s -l -n "$dsn" > /dev/null 2>&1 || true
done
rm -f "$dir/shared.db"
sqlite3 "$dir/shared.db" "VACUUM;"
printf '[HL7Shared]\nDriver=SQLite3\nDatabase=%s/shared.db\n' "$dir" | odbcinst -i -s -l -r
echo "Concept practices MAIN and SOUTH of workstation WS1 in $dir; shared DSN HL7Shared"
