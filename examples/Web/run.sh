#!/usr/bin/env bash
# Serves Default.aspx with the library's WebUserControl on http://127.0.0.1:$PORT/Default.aspx:
# fastcgi-mono-server4 on a loopback port behind nginx, in the foreground until stopped.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-9000}
site="$here/site"

# The host's part: the page and the control's markup in the site, the library in its bin/.
dotnet build "$root/src/ControlLibrary.csproj" -nologo -v quiet
rm -rf "$site"
mkdir -p "$site/bin" "$site/tmp"
cp "$here/Default.aspx" "$root/src/ControlsToExport/WebUserControl.ascx" "$site/"
cp "$root/src/bin/Debug/net48/"*.dll "$site/bin/"
sed -e "s|@PORT@|$port|g" -e "s|@FASTCGI_PORT@|$fastcgi_port|g" -e "s|@SITE@|$site|g" \
    "$here/nginx.conf" > "$site/nginx.conf"

fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:"$fastcgi_port" &
fastcgi=$!
nginx -c "$site/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $fastcgi $web 2>/dev/null || true' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/Default.aspx (Ctrl+C stops)"
wait -n $fastcgi $web
