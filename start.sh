#!/usr/bin/env bash
# Starts one program with what it needs from stubs/:
#   ./start.sh webinstaller [arguments]    ./start.sh sqlimport
set -euo pipefail
. "$(dirname "$0")/scripts/setup.sh"
cd "$ROOT"
case "${1:-}" in
  webinstaller)
    shift
    # TODO(WebInstaller helpers)
    ;;
  sqlimport)
    # TODO(SQLImport helper)
    ;;
  *)
    echo "usage: ./start.sh webinstaller [arguments] | ./start.sh sqlimport" >&2
    exit 2
    ;;
esac
