#!/usr/bin/env bash
# Installs (when missing) and starts the local MariaDB and Redis that the API and its tests use,
# waits until both answer, and creates the database user named in src/AlneLio/Api/appsettings.json.
set -e
if ! command -v mysqld_safe >/dev/null || ! command -v redis-server >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server redis-server
fi
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
fi
if ! redis-cli ping >/dev/null 2>&1; then
  redis-server --daemonize yes --bind 127.0.0.1 --port 6379
fi
for i in $(seq 1 60); do
  mysqladmin ping --silent >/dev/null 2>&1 && redis-cli ping >/dev/null 2>&1 && break
  sleep 1
done
mysqladmin ping --silent >/dev/null
redis-cli ping >/dev/null
mysql -u root <<'SQL'
CREATE USER IF NOT EXISTS 'alnelio'@'localhost' IDENTIFIED BY 'alnelio';
CREATE USER IF NOT EXISTS 'alnelio'@'127.0.0.1' IDENTIFIED BY 'alnelio';
GRANT ALL PRIVILEGES ON `alnelio%`.* TO 'alnelio'@'localhost';
GRANT ALL PRIVILEGES ON `alnelio%`.* TO 'alnelio'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
