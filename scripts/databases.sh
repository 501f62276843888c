#!/usr/bin/env bash
# Installs what the build, tests and example need, starts PostgreSQL and MariaDB,
# and creates the login plodbc (password plodbc) and a database plodbc on each.
# Run as root; safe to run again.
set -e
here=$(cd "$(dirname "$0")/.." && pwd)
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-complete unixodbc unixodbc-dev odbc-postgresql odbc-mariadb postgresql mariadb-server gcc

# PostgreSQL
pgver=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q . || pg_createcluster "$pgver" main
pg_ctlcluster "$pgver" main start 2>/dev/null || true
until su postgres -c "psql -qtAc 'select 1'" >/dev/null 2>&1; do sleep 1; done
su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='plodbc'\"" | grep -q 1 ||
  su postgres -c "psql -qc \"create role plodbc login password 'plodbc'\""
su postgres -c "psql -qtAc \"select 1 from pg_database where datname='plodbc'\"" | grep -q 1 ||
  su postgres -c "psql -qc 'create database plodbc owner plodbc'"

# MariaDB
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe >/dev/null 2>&1 &)
  until mysqladmin ping >/dev/null 2>&1; do sleep 1; done
fi
mysql -e "CREATE DATABASE IF NOT EXISTS plodbc;
  CREATE USER IF NOT EXISTS 'plodbc'@'localhost' IDENTIFIED BY 'plodbc';
  CREATE USER IF NOT EXISTS 'plodbc'@'127.0.0.1' IDENTIFIED BY 'plodbc';
  GRANT ALL ON *.* TO 'plodbc'@'localhost'; GRANT ALL ON *.* TO 'plodbc'@'127.0.0.1';"

# The stand-in setup library (stubs/odbc-setup) and a driver entry that uses it with the PostgreSQL Unicode driver.
gcc -shared -fPIC -Wall -o /usr/local/lib/libplodbcsetup.so "$here/stubs/odbc-setup/plodbcsetup.c" -lodbcinst
printf '[PLODBC PostgreSQL]\nDescription=PostgreSQL Unicode with the PLODBC setup stand-in\nDriver=psqlodbcw.so\nSetup=/usr/local/lib/libplodbcsetup.so\n' |
  odbcinst -i -d -r >/dev/null
