#!/bin/bash
set -e
cd "$(dirname "$0")"
dotnet build src
service mariadb start
mysql < src/App_Data/schema.sql
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
echo $! > fastcgi.pid
nginx -p "$PWD" -c nginx.conf
