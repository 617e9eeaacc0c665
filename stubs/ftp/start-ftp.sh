#!/usr/bin/env bash
# Stand-in for the FTP server that HG_MES1 uploads first-article program packages to (_Class_FTP):
# Debian python3-pyftpdlib on 127.0.0.1:2121, user and password as in HG_MES1's config
# (HG_MES1/App.config), files under /var/tmp/mes-ftp. Idempotent: a running server is reused.
set -eu
root=${MES_FTP_DIR:-/var/tmp/mes-ftp}
mkdir -p "$root"
if ! (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null; then
    nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$root" -u hgmes -P hgmes2121 \
        >"$root.log" 2>&1 &
    for i in $(seq 1 40); do
        (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null && break
        sleep 0.25
    done
fi
