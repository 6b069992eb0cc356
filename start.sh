#!/bin/bash
# Start (as root): MariaDB with the schema and the test-line example, the platform stand-in and
# the SetLocalTime stand-in, then the program under Mono, on $DISPLAY or else under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
bash .ci/setup.sh
mysql ralbetro < stubs/testline.sql
dotnet build RalbeTro.sln
export LD_LIBRARY_PATH="$PWD/stubs/setlocaltime${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
if ! pgrep -f "Platform.exe http://127.0.0.1:18080/" >/dev/null; then
    mono stubs/platform/bin/Debug/net48/Platform.exe http://127.0.0.1:18080/ >stubs/platform/bin/Debug/net48/platform.log 2>&1 &
    sleep 1
fi
# The test line writes its example test once the program has the vehicle in its waiting list.
(for i in $(seq 1 120); do
    if [ -n "$(mysql -N ralbetro -e "SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = '320100202612140001'")" ]; then
        mysql ralbetro < stubs/testline-asm.sql; break
    fi
    sleep 2
done) &
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then mono RalbeTro.exe; else xvfb-run -a mono RalbeTro.exe; fi
