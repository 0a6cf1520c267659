#!/bin/bash
# Installs, configures and starts the community database server of the CommunityPlugin (005):
# Debian's MariaDB on 127.0.0.1:3306, unixODBC and the MariaDB ODBC driver, registered under the
# driver name that the plug-in's connection string asks for (GlobalData.cs). Creates the account
# the plug-in logs on with and the database "community" from sql/schema.sql.
# Idempotent and non-interactive; run as root. Settings via environment variables.
set -e
DRIVER_NAME="MySQL ODBC 3.51 Driver"
DB_USER="${COMMUNITY_DB_USER:-community}"
DB_PASS="${COMMUNITY_DB_PASSWORD:-community}"
DB_NAME="${COMMUNITY_DB_NAME:-community}"
HERE="$(cd "$(dirname "$0")" && pwd)"

missing=""
for p in mariadb-server unixodbc odbc-mariadb; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q $missing
fi

# driver under the name of the connection string
if ! odbcinst -q -d -n "$DRIVER_NAME" >/dev/null 2>&1; then
    lib="$(dpkg -L odbc-mariadb | grep '/libmaodbc\.so$' | head -n1)"
    printf '[%s]\nDescription=MariaDB Connector/ODBC\nDriver=%s\n' "$DRIVER_NAME" "$lib" > /tmp/community-odbc.ini
    odbcinst -i -d -f /tmp/community-odbc.ini
    rm -f /tmp/community-odbc.ini
fi

# the plug-in's SQL is written for the lenient MySQL dialect (no strict mode)
cat > /etc/mysql/mariadb.conf.d/60-community.cnf <<'EOF'
[mysqld]
bind-address = 127.0.0.1
port = 3306
sql_mode = NO_ENGINE_SUBSTITUTION
EOF

if ! mysqladmin --protocol=socket ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    rm -f /run/mysqld/mysqld.pid /run/mysqld/mysqld.sock   # left by a killed server
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 60); do
        mysqladmin --protocol=socket ping >/dev/null 2>&1 && break
        sleep 1
    done
    mysqladmin --protocol=socket ping >/dev/null
fi

mysql --protocol=socket <<EOF
SET GLOBAL sql_mode = 'NO_ENGINE_SUBSTITUTION';
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON *.* TO '$DB_USER'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO '$DB_USER'@'127.0.0.1';
FLUSH PRIVILEGES;
EOF
if ! mysql --protocol=socket -e "USE \`$DB_NAME\`" >/dev/null 2>&1; then
    mysql --protocol=socket -e "CREATE DATABASE \`$DB_NAME\`"
    mysql --protocol=socket "$DB_NAME" < "$HERE/sql/schema.sql"
fi
echo "MariaDB community server: 127.0.0.1:3306, database $DB_NAME, user $DB_USER, ODBC driver \"$DRIVER_NAME\""
