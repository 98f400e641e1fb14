#!/usr/bin/env bash
# GALRINEX: bash run.sh install | start | test  (see README.md)
set -e
cd "$(dirname "$0")"
top=$PWD
run=$top/.run

services() {
    mkdir -p "$run"
    dotnet build src/GALRINEX.csproj -v q -nologo
    cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $top/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    trap 'kill $(jobs -p) 2>/dev/null' EXIT
    mkdir -p "$run/sqlserver"
    cp stubs/sqlserver/*.tsv "$run/sqlserver/"
    python3 stubs/sqlserver/tds.py "$run/sqlserver" > "$run/sqlserver.log" 2>&1 &
    if [ ! -f "$run/smtp/cert.pem" ]; then
        mkdir -p "$run/smtp"
        # A subject of its own, so Mono does not check it against another checkout's certificate.
        openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/O=GALRINEX $(date +%s%N)" -addext subjectAltName=DNS:localhost \
            -keyout "$run/smtp/key.pem" -out "$run/smtp/cert.pem" 2> /dev/null
        cert-sync --user "$run/smtp/cert.pem" > /dev/null
    fi
    /usr/bin/python3 stubs/smtp/smtp.py "$run/smtp" > "$run/smtp.log" 2>&1 &
    fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 &
    nginx -c "$run/nginx.conf" &
    until curl -sf -o /dev/null http://127.0.0.1:8080/; do sleep 1; done
    echo "GALRINEX en http://127.0.0.1:8080/"
}

case "$1" in
    install)
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light curl python3-aiosmtpd openssl
        ;;
    start)
        services
        wait
        ;;
    test)
        services
        dotnet build tests/GALRINEX.Tests.csproj -v q -nologo
        mono tests/bin/xunit.console.exe tests/bin/GALRINEX.Tests.dll
        ;;
    *)
        echo "uso: bash run.sh install|start|test" >&2
        exit 2
        ;;
esac
