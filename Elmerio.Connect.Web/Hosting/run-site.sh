#!/bin/sh
# Starts the Connect web UI on Mono: the Identity Broker API stand-in (stubs/IdentityBrokerApi),
# fastcgi-mono-server4 serving this folder, and nginx in front of it on 127.0.0.1:$PORT.
# Build first: dotnet build Elmerio.Connect.Web/Elmerio.Connect.Web.csproj and
# dotnet build stubs/IdentityBrokerApi/IdentityBrokerApi.csproj. Stop with stop-site.sh.
set -e
ROOT=$(cd "$(dirname "$0")/../.." && pwd)
SITE=$ROOT/Elmerio.Connect.Web
RUN=${RUN_DIR:-/tmp/connectweb}
PORT=${PORT:-8081}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
# The stand-in listens where the site calls it: appSetting apiAddress of Web.config (API_ADDRESS moves the stand-in alone).
API=${API_ADDRESS:-$(sed -n 's/.*key="apiAddress" value="\([^"]*\)".*/\1/p' "$SITE/Web.config")}
mkdir -p "$RUN"
mono "$ROOT/stubs/IdentityBrokerApi/bin/Debug/net48/IdentityBrokerApi.exe" "$API" > "$RUN/api.log" 2>&1 &
echo $! > "$RUN/api.pid"
cd "$SITE"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" /printlog=True > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
sed -e "s#@SITE@#$SITE#g" -e "s#@RUN@#$RUN#g" -e "s#@PORT@#$PORT#g" -e "s#@FASTCGI_PORT@#$FASTCGI_PORT#g" "$SITE/Hosting/nginx.conf.in" > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
echo "Connect web UI on http://127.0.0.1:$PORT/ (API stand-in $API, logs in $RUN)"
