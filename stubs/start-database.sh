#!/usr/bin/env bash
# Stand-in for SQL Server, which can't be had here: starts MariaDB (Debian's mariadb-server) on a
# fresh datadir of its own, on 127.0.0.1:3306, with --sql-mode=MSSQL (square-bracket names) and
# --lower-case-table-names=1 (the suit writes tb_user and Tb_User for one table), creates the
# database dbo with 005's schema and the suit's login velnetia. An instance that this script
# started before is stopped first. VELNETIA_DB_DIR sets where the datadir goes.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dir=${VELNETIA_DB_DIR:-/tmp/velnetia-mariadb}
if [ -f "$dir/mariadb.pid" ]; then
  pid=$(cat "$dir/mariadb.pid")
  kill "$pid" 2>/dev/null || true
  while kill -0 "$pid" 2>/dev/null; do sleep 1; done
fi
rm -rf "$dir"
mkdir -p "$dir"
options=(--no-defaults --datadir="$dir/data" --user=root --lower-case-table-names=1)
mariadb-install-db "${options[@]}" --auth-root-authentication-method=normal > "$dir/install.log" 2>&1
setsid mariadbd "${options[@]}" --socket="$dir/mysqld.sock" --pid-file="$dir/mariadb.pid" \
  --bind-address=127.0.0.1 --port=3306 --sql-mode=MSSQL --log-error="$dir/error.log" < /dev/null > /dev/null 2>&1 &
client=(mariadb --no-defaults --socket="$dir/mysqld.sock" -uroot)
for _ in $(seq 60); do
  "${client[@]}" -e "select 1" > /dev/null 2>&1 && break
  sleep 1
done
"${client[@]}" <<'SQL'
create database dbo character set utf8mb4;
create user 'velnetia'@'127.0.0.1' identified by 'velnetia';
grant all on dbo.* to 'velnetia'@'127.0.0.1';
SQL
"${client[@]}" dbo < "$root/005_VelnetiaSuitDataAccess/sql/schema.sql"
echo "MariaDB stand-in ready on 127.0.0.1:3306, database dbo"
