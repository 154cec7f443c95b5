#!/bin/bash
# Builds the launcher and runs each job in a fresh working folder; needs a display (xvfb-run -a).
cd "$(dirname "$0")/.." && dotnet build src -c Release -v q -nologo >/dev/null || exit 1
exe=$PWD/src/bin/Release/net48/SVMBATLauncher.exe
export MONO_IOMAP=all
pass=0 fail=0
run() { timeout 20 mono "${1:-.}/SVMBATLauncher.exe"; }
# The launcher is copied into each job's folder; a second run from a subfolder must act on that folder too.
launch() {
  printf '#!/bin/sh\nsleep 1\necho "$PWD" >> "$(dirname "$0")/out"\n' > SVM.BAT && chmod +x SVM.BAT && run &&
    mkdir other && (cd other && run ..) && [ "$(cat out)" = "$PWD
$PWD/other" ] && [ ! -e error.log ]
}
start_failure() {
  touch SVM.BAT && run && mkdir other && (cd other && run ..) && [ "$(wc -l < error.log)" = 2 ] &&
    [ "$(grep -Ec '^Error: [0-9]{2}/[0-9]{2}/[0-9]{4}, [0-9:]+ [AP]M .+SVM\.BAT' error.log)" = 2 ]
}
missing() {
  run & b=$(timeout 15 xdotool search --sync --onlyvisible --name '^OK$') &&
    xdotool mousemove --window "$b" 5 5 click 1 && wait $! && [ "$(ls -A)" = SVMBATLauncher.exe ]
}
for t in launch start_failure missing; do
  d=$(mktemp -d) && cp "$exe" "$d"
  if (cd "$d" && $t); then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $t"; fi
  rm -rf "$d"
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
