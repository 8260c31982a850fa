#!/usr/bin/env bash
# Starts the stand-in database server (MariaDB) on this machine, in place of the hospitals'
# Oracle and SQL Server hosts, and recreates its databases from stubs/ocs.sql.
set -e
cd "$(dirname "$0")"
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE USER IF NOT EXISTS 'ocs'@'localhost' IDENTIFIED BY 'ocs';
CREATE USER IF NOT EXISTS 'ocs'@'127.0.0.1' IDENTIFIED BY 'ocs';
GRANT ALL ON ORCL.* TO 'ocs'@'localhost', 'ocs'@'127.0.0.1';
GRANT ALL ON OCS.* TO 'ocs'@'localhost', 'ocs'@'127.0.0.1';
GRANT ALL ON LabSpearITG.* TO 'ocs'@'localhost', 'ocs'@'127.0.0.1';"
mariadb --default-character-set=utf8mb4 < ocs.sql
