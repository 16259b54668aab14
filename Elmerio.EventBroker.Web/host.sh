#!/bin/sh
# Hosts the Event Broker web UI at http://127.0.0.1:${EBWEB_PORT:-8089}/ : Mono's FastCGI server
# (mono-fastcgi-server4) runs the site from this folder at "/", Debian's nginx passes requests to it.
# Build first: dotnet build Elmerio.EventBroker.Web/Elmerio.EventBroker.Web.csproj
# Stop: sh host.sh stop
set -e
SITE=$(cd "$(dirname "$0")" && pwd)
RUN=${EBWEB_RUN:-/tmp/ebweb}
PORT=${EBWEB_PORT:-8089}
FCGI_PORT=${EBWEB_FCGI_PORT:-9123}
mkdir -p "$RUN"
if [ "$1" = stop ]; then
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" || true
    exit 0
fi
sed -e "s|@SITE@|$SITE|g" -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" "$SITE/nginx.conf.in" > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=True > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
echo "Event Broker web UI: http://127.0.0.1:$PORT/"
