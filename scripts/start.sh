#!/usr/bin/env bash
# Starts the site on this machine: installs what is missing from Debian, starts MariaDB (data in
# run/db, schema loaded when the folder is new), the SMTP stand-in on ports 25 and 587, builds,
# and serves src/ with fastcgi-mono-server4 behind nginx on http://127.0.0.1:8080/.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
mkdir -p "$run/tz" "$run/nginx"

need=""
for p in mono-devel mono-fastcgi-server4 nginx-light mariadb-server tzdata; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

bash "$top/scripts/stop.sh"

# MariaDB
fresh=0
if [ ! -d "$run/db/mysql" ]; then
  mariadb-install-db --user=root --datadir="$run/db" >"$run/mariadb-install.log"
  fresh=1
fi
nohup mariadbd --user=root --datadir="$run/db" --socket="$run/db.sock" --pid-file="$run/mariadb.pid" \
  --bind-address=127.0.0.1 --port=3306 >"$run/mariadb.log" 2>&1 &
for _ in $(seq 60); do mariadb-admin -S "$run/db.sock" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
if [ "$fresh" = 1 ]; then mariadb -S "$run/db.sock" -uroot <"$top/db/schema.sql"; fi

# SMTP stand-in: prints every message it receives into run/smtp.log
for port in 25 587; do
  nohup python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:$port >>"$run/smtp.log" 2>&1 &
  echo $! >"$run/smtp$port.pid"
done

# Build
dotnet build "$top/src/dorronia.csproj" -nologo -v q

# Mono knows only IANA zone names; the pages ask for "India Standard Time".
ln -sfn /usr/share/zoneinfo/Asia/Kolkata "$run/tz/India Standard Time"
TZDIR=$run/tz MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$top/src" \
  /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
echo $! >"$run/mono.pid"

cat >"$run/nginx/nginx.conf" <<CONF
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
  access_log $run/nginx/access.log;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  server {
    listen 127.0.0.1:8080;
    root $top/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$run/nginx/nginx.conf"

for _ in $(seq 120); do
  curl -sf -o /dev/null http://127.0.0.1:8080/Account/Login.aspx && break; sleep 1
done
echo "The site runs at http://127.0.0.1:8080/Account/Login.aspx"
