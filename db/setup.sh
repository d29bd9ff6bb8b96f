#!/usr/bin/env bash
# Installs what the program and its tests run on, starts MariaDB, and creates the database
# named in $1 (default superticker) from db/schema.sql and stubs/schema.sql, with the user of the
# program's default settings (Updater / YOUR_DB_PASSWORD).
set -e
cd "$(dirname "$0")/.."
DB="${1:-superticker}"
if ! command -v mono >/dev/null || ! command -v mariadbd >/dev/null || ! command -v xvfb-run >/dev/null; then
   apt-get update
   DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mariadb-server xvfb
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
   service mariadb start
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS \`$DB\`;
   CREATE USER IF NOT EXISTS 'Updater'@'localhost' IDENTIFIED BY 'YOUR_DB_PASSWORD';
   CREATE USER IF NOT EXISTS 'Updater'@'127.0.0.1' IDENTIFIED BY 'YOUR_DB_PASSWORD';
   GRANT ALL ON *.* TO 'Updater'@'localhost'; GRANT ALL ON *.* TO 'Updater'@'127.0.0.1';"
cat db/schema.sql stubs/schema.sql | mariadb "$DB"
