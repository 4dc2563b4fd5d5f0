#!/usr/bin/env bash
# Derler, yerel lisans sunucusunu (stubs/lisans_server.py) başlatır ve tüm testleri Xvfb altında çalıştırır
set -e
cd "$(dirname "$0")/.."
dotnet build tests
export LISANS_LOG=$(mktemp)
python3 stubs/lisans_server.py 8765 > "$LISANS_LOG" &
trap "kill $!" EXIT
http_proxy=http://127.0.0.1:8765 xvfb-run -a dotnet test tests --no-build
