#!/usr/bin/env bash
# Stand-in for CybetixFES.dll: builds libCybetixFES.so (Mono's DllImport finds "CybetixFES.dll" as libCybetixFES.so)
# and copies it beside each built TORVITRA.Core.dll given as folder arguments (default: every bin folder that has one).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p obj
gcc -shared -fPIC -O2 -Wall -o obj/libCybetixFES.so CybetixFES.c
dirs=("$@")
if [ ${#dirs[@]} -eq 0 ]; then
  mapfile -t dirs < <(find ../.. -path '*/bin/*' -name TORVITRA.Core.dll -printf '%h\n' | sort -u)
fi
for d in "${dirs[@]}"; do cp obj/libCybetixFES.so "$d/"; done
