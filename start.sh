#!/bin/sh
# Builds screen UID02204B, makes run/ixlelin.db from the schema and sample data, and serves the
# screen at http://127.0.0.1:8080/UID02204B.aspx: Debian's mono-fastcgi-server4 behind Debian's
# nginx, both on 127.0.0.1. Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
dotnet build src/UID02204B.csproj -c Release -o web/bin
mkdir -p run
rm -f run/ixlelin.db*
cat stubs/framework.sql src/schema.sql src/sample.sql | sqlite3 run/ixlelin.db >/dev/null
cat > run/nginx.conf <<CONF
pid nginx.pid;
error_log nginx-error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $PWD/web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
nginx -p "$PWD/run" -c nginx.conf
trap 'nginx -p "$PWD/run" -c nginx.conf -s stop' EXIT INT TERM
export IXLELIN_Db_IXLELIN="$PWD/run/ixlelin.db"
fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000
