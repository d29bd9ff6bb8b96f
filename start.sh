#!/usr/bin/env bash
# Starts the reader as a user runs it here: MariaDB with the superticker database, two content
# groups, the stand-in results service and Flow server on 127.0.0.1:8765, and the program under
# Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
bash db/setup.sh superticker
mariadb superticker -e "INSERT IGNORE INTO sr_users_hub (ID, hub_name) VALUES (1, 'Newsroom'), (2, 'Sports')"
dotnet build src/dummyReader.csproj
python3 stubs/server.py 8765 stubs/data &
trap 'kill $!' EXIT
export DDHQ_URL_BASE=http://127.0.0.1:8765
if [ -n "$DISPLAY" ]; then
   mono src/bin/Debug/net48/dummyReader.exe
else
   xvfb-run -a mono src/bin/Debug/net48/dummyReader.exe
fi
