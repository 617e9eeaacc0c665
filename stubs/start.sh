#!/usr/bin/env bash
# Starts every stand-in a run needs and is safe to run again: the MariaDB replacement of the
# Oracle MES server (schema and stand-in procedures loaded), the FTP server, the NordeTix web
# service and an Xvfb display :99 for HG_MES1's window.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/db/start-mariadb.sh"
bash "$here/ftp/start-ftp.sh"
bash "$here/nordetix/start-nordetix.sh"
if ! pgrep -f "Xvfb :99" >/dev/null; then
    rm -f /tmp/.X11-unix/X99 /tmp/.X99-lock
    nohup Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
fi
