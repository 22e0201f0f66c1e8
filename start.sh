#!/usr/bin/env bash
# Starts QuameLor on 127.0.0.1: builds, then the SQL Server stand-in, the SMTP sink, the FastCGI host
# (fastcgi-mono-server4) and nginx. The site runs from a copy of QuameLor.Web/src in the run folder, so
# that the installer's writes (Web.config, data/) leave the tracked files as they are.
#   ./start.sh          build and start (site on http://127.0.0.1:${PORT:-8080}/)
#   ./start.sh stop     stop what the run folder's pid files name
# Settings (environment): RUN_DIR (./run), PORT (8080), SQL_PORT (14330), SMTP_PORT (2525), FCGI_PORT (9000),
# NO_BUILD=1 to skip the build.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
RUN=${RUN_DIR:-$top/run}
PORT=${PORT:-8080}; SQL_PORT=${SQL_PORT:-14330}; SMTP_PORT=${SMTP_PORT:-2525}; FCGI_PORT=${FCGI_PORT:-9000}

stop() {
  local pids=""
  for p in nginx fastcgi smtp sql; do
    [ -f "$RUN/$p.pid" ] && pids="$pids $(cat "$RUN/$p.pid")"
    rm -f "$RUN/$p.pid"
  done
  kill $pids 2>/dev/null || true
  # wait until they are gone, so that their ports are free for the next start
  for _ in $(seq 1 50); do kill -0 $pids 2>/dev/null || return 0; sleep 0.1; done
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi

wait_port() { for _ in $(seq 1 150); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.2; done; echo "port $1 did not open" >&2; return 1; }

if [ "${NO_BUILD:-}" != 1 ]; then dotnet build "$top/QuameLor.sln" -v q -nologo; fi
stop
mkdir -p "$RUN/logs" "$RUN/tmp" "$RUN/db" "$RUN/mail" "$RUN/site"

# the site's copy keeps data/; its Web.config is a link to $RUN/Web.config, which an install keeps. Mono unloads
# the application the moment the site's own Web.config changes (ASP.NET lets the running request finish first),
# which would cut off the installer's request that rewrites it; written through the link, the change goes
# unnoticed and takes effect at the next start.
[ -f "$RUN/site/Web.config" ] && [ ! -L "$RUN/site/Web.config" ] && mv "$RUN/site/Web.config" "$RUN/Web.config"
[ -f "$RUN/Web.config" ] || cp "$top/QuameLor.Web/src/Web.config" "$RUN/Web.config"
rm -f "$RUN/site/Web.config"
cp -a "$top/QuameLor.Web/src/." "$RUN/site/"
rm -f "$RUN/site/Web.config"; ln -s ../Web.config "$RUN/site/Web.config"
# the forum's install (stand-in: stubs/Forum.DNT) as ~/Forum.DNT/; opening or closing the forum writes into it, so it is kept
[ -d "$RUN/site/Forum.DNT" ] || cp -r "$top/stubs/Forum.DNT" "$RUN/site/Forum.DNT"
# its REST server (services/restserver.aspx) is code, not settings: copied at each start
cp -r "$top/stubs/Forum.DNT/services" "$RUN/site/Forum.DNT/"
sed -i "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$SQL_PORT/; s/\(key=\"SmtpPort\" value=\"\)[0-9]*/\1$SMTP_PORT/" "$RUN/Web.config" "$RUN/site/Forum.DNT/DNT.config"

dotnet "$top/stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll" --port "$SQL_PORT" --data "$RUN/db" > "$RUN/logs/sql.log" 2>&1 &
echo $! > "$RUN/sql.pid"
mono "$top/stubs/SmtpSink/bin/Debug/net48/SmtpSink.exe" --port "$SMTP_PORT" --dir "$RUN/mail" > "$RUN/logs/smtp.log" 2>&1 &
echo $! > "$RUN/smtp.pid"
wait_port "$SQL_PORT"; wait_port "$SMTP_PORT"

# Mono's System.Data.OleDb throws in the constructor and again in the finalizer of the half-made connection, which
# would end the host (admin/product/product_import.aspx); the legacy policy lets the finalizer's exception go by.
sed 's|</configuration>|<runtime><legacyUnhandledExceptionPolicy enabled="1"/></runtime></configuration>|' /etc/mono/config > "$RUN/mono.config"
MONO_OPTIONS="--config $RUN/mono.config" MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$RUN/site" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
  /logfile="$RUN/logs/fastcgi.log" /loglevels=Standard > "$RUN/logs/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
wait_port "$FCGI_PORT"

cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/logs/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN/logs/nginx-access.log;
  client_body_temp_path $RUN/tmp/body; fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy; uwsgi_temp_path $RUN/tmp/uwsgi; scgi_temp_path $RUN/tmp/scgi;
  client_max_body_size 20m;
  # the charset of Web.config's responseEncoding in the header, as IIS sends it (Mono's host sends text/html alone)
  charset utf-8;
  server {
    listen 127.0.0.1:$PORT;
    root $RUN/site;
    index default.aspx;
    location / {
      # a folder without its slash: redirect with the query kept, as IIS does (the host's own redirect drops it)
      if (-d \$request_filename) { rewrite ^(.*[^/])\$ \$1/ permanent; }
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      # the Host header as the browser sent it, as IIS passes it (with the port on any port but 80)
      fastcgi_param HTTP_HOST \$http_host;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN"
wait_port "$PORT"
echo "QuameLor: http://127.0.0.1:$PORT/ (run folder $RUN)"
