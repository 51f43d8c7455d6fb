#!/usr/bin/env bash
# Stand-in for the RMM agent's installation: registers an agent the way IPScanner (FrmLogin's
# AgentRegRead) and ReadLockFile (rmsch) read it, and makes its install folder.
#   register-agent.sh install AGENT_FOLDER PORTAL_URL   registers the agent in AGENT_FOLDER
#   register-agent.sh remove                             removes the registration
# The registry is Mono's (HKLM under /etc/mono/registry); a 64-bit process reads the
# wow6432node copies, and RegManager stores value names upper-cased.
set -euo pipefail
action=${1:?install AGENT_FOLDER PORTAL_URL | remove}
keys='"Software\\SOLRERA", "Software\\wow6432node\\SOLRERA", "Software\\SAAZOD", "Software\\wow6432node\\SAAZOD"'
if [ "$action" = remove ]; then
    csharp -e "foreach (var k in new[] { $keys }) Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(k, false);"
    exit 0
fi
folder=$(realpath -m "${2:?agent folder}")
url=${3:?portal URL}
mkdir -p "$folder/Configuration"
printf '[wpRMMIPScannerTool]\r\nURL=%s\r\n' "$url" > "$folder/Configuration/zScriptDNS.ini"
[ -f "$folder/Configuration/SYMELIAScheduler.ini" ] || : > "$folder/Configuration/SYMELIAScheduler.ini"
csharp -e "
foreach (var k in new[] { $keys }) {
    var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(k);
    key.SetValue(\"INSTALLATIONPATH\", \"$folder\");
    key.SetValue(\"REGID\", \"1001\");
    key.SetValue(\"SITEID\", \"2001\");
    key.SetValue(\"MEMBERID\", \"3001\");
    key.SetValue(\"GUID\", \"6F1C2A9E-3B7D-4C55-8E21-0A9B7C6D5E41\");
    key.SetValue(\"TYPE\", \"DPMA\");
    key.SetValue(\"DISPLAYVERSION\", \"5.0.1\");
    key.Close();
}"
