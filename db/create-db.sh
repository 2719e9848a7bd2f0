#!/bin/bash
# Creates a Firebird database file (dialect 3, UTF8, SYSDBA/masterkey) and runs
# every db/*.sql into it in name order. Usage: db/create-db.sh <path-of-new.fdb>
set -euo pipefail
if [ $# -ne 1 ]; then echo "usage: $0 <path-of-new.fdb>" >&2; exit 2; fi
db=$1
case $db in /*) ;; *) db=$PWD/$db ;; esac
dir=$(cd "$(dirname "$0")" && pwd)
isql=isql-fb

run() {  # isql with the given arguments; fails on the first error isql reports
    local out
    out=$("$isql" -q -b -user SYSDBA -password masterkey "$@" 2>&1) || { echo "$out" >&2; return 1; }
    if grep -qE '^(Statement failed|SQL error code|Dynamic SQL Error|Unsuccessful)' <<<"$out"; then
        echo "$out" >&2; return 1
    fi
    [ -z "$out" ] || echo "$out"
}

echo "CREATE DATABASE '$db' USER 'SYSDBA' PASSWORD 'masterkey' DEFAULT CHARACTER SET UTF8;" | run -s 3
for f in "$dir"/*.sql; do
    [ -e "$f" ] || continue
    echo "== $(basename "$f")"
    run -ch UTF8 -i "$f" "$db"
done
