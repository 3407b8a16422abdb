#!/usr/bin/env bash
# ./run.sh test  - installs what is missing, starts PostgreSQL, builds and runs the tests.
# ./run.sh start - the same set-up, then serves the service at http://127.0.0.1:8080/
#                  (fastcgi-mono-server4 behind nginx).
set -euo pipefail
cd "$(dirname "$0")"
missing=""
for package in mono-devel mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q online || { rm -f /var/run/postgresql/.s.PGSQL*; pg_ctlcluster "$version" main start; }
sql() { su postgres -c "psql -tAc \"$1\""; }
sql "SELECT 1 FROM pg_roles WHERE rolname = 'rms'" | grep -q 1 || sql "CREATE ROLE rms LOGIN PASSWORD 'rms'"
sql "SELECT 1 FROM pg_database WHERE datname = 'rms'" | grep -q 1 || sql "CREATE DATABASE rms OWNER rms"
dotnet build src/RMS.WebServiceFronts.Rest.csproj
case "${1:-}" in
test)
    dotnet test tests/RMS.Tests
    ;;
start)
    pkill -f fastcgi-mono-server4 && sleep 1 || true
    setsid nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >/tmp/rms-fastcgi.log 2>&1 </dev/null &
    cat >/tmp/rms-nginx.conf <<CONF
events {}
pid /tmp/rms-nginx.pid;
http {
    server {
        listen 127.0.0.1:8080;
        root $PWD/src;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    [ -f /tmp/rms-nginx.pid ] && nginx -c /tmp/rms-nginx.conf -s stop 2>/dev/null || true
    nginx -c /tmp/rms-nginx.conf >/dev/null 2>&1
    for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/GetCfgRaceConfig/ && break || sleep 1; done
    echo "RMS service at http://127.0.0.1:8080/"
    ;;
*)
    echo "usage: ./run.sh test|start" >&2
    exit 2
    ;;
esac
