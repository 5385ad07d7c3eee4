#!/usr/bin/env bash
# Starts the front end: fastcgi-mono-server4 serving the built web app (RENVOTRO.FrontEndMVC, built
# by `dotnet test Backend.sln` or `dotnet build Backend.sln`), behind nginx on 127.0.0.1:$PORT (8080
# when unset).
# Start the worker first (./run-worker.sh): it creates the queue that photo uploads write to.
cd "$(dirname "$0")" || exit 1
port=${PORT:-8080}
app=$PWD/RENVOTRO.FrontEndMVC
run=$(mktemp -d)
cat > "$run/nginx.conf" <<EOF
daemon off;
user root;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:$port;
    root $app;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$run/fastcgi.sock;
    }
  }
}
EOF
fastcgi-mono-server4 --applications=/:"$app" --socket=unix:"$run/fastcgi.sock" &
server=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $server $web 2>/dev/null' EXIT
trap 'exit 143' INT TERM
wait
