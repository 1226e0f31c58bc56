#!/usr/bin/env bash
# Builds the site, then serves it at http://127.0.0.1:8080/ (mono-fastcgi-server4 behind nginx) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src/Web/Web.csproj -v q -nologo
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $PWD/src/Web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
fastcgi-mono-server4 --applications=/:"$PWD/src/Web" --socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -c "$run/nginx.conf"
