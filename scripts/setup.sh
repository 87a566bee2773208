# Sourced by test.sh and start.sh: installs the Debian packages the programs, stand-ins and tests
# use, starts Xvfb and the services from stubs/, and exports the environment Mono needs.
PACKAGES="mono-devel libgdiplus xvfb xdotool imagemagick postgresql python3-pyftpdlib"
missing=""
for p in $PACKAGES; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/.run"
mkdir -p "$RUN"
export MONO_IOMAP=all
export DISPLAY="${DISPLAY:-:99}"
LOCK="/tmp/.X${DISPLAY#:}-lock"
# A lock left by an earlier boot may name a process id that another program now has.
if [[ "$(cat "/proc/$(tr -d ' ' 2>/dev/null <"$LOCK")/comm" 2>/dev/null)" != X* ]]; then
  rm -f "$LOCK" "/tmp/.X11-unix/X${DISPLAY#:}"
  setsid Xvfb "$DISPLAY" -screen 0 1280x1024x24 -nolisten tcp >"$RUN/xvfb.log" 2>&1 &
  for _ in $(seq 50); do [ -S "/tmp/.X11-unix/X${DISPLAY#:}" ] && break; sleep 0.2; done
fi
bash "$ROOT/stubs/SqlServer/start.sh"
