#!/usr/bin/env bash
# Starts VALREFEN on the stand-ins of stubs/ (see README): builds when needed, starts the portal
# stand-in on http://127.0.0.1:8090/ (its calls are printed to run/portal.log, the reports it
# receives go to run/reports), lays out the simulator stand-in's sample state in run/sim
# (FSUIPC_STATE=run/sim/state.txt) and runs the program with mono, under xvfb-run -a when there
# is no display, with its configuration pointed at the stand-ins by stubs/local.sed.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build VALREFEN.sln -nologo -v q
mkdir -p run/app run/sim run/reports
cp -r src/bin/Debug/net48/. run/app/
sed -f stubs/local.sed src/bin/Debug/net48/VALREFEN.exe.config > run/app/VALREFEN.exe.config
cp stubs/FSUIPC/sample/* run/sim/
mono stubs/Portal/bin/Debug/net48/Portal.exe http://127.0.0.1:8090/ run/reports > run/portal.log 2>&1 &
portal=$!
trap 'kill $portal' EXIT
for _ in $(seq 60); do grep -q "Portal stand-in on" run/portal.log && break; sleep 0.5; done
export FSUIPC_STATE="$PWD/run/sim/state.txt"
if [ -n "${DISPLAY:-}" ]; then mono run/app/VALREFEN.exe; else xvfb-run -a mono run/app/VALREFEN.exe; fi
