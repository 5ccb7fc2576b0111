#!/usr/bin/env bash
# Starts VelleMex here: the update server's stand-in on FOLDER, the registry pointed at it, the
# working folders the code names under run/, and VelleMex.exe under Mono with the Windows stand-ins.
# Usage: bash stubs/start.sh FOLDER [PORT]
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
folder=$(cd "$1" && pwd)
port=${2:-8765}
bin=$top/src/bin/Release/net48
dotnet build "$top/src" -c Release > /dev/null
gcc -shared -fPIC -o "$top/stubs/libuser32.so" "$top/stubs/win32.c" -ldl
cmp -s "$top/stubs/libuser32.so" "$bin/libuser32.so" || cp "$top/stubs/libuser32.so" "$bin/"
# Mono names another Mono process after its binary: a copy named VelleMex lets the single-instance
# check in Program.Main find a running VelleMex.
[ -x "$bin/VelleMex" ] || cp "$(readlink -f "$(command -v mono)")" "$bin/VelleMex"
run=$top/run
mkdir -p "$run/c:/1XSERVIS/Manager/Updater" "$run/c:/ZENTEMEX/Manager/Updater/DownLd"
[ -e "$run/C:" ] || ln -s c: "$run/C:"
python3 "$top/stubs/update_server.py" "$port" "$folder" &
server=$!
trap "kill $server" EXIT
csharp -e "var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(\"SOFTWARE\\\\RIPOSHR\\\\RPA-UPDATER\\\\VER.02\");
  k.SetValue(\"URLBin\", \"http://127.0.0.1:$port/BinLog/\"); k.SetValue(\"URLTxt\", \"http://127.0.0.1:$port/VelleMex/\"); k.Close();"
cd "$run"
VELLEMEX_SERVER=$server MONO_IOMAP=all LD_PRELOAD="$top/stubs/libuser32.so" PATH="$top/stubs:$PATH" \
    "$bin/VelleMex" "$bin/VelleMex.exe" || true
# Restart Updater hands this environment on to the VelleMex that stubs/cmd.exe starts: the server
# stays up while a process that holds VELLEMEX_SERVER runs.
while grep -qsxz "VELLEMEX_SERVER=$server" /proc/[0-9]*/environ; do sleep 1; done
