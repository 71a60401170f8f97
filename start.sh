#!/usr/bin/env bash
# Starts the examinee client (start.sh client) or the room-PC connection test (start.sh iptest)
# under Mono: loads the client's settings (001_ALVIRIOXTQClientWin/registry.txt) into the
# registry where they are absent and runs the program against the room the native stand-ins use.
set -e
cd "$(dirname "$0")"
. ./env.sh
case "$1" in
  client) exe=001_ALVIRIOXTQClientWin/bin/Debug/net48/ALVIRIO.XTQ.Client.Win.exe ;;
  iptest) exe=002_ALVIRIOXTQClientTestIPWin/bin/Debug/net48/ALVIRIO.XTQ.ClientTestIP.Win.exe ;;
  *) echo "usage: start.sh client|iptest" >&2; exit 2 ;;
esac
[ -f "$exe" ] || dotnet build -v q "${exe%%/*}"
SETTINGS=001_ALVIRIOXTQClientWin/registry.txt csharp -e '
var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ALVIRIO");
foreach (string line in System.IO.File.ReadAllLines(System.Environment.GetEnvironmentVariable("SETTINGS"))) {
    int i = line.IndexOf("=");
    if (line.StartsWith("#") || i < 0) continue;
    if (key.GetValue(line.Substring(0, i)) == null) key.SetValue(line.Substring(0, i), line.Substring(i + 1));
}
key.Close();'
exec mono "$exe"
