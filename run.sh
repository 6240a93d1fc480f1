#!/bin/bash
# Builds the site, starts MariaDB, fastcgi-mono-server4 and nginx, and serves http://127.0.0.1:8080/ until stopped.
cd "$(dirname "$0")/src/POSSystem"
DATA=${DATA:-$PWD/data}
stop()
{
    kill $(jobs -p) 2>/dev/null
    wait
}
trap stop EXIT
trap exit INT TERM
dotnet build -v q || exit 1
if [ ! -d "$DATA/db" ]
then
    mkdir -p "$DATA"
    mariadb-install-db --user=root --datadir="$DATA/db" > /dev/null
    NEW=1
fi
mariadbd --user=root --datadir="$DATA/db" --socket="$DATA/db.sock" --bind-address=127.0.0.1 --port=3306 --skip-name-resolve 2> "$DATA/db.log" &
until mariadb-admin --socket="$DATA/db.sock" ping > /dev/null 2>&1; do sleep 1; done
if [ -n "$NEW" ]
then
    mariadb --socket="$DATA/db.sock" -e "CREATE DATABASE pos; CREATE USER pos IDENTIFIED BY 'pos'; GRANT ALL ON pos.* TO pos;"
    mariadb --socket="$DATA/db.sock" pos < schema.sql
fi
fastcgi-mono-server4 /applications=/:PublishedWebsites/POSSystem /socket=tcp:127.0.0.1:9000 > "$DATA/mono.log" 2>&1 &
nginx -p "$PWD" -c nginx.conf -g "pid $DATA/nginx.pid; error_log $DATA/nginx.log;" &
[ "$0" = "$BASH_SOURCE" ] && wait
