#!/usr/bin/env bash
# Stands in for the practice system's SQL Server database: loads practice-sqlserver.sql into
# DATAFOLDER/CATALOG.db (CATALOG defaults to Practice), the file the SQL Server stand-in serves
# for that catalog. An existing file is replaced.
set -euo pipefail
folder="${1:?usage: setup-sqlserver.sh DATAFOLDER [CATALOG]}"
catalog="${2:-Practice}"
mkdir -p "$folder"
rm -f "$folder/$catalog.db"
sqlite3 "$folder/$catalog.db" < "$(dirname "$0")/practice-sqlserver.sql"
echo "practice seed loaded into $folder/$catalog.db"
