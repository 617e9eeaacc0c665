#!/usr/bin/env bash
# Stand-in for the Oracle MES server: a private MariaDB in Oracle mode on 127.0.0.1:1521,
# loaded with the project's schema (sql/schema.sql), the stand-in procedures beside this script
# and the users that the connect strings name. Idempotent: a running server is reused.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
top=$(cd "$here/../.." && pwd)
data=${MES_DB_DIR:-/var/tmp/mes-mariadb}
sock=$data/mysqld.sock
cli() { mariadb --socket="$sock" -uroot "$@"; }
if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
    if [ ! -d "$data/mysql" ]; then
        mkdir -p "$data"
        mariadb-install-db --user=root --datadir="$data" --auth-root-authentication-method=socket >/dev/null
    fi
    mariadbd --no-defaults --user=root --datadir="$data" --socket="$sock" --pid-file="$data/mysqld.pid" \
        --bind-address=127.0.0.1 --port=1521 --sql-mode=ORACLE --lower-case-table-names=1 \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        --log-error="$data/error.log" >/dev/null 2>&1 &
    for i in $(seq 1 60); do
        mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
        sleep 0.5
    done
fi
cli -e "CREATE DATABASE IF NOT EXISTS mes CHARACTER SET utf8mb4"
cli mes < "$here/users.sql"
cli mes < "$top/sql/schema.sql"
for f in "$here"/*.prc.sql; do cli mes < "$f"; done
