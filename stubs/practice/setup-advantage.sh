#!/usr/bin/env bash
# Stand-in data for Advantage: makes FOLDER/practice.db (the seeded practice tables) and an empty
# FOLDER/shared.db for the shared HL7 tables. Usage: setup-advantage.sh FOLDER
set -euo pipefail
dir="${1:?usage: setup-advantage.sh FOLDER}"
mkdir -p "$dir"
rm -f "$dir/practice.db" "$dir/shared.db"
sqlite3 "$dir/practice.db" < "$(dirname "$0")/advantage-seed.sql"
sqlite3 "$dir/shared.db" "VACUUM;"
echo "practice: $dir/practice.db  shared: $dir/shared.db"
