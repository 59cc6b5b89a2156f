# Sourced by test.sh and start.sh: installs what is missing, points erp.example and ftp.example at
# this machine, and starts the two stand-ins (stopped again when the calling script exits).
# Needs ERP_DATA (the back end's letters) and FTP_ROOT (the FTP server's root folder) set.
need=""
for p in mono-complete libgdiplus xvfb xauth python3-pyftpdlib sqlite3; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
grep -qE '^127\.0\.0\.1 erp\.example ftp\.example$' /etc/hosts || echo "127.0.0.1 erp.example ftp.example" >> /etc/hosts

stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
python3 "$stubs/erp_backend.py" "$ERP_DATA" & erp_pid=$!
/usr/bin/python3 "$stubs/ftp_server.py" "$FTP_ROOT" > /dev/null 2>&1 & ftp_pid=$!
trap 'kill $erp_pid $ftp_pid 2>/dev/null' EXIT
for port in 80 21; do
    for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
done
