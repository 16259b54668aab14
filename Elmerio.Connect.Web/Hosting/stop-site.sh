#!/bin/sh
# Stops what run-site.sh started.
RUN=${RUN_DIR:-/tmp/connectweb}
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")"
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")"
[ -f "$RUN/api.pid" ] && kill "$(cat "$RUN/api.pid")"
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid" "$RUN/api.pid"
