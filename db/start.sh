#!/usr/bin/env bash
# Installs MariaDB when it is missing, starts it when it does not answer, then creates
# the database and user of MySQLPlus's default connection string and loads schema.sql.
# Safe to run again.
set -e
cd "$(dirname "$0")"
if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    (mariadbd-safe >/dev/null 2>&1 &)
    for i in $(seq 1 60); do
        mariadb-admin ping --silent >/dev/null 2>&1 && break
        sleep 1
    done
fi
mariadb -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS ralrotix DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'ralrotix'@'localhost' IDENTIFIED BY 'ralrotix';
CREATE USER IF NOT EXISTS 'ralrotix'@'127.0.0.1' IDENTIFIED BY 'ralrotix';
GRANT ALL ON ralrotix.* TO 'ralrotix'@'localhost';
GRANT ALL ON ralrotix.* TO 'ralrotix'@'127.0.0.1';
SQL
mariadb -u root ralrotix < schema.sql
