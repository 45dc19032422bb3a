#!/bin/bash
# Builds the stand-ins for Windows' DLLs: stubs/<name>.c -> stubs/lib/lib<name>.so
set -e
cd "$(dirname "$0")"
mkdir -p lib
for c in user32 kernel32 urlmon wininet wlanapi shell32; do
    gcc -shared -fPIC -O2 -o "lib/lib$c.so" "$c.c"
done
