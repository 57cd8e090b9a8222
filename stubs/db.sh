#!/usr/bin/env bash
# Starts a MariaDB server of its own (Debian's mariadb-server) on 127.0.0.1 and loads the schema
# of src/Data/Sql into a new database "brideren".   Usage: stubs/db.sh [PORT] [DATA_FOLDER]
set -euo pipefail
port=${1:-3307}
data=${2:-/tmp/brideren-db}
root=$(cd "$(dirname "$0")/.." && pwd)
if [ ! -d "$data/mysql" ]; then
  mkdir -p "$data"
  mariadb-install-db --user=root --datadir="$data" --auth-root-authentication-method=normal >"$data.install.log" 2>&1
fi
if ! mariadb-admin --protocol=tcp -h127.0.0.1 -P"$port" -uroot ping >/dev/null 2>&1; then
  mariadbd --user=root --datadir="$data" --port="$port" --bind-address=127.0.0.1 \
    --socket="$data/mysqld.sock" --pid-file="$data/mysqld.pid" --skip-log-bin >"$data.log" 2>&1 &
  for _ in $(seq 100); do
    mariadb-admin --protocol=tcp -h127.0.0.1 -P"$port" -uroot ping >/dev/null 2>&1 && break
    sleep 0.2
  done
fi
db="mariadb --protocol=tcp -h127.0.0.1 -P$port -uroot"
$db -e "DROP DATABASE IF EXISTS brideren; CREATE DATABASE brideren CHARACTER SET utf8mb4;"
for f in "$root"/src/Data/Sql/*.sql; do $db brideren <"$f"; done
echo "MariaDB on 127.0.0.1:$port, database brideren, data in $data"
