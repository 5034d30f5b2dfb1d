#!/bin/sh
cd "$(dirname "$0")"
sqlite3 src/App_Data/Tracking.db < src/App_Data/schema.sql
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -p "$PWD/" -c nginx.conf
