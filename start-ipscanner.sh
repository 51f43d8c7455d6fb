#!/usr/bin/env bash
# Builds the application folder and starts IPScanner on the user's display ($DISPLAY), with
# what it needs from stubs/: the RMM agent's registration (stubs/agent, install folder agent/
# beside this script, its zScriptDNS.ini pointing at the portal on 127.0.0.1:$RMM_PORTAL_PORT).
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
port=${RMM_PORTAL_PORT:-8765}
dotnet build -v q -nologo
stubs/agent/register-agent.sh install "$root/agent" "http://127.0.0.1:$port"
export MONO_IOMAP=all
cd app
mono IPScanner.exe
