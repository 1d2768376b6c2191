#!/usr/bin/env bash
# Serves the Room admin pages of a built site folder (default src) at
# http://127.0.0.1:${PORT:-8080}/RoomGuid.aspx: Mono's FastCGI server on ${FCGI_PORT:-9000}, nginx in front.
set -e
site=$(cd "${1:-src}" && pwd)
port=${PORT:-8080}
fcgi=${FCGI_PORT:-9000}
conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<EOF
daemon off;
user root;
pid $conf/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  charset utf-8;
  client_body_temp_path $conf/body;
  fastcgi_temp_path $conf/fastcgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / { fastcgi_pass 127.0.0.1:$fcgi; include /etc/nginx/fastcgi.conf; }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
mono=$!
nginx -c "$conf/nginx.conf" &
web=$!
trap 'kill $mono $web 2>/dev/null; rm -rf "$conf"' EXIT
echo "http://127.0.0.1:$port/RoomGuid.aspx"
wait -n
