# Environment for building, testing and running the parts under Mono: source it first (". ./env.sh").
ALVIRIO_ROOT="$(cd "$(dirname "${BASH_SOURCE[0]:-$0}")" && pwd)"
export MONO_IOMAP=all                                  # the code builds paths with backslashes
export LANG=ko_KR.UTF-8
export MONO_REGISTRY_PATH="$ALVIRIO_ROOT/.registry"   # HKLM\SOFTWARE\ALVIRIO lives here
export FONTCONFIG_FILE="$ALVIRIO_ROOT/config/fonts.conf"
export PATH="$ALVIRIO_ROOT/stubs/bin:$PATH"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
export DOTNET_CLI_UI_LANGUAGE=en
export ALVIRIO_ROOM="$ALVIRIO_ROOT/stubs/room"          # the exam-room server stand-in (stubs/native/room.h)
