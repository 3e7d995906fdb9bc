#!/bin/bash
# Answers the uninstaller's dialogs as a user would; run under xvfb-run after the build.
name=办好事 out=$PWD/out pass=0 fail=0
# t PATH-PREFIX FILE-NOT-INSTALLED WANT [BUTTON KEY]...: installs out/ and a shortcut in a fresh
# HOME, starts the installed exe and presses KEY at each BUTTON; WANT 0 means all is removed.
t() {
  export HOME=$(mktemp -d); d=$HOME/.local/share/$name l=$HOME/Desktop/$name.lnk w=$3 a="$*"
  mkdir -p "$d" "${l%/*}" && cp -r "$out"/. "$d" && rm -f "$d/$2" && touch "$l"
  PATH=$1$PATH timeout 60 mono "$d/Uninstaller.exe" &
  shift 3
  while (($#)); do
    timeout 20 xdotool search --sync --onlyvisible --name "^$1\$" >/dev/null && xdotool key $2 || w=x
    shift 2
  done
  wait
  # the script waits and pwsh starts slowly, so give it time in every case
  for i in {1..30}; do [ -e "$d" ] || [ -e "$l" ] || break; sleep 1; done
  if [ -e "$d" ] || [ -e "$l" ]; then got=1; else got=0; fi
  [ $got = $w ] && ((++pass)) || { ((++fail)); echo "FAIL: $a"; }
}
t "$PWD/stubs:" - 0 Yes y
t "$PWD/stubs:" - 1 Yes Return
t "$PWD/stubs:" uninstall.ps1 1 OK Return
t "" - 1 Yes y OK Return
echo "$pass passed, $fail failed"
((fail == 0))
