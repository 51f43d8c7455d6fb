#!/usr/bin/env bash
# Builds the application folder and starts IPScanner on the user's display ($DISPLAY), with
# what it needs from stubs/: the RMM agent's registration (stubs/agent, install folder agent/
# beside this script, its zScriptDNS.ini pointing at the portal on 127.0.0.1:$RMM_PORTAL_PORT)
# and the portal stand-in (stubs/portal), stopped when IPScanner ends. The portal keeps its
# schedules in agent/portal-schedules.json and offers the versions of $RMM_PORTAL_VERSIONS.
# The browser stand-in (stubs/iexplore) is put on PATH; it records the pages it is asked to open
# in app/ApplicationLog/iexplore.log. Where CUPS is installed, the printer stand-in
# (stubs/printer) is set up: IPScanner prints to the cups-pdf printer, into ~/PDF.
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
port=${RMM_PORTAL_PORT:-8765}
dotnet build -v q -nologo
if command -v cupsd > /dev/null; then stubs/printer/setup-printer.sh; fi
stubs/agent/register-agent.sh install "$root/agent" "http://127.0.0.1:$port"
python3 stubs/portal/portal.py --port "$port" --store "$root/agent/portal-schedules.json" \
    --versions "${RMM_PORTAL_VERSIONS:-$root/agent/versions.ini}" &
portal=$!
trap 'kill $portal' EXIT
export MONO_IOMAP=all
export PATH="$root/stubs/iexplore:$PATH" IEXPLORE_LOG="$root/app/ApplicationLog/iexplore.log"
cd app
mono IPScanner.exe
