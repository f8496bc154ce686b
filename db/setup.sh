#!/bin/bash
# Stands in for the SQL Server databases and the till's Access file: prepares PostgreSQL (run as root on
# Debian with postgresql installed). Recreates posdb (servers) and mdb_posdata (PosData.mdb), loads
# compat.sql into both, then the schema and data files that exist. Stops at the first SQL error.
set -e
export PGOPTIONS="-c client_min_messages=warning"
cd "$(dirname "$0")"
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q online; then
    pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main
    pg_ctlcluster "$ver" main start
fi
psu() { su postgres -c "psql -X -q -v ON_ERROR_STOP=1 $*"; }
for i in $(seq 30); do psu "-c 'select 1'" >/dev/null 2>&1 && break; sleep 1; done
psu "-c \"alter user postgres password 'postgres'\""
hba=$(psu "-At -c 'show hba_file'")
if ! grep -q '^host all all 127.0.0.1/32 md5 # pgbridge' "$hba"; then
    sed -i '1i host all all 127.0.0.1/32 md5 # pgbridge\nhost all all ::1/128 md5 # pgbridge' "$hba"
    psu "-c 'select pg_reload_conf()'" >/dev/null
fi
load() {   # database file...
    for f in "${@:2}"; do
        [ -f "$f" ] || continue
        echo "$1 <- $f"
        su postgres -c "psql -X -q -v ON_ERROR_STOP=1 -d $1 -f -" < "$f" >/dev/null
    done
}
for d in posdb mdb_posdata; do
    psu "-c 'drop database if exists $d with (force)'"
    psu "-c \"create database $d encoding 'UTF8' template template0\""
    load $d compat.sql
done
load posdb server.sql server_data.sql forms*.sql
load mdb_posdata local.sql local_data.sql forms_day.sql
# the casing of every identifier the schema files write (the bridge gives result columns back in it)
names=$(cat *.sql | sed "s/--.*//; s/'[^']*'//g" | grep -oE '\b[A-Za-z_][A-Za-z0-9_]*\b' | grep '[A-Z]' | sort -u)
for d in posdb mdb_posdata; do
    printf '%s\n' "$names" | su postgres -c "psql -X -q -v ON_ERROR_STOP=1 -d $d -c 'create table pgbridge_names(name text)' -c '\\copy pgbridge_names from stdin'"
done
