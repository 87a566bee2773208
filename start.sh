#!/usr/bin/env bash
# Starts one program with what it needs from stubs/:
#   ./start.sh webinstaller [arguments]    ./start.sh sqlimport
set -euo pipefail
. "$(dirname "$0")/scripts/setup.sh"
cd "$ROOT"
case "${1:-}" in
  webinstaller)
    shift
    # Runs from a fresh copy of the sample package, against the IIS stand-in's applicationHost.config
    # kept in .run/windir (the stand-in reads %windir%\system32\inetsrv\config\applicationHost.config).
    dotnet build 003_WebInstaller/WebInstaller.csproj -nologo -v q >/dev/null
    export windir="$RUN/windir"
    config="$windir/system32/inetsrv/config"
    if [ ! -f "$config/applicationHost.config" ]; then
      mkdir -p "$config"
      cp stubs/Microsoft.Web.Administration/applicationHost.config "$config/"
    fi
    if [ $# -eq 0 ]; then
      # The wizard's FTP target: Debian's pyftpdlib on 127.0.0.1:$FTP_PORT (user installer, password
      # installer), writing into .run/ftp; it keeps running, like the other services.
      FTP_PORT="${FTP_PORT:-2121}"
      mkdir -p "$RUN/ftp"
      if ! (: </dev/tcp/127.0.0.1/"$FTP_PORT") 2>/dev/null; then
        /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -w -d "$RUN/ftp" -u installer -P installer >"$RUN/ftp.log" 2>&1 &
      fi
    fi
    rm -rf "$RUN/package"
    cp -r stubs/WebInstallerPackage "$RUN/package"
    cp 003_WebInstaller/bin/Debug/net48/*.exe 003_WebInstaller/bin/Debug/net48/*.dll "$RUN/package/"
    cd "$RUN/package"
    exec mono WebInstaller.exe "$@"
    ;;
  sqlimport)
    # setup.sh has started the SQL Server stand-in with the CMS and sample source databases; the
    # program's App.config points at it, and at the sample images in stubs/SqlServer/files from here.
    dotnet build 002_SQLImport/SQLImport.csproj -nologo -v q
    exec mono 002_SQLImport/bin/Debug/net48/SQLImport.exe
    ;;
  *)
    echo "usage: ./start.sh webinstaller [arguments] | ./start.sh sqlimport" >&2
    exit 2
    ;;
esac
