#!/usr/bin/env bash
# Stand-in for the SMTP server EmailHelper sends through: Debian's aiosmtpd (python3-aiosmtpd) on
# 127.0.0.1 with STARTTLS, keeping each message it receives as a file in a Maildir folder. Its
# certificate (for 127.0.0.1 and localhost) is made once and added to the machine's trusted ones.
# Usage: stubs/smtp.sh [PORT] [MAIL_FOLDER]
set -euo pipefail
port=${1:-2525}
box=${2:-/tmp/brideren-mail}
cert=/usr/local/share/ca-certificates/brideren-smtp.crt
key=/etc/ssl/private/brideren-smtp.key
if [ ! -f "$cert" ]; then
  mkdir -p "$(dirname "$key")" "$(dirname "$cert")"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext subjectAltName=IP:127.0.0.1,DNS:localhost -keyout "$key" -out "$cert" 2>/dev/null
  update-ca-certificates >/dev/null 2>&1
fi
mkdir -p "$box/tmp" "$box/new" "$box/cur"
nohup /usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$port" --tlscert "$cert" --tlskey "$key" \
  -c aiosmtpd.handlers.Mailbox "$box" >"$box.log" 2>&1 &
echo $! >"$box.pid"
for _ in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.1
done
echo "SMTP stand-in on 127.0.0.1:$port (STARTTLS), messages in $box/new"
