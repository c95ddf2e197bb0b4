#!/usr/bin/env bash
# The project's one test command. Builds the whole solution, starts the licence server stand-in
# (stubs/LicenceServer) on free loopback ports, waits for its certificate, and runs the core's
# tests with SSL_CERT_FILE pointing at the system's certificates plus the stand-in's, and with
# these variables giving the tests the stand-in's addresses:
#   LICENCE_SERVER_EMS_URL          entitlement service base address, http://127.0.0.1:PORT/
#   LICENCE_SERVER_ACTIVATION_HOST  activation service host name (localhost, as in the certificate)
#   LICENCE_SERVER_ACTIVATION_PORT  activation service HTTPS port
# The stand-in is stopped whatever the outcome. Run-time files go to .run/ (ignored by git).
set -euo pipefail
cd "$(dirname "$0")"

run_dir="$PWD/.run"
mkdir -p "$run_dir"
pem="$run_dir/licence-server.pem"
bundle="$run_dir/ca-bundle.pem"
log="$run_dir/licence-server.log"
rm -f "$pem" "$bundle"

dotnet build FenvaRia.Licensing.slnx -nologo

# Two distinct free loopback ports, held together while they are picked.
read -r ems_port activation_port < <(python3 -c '
import socket
a, b = socket.socket(), socket.socket()
a.bind(("127.0.0.1", 0)); b.bind(("127.0.0.1", 0))
print(a.getsockname()[1], b.getsockname()[1])')

dotnet stubs/LicenceServer/bin/Debug/net10.0/LicenceServer.dll "$ems_port" "$activation_port" "$pem" >"$log" 2>&1 &
server_pid=$!
trap 'kill "$server_pid" 2>/dev/null || true; wait "$server_pid" 2>/dev/null || true' EXIT

# The stand-in writes its certificate once both ports listen.
for _ in $(seq 1 300); do
    if [ -s "$pem" ] || ! kill -0 "$server_pid" 2>/dev/null; then
        break
    fi
    sleep 0.2
done
if [ ! -s "$pem" ]; then
    echo "The licence server stand-in did not start; its log ($log):" >&2
    cat "$log" >&2
    exit 1
fi
cat /etc/ssl/certs/ca-certificates.crt "$pem" >"$bundle"

SSL_CERT_FILE="$bundle" \
LICENCE_SERVER_EMS_URL="http://127.0.0.1:$ems_port/" \
LICENCE_SERVER_ACTIVATION_HOST="localhost" \
LICENCE_SERVER_ACTIVATION_PORT="$activation_port" \
    dotnet test tests/FenvaRia.Core.Licensing.Tests/FenvaRia.Core.Licensing.Tests.csproj --no-build -nologo
