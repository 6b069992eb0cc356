#!/bin/bash
# Shared by .ci/run and start.sh (as root): installs what is missing, starts MariaDB with the
# database, its user and the schema, and builds the SetLocalTime stand-in.
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")/.."

PKGS="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web4.0-cil libmono-system-web-services4.0-cil libmono-system-web-extensions4.0-cil xvfb xauth fonts-wqy-microhei mariadb-server mariadb-client gcc"
if ! dpkg -s $PKGS >/dev/null 2>&1; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update
    apt-get install -y $PKGS
fi

if ! mysqladmin ping >/dev/null 2>&1; then
    service mariadb start || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS ralbetro CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'ralbetro'@'localhost' IDENTIFIED BY 'ralbetro';
  CREATE USER IF NOT EXISTS 'ralbetro'@'127.0.0.1' IDENTIFIED BY 'ralbetro';
  GRANT ALL ON ralbetro.* TO 'ralbetro'@'localhost';
  GRANT ALL ON ralbetro.* TO 'ralbetro'@'127.0.0.1';"
mysql ralbetro < src/schema.sql

gcc -shared -fPIC -o stubs/setlocaltime/libsetlocaltime.so stubs/setlocaltime/setlocaltime.c
