#!/usr/bin/env bash
# Starts the SQL Server stand-in: a PostgreSQL 15 cluster in .run/pgdata (or /tmp/sqlserver-pgdata) and the TDS server over it
# (Program.cs) on 127.0.0.1:$SQLSERVER_PORT (default 14330). Idempotent; installs nothing.
# Databases "cms" (cms.sql) and "source" (source.sql) are created from their scripts when missing
# or when their script changed.
#   start.sh           start what isn't running
#   start.sh reload    drop and recreate both databases from their scripts
#   start.sh restart   rebuild and restart the TDS server
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
RUN="$(cd "$HERE/../.." && pwd)/.run"
PGDATA="$RUN/pgdata"
mkdir -p "$RUN"
# PostgreSQL runs as the postgres user, which must be able to reach its data folder.
if [ "$(id -u)" = 0 ] && ! runuser -u postgres -- test -x "$RUN"; then PGDATA="/tmp/sqlserver-pgdata"; fi
export PGOPTIONS="-c client_min_messages=warning"
PGBIN=/usr/lib/postgresql/15/bin
export SQLSERVER_PORT="${SQLSERVER_PORT:-14330}" SQLSERVER_PGPORT="${SQLSERVER_PGPORT:-54330}"

as_postgres() { if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else "$@"; fi; }
sql() { psql -h 127.0.0.1 -p "$SQLSERVER_PGPORT" -U postgres -v ON_ERROR_STOP=1 -q "$@"; }

if [ ! -s "$PGDATA/PG_VERSION" ]; then
  mkdir -p "$PGDATA"
  [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA"
  as_postgres "$PGBIN/initdb" -D "$PGDATA" -U postgres -A trust -E UTF8 >"$RUN/initdb.log"
fi
if ! as_postgres "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; then
  as_postgres "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/server.log" -w start \
    -o "-p $SQLSERVER_PGPORT -c listen_addresses=127.0.0.1 -c unix_socket_directories=$PGDATA" >/dev/null
fi

for db in cms source; do
  if [ ! -f "$HERE/$db.sql" ]; then echo "SQL Server stand-in: $HERE/$db.sql is missing" >&2; continue; fi
  loaded="$PGDATA/$db.sql.md5"
  if [ "${1:-}" = reload ] || [ "$(md5sum <"$HERE/$db.sql")" != "$(cat "$loaded" 2>/dev/null)" ]; then
    sql -d postgres -c "DROP DATABASE IF EXISTS $db WITH (FORCE)"
    rm -f "$loaded"
  fi
  if [ ! -f "$loaded" ]; then
    sql -d postgres -c "CREATE DATABASE $db"
    sql -d "$db" -f "$HERE/$db.sql"
    md5sum <"$HERE/$db.sql" >"$loaded"
  fi
done

PIDFILE="$RUN/sqlserver.pid"
if [ "${1:-}" = restart ] && [ -f "$PIDFILE" ]; then
  kill "$(cat "$PIDFILE")" 2>/dev/null || true
  rm -f "$PIDFILE"
  sleep 1
fi
if ! (exec 3<>"/dev/tcp/127.0.0.1/$SQLSERVER_PORT") 2>/dev/null; then
  # Built apart from the solution's output, so that a build of the solution leaves the running server alone.
  dotnet build "$HERE/SqlServer.csproj" -nologo -v q -o "$RUN/sqlserver" >"$RUN/sqlserver-build.log"
  nohup dotnet "$RUN/sqlserver/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 &
  echo $! >"$PIDFILE"
  for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$SQLSERVER_PORT") 2>/dev/null && exit 0
    sleep 0.2
  done
  echo "SQL Server stand-in did not start; see $RUN/sqlserver.log" >&2
  exit 1
fi
